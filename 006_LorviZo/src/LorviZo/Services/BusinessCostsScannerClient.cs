/*
 * Builds a BusinessCostBatchUploaderService on request. It passes on this client's injected
 * server, session, handler, pipe and logger, together with the caller's callback and cancellation
 * token.
 */
using LorviZo.Net.MessagePipe;
using PelvaVo.Types;

namespace LorviZo.Services;

public class BusinessCostsScannerClient
{
    private readonly ServerService _server;
    private readonly SessionService _session;
    private readonly ServiceHandler _handler;
    private readonly CtMessagePipe _pipe;
    private readonly ICtLogger _logger;

    // Use the constructor to inject any services the client needs.
    public BusinessCostsScannerClient(ServerService server, SessionService session, ServiceHandler handler, CtMessagePipe pipe, ICtLogger logger)
    {
        _server = server;
        _session = session;
        _handler = handler;
        _pipe = pipe;
        _logger = logger;
    }

    /// <summary>
    /// Each call creates a new uploader, and the callback and token go only to that instance.
    /// Separate uploads can therefore use different callbacks and be cancelled independently.
    /// </summary>
    public BusinessCostBatchUploaderService BuildService(Func<BillScanBatchUploadResponse, Task> responseCallback, CancellationToken cancellationToken)
    {
        // Pass the necessary dependencies directly to the constructor.
        return new BusinessCostBatchUploaderService(
            responseCallback,
            _server,
            _session,
            _handler,
            _pipe,
            _logger,
            cancellationToken);
    }
}
