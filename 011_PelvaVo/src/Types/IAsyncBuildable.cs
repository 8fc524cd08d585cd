/*
 * Contract for types that are built asynchronously through a single BuildAsync call.
 */
namespace PelvaVo.Types;

public interface IAsyncBuildable
{
    public Task BuildAsync();
}
