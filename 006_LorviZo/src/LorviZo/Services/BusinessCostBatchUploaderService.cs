/*
 * Streams scanned bill parts to the server over one duplex gRPC call and hands the returned
 * business costs to a callback. Callers queue parts with PushObjectAsync into an unbounded
 * channel. After InitializeStreamAsync opens the call, one background loop drains the channel into
 * the request stream while another reads responses and invokes the callback once per response.
 * Parts queued before initialization wait in the channel and are sent once the push loop starts.
 * Both loops run until the shared cancellation token fires or the response stream ends, and
 * Dispose releases the call.
 */
using System.Threading.Channels;
using ValnoNor.Proto;
using LorviZo.Models;
using LorviZo.Net.MessagePipe;
using PelvaVo.Models;
using PelvaVo.Types;
using Grpc.Core;
using Google.Protobuf;

namespace LorviZo.Services;

public class BusinessCostBatchUploaderService(Func<BillScanBatchUploadResponse, Task> _callback,
                                              ServerService _server,
                                              SessionService _session,
                                              ServiceHandler _handler,
                                              CtMessagePipe _pipe,
                                              ICtLogger _logger,
                                              CancellationToken _cancellationToken) : IDisposable
{
    /// <summary>
    /// Unbounded, so PushObjectAsync never waits for capacity; the push loop is the only reader.
    /// </summary>
    private readonly Channel<BillScanBatchUploadPart> _channel = Channel.CreateUnbounded<BillScanBatchUploadPart>();
    private bool _streamInitialized = false;
    private AsyncDuplexStreamingCall<ScanBatchBillsPush, ScanBatchBillsShard>? _stream = null;

    public async Task PushObjectAsync(BillScanBatchUploadPart data) => await _channel.Writer.WriteAsync(data);

    private async Task _handlePushObject()
    {
        if (_stream is null) return;

        while (!_cancellationToken.IsCancellationRequested)
        {
            // Declared outside the try so the failure signal can name the job; it stays 0 if
            // reading the part itself failed, including when cancellation interrupts ReadAsync.
            int jobId = 0;

            try
            {
                var part = await _channel.Reader.ReadAsync(_cancellationToken);
                jobId = part.JobId;

                // ByteString.FromStream copies from the current position, so each stream is
                // rewound to send its whole content even if the writer left it at the end.
                if (part.JpegStream is not null)
                    part.JpegStream.Position = 0;
                if (part.PdfStream is not null)
                    part.PdfStream.Position = 0;

                var req = new ScanBatchBillsPush
                {
                    NamespaceId = _session.SelectedNamespaceId.ToString(),
                    ImageData = part.JpegStream is null ? null : ByteString.FromStream(part.JpegStream),
                    PdfData = part.PdfStream is null ? null : ByteString.FromStream(part.PdfStream),
                    FileId = part.FileId.ToString(),
                    JobId = part.JobId
                };

                await _stream.RequestStream.WriteAsync(req, _cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                // A failed part is reported through the pipe rather than the callback, and the
                // loop moves on to the next part.
                await _pipe.SignalAsync(new BatchScanProgressResult(jobId, MultiScanBillStatus.Failed, new Result<BusinessCost[], string>("Unknown error")));
            }
        }
    }

    private async Task _handlePullObject()
    {
        if (_stream is null) return;

        await foreach (var result in _stream.ResponseStream.ReadAllAsync(_cancellationToken))
        {
            // Error responses reach the callback with the server's info text and no costs, keyed
            // by the job id the server returns.
            if (result.Meta.IsError)
            {
                await _callback(new BillScanBatchUploadResponse(new VoidResult<string>(result.Meta.Info, 0), [], result.JobId));
            }
            else
            {
                var costs = result.CostObjects.Select(BusinessCost.FromProto).ToArray();
                await _callback(new BillScanBatchUploadResponse(VoidResult<string>.Success, costs, result.JobId));
            }
        }
    }

    public async Task<Result<Task, string>> InitializeStreamAsync()
    {
        if (_streamInitialized)
            return new("Stream is already initialized");
        
        // Set before the call is opened, so any later call is refused even when this attempt fails
        // and returns an error.
        _streamInitialized = true;
        try
        {
            var client = new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker);
            var headers = new Metadata { { "namespaceId", _session.SelectedNamespaceId.ToString() } };
            _stream = client.ScanBatchBillsStream(headers);

            // Both loops start only after _stream is assigned, so their null checks pass; the
            // wrapped task completes when both loops have ended.
            return new(Task.WhenAll(Task.Run(_handlePushObject, _cancellationToken), Task.Run(_handlePullObject, _cancellationToken)));
        }
        catch (RpcException ex)
        {
            _logger.LogDebug(ex.ToString());
            return new("Unknown Error");
        }
        catch (OperationCanceledException)
        {
            return new("Operation completed or cancelled");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new("Unknown Error");
        }
    }

    public void Dispose() => _stream?.Dispose();
}

/// <summary>
/// Carries one scan's image and PDF bytes with the file and job ids that the push loop copies into
/// a request.
/// </summary>
public record BillScanBatchUploadPart(MemoryStream JpegStream, MemoryStream PdfStream, Guid FileId, int JobId);
/// <summary>
/// One per server response; BusinessCosts is empty when Result holds an error.
/// </summary>
public record BillScanBatchUploadResponse(VoidResult<string> Result, BusinessCost[] BusinessCosts, int JobId);
