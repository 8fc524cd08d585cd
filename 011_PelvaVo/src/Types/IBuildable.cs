/*
 * Contract for types that are built synchronously through a single Build call.
 */
namespace PelvaVo.Types;

public interface IBuildable
{
    public void Build();
}
