/*
 * Contracts for opening a Stream to a browser file sink by id and for aborting a file sink.
 */
namespace ValnoNor.ClientsV2.ClientLib.DataExport;

public interface IClientsV2ExportFileSinkFactory
{
    Stream OpenBrowserSink(string fileSinkId, string correlationId);
}

public interface IClientsV2AbortableFileSink
{
    void Abort();
}
