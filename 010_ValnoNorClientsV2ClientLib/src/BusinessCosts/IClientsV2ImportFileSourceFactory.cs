/*
 * Opens a Stream for the browser source named by sourceId.
 */
namespace ValnoNor.ClientsV2.ClientLib.BusinessCosts;

public interface IClientsV2ImportFileSourceFactory
{
    Stream OpenBrowserSource(string sourceId, string correlationId);
}
