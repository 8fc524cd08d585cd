/*
 * Wraps the server's gRPC bill and batch bill scanning services for the client. Each method builds
 * a fresh client on the shared `_handler.Invoker` and sends ids as strings, usually scoped to
 * `_sessionData.SelectedNamespace`. It then turns the reply into a `Result` or `VoidResult`: the
 * server's `Meta.Info` text when the reply flags an error, a model built by `FromProto` on
 * success, and a localized message after logging when an exception is thrown. Batch scans start
 * from uploaded files, sent either over a duplex stream whose file/preview id dictionary feeds
 * `PerformBatchBillScanAsync`, or over HTTP yielding temp sources for
 * `PerformBatchBillScanFromTempSourcesAsync`. A created job can then be streamed, retried or
 * queried for its failed files.
 */
using System.Net.Http.Json;
using System.Threading.Channels;
using ValnoNor.Proto;
using static ValnoNor.Proto.BillExchange;
using static ValnoNor.Proto.BillScanningExchange;
using LorviZo.Models;
using PelvaVo;
using PelvaVo.Models;
using PelvaVo.Models.Dto;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Caching.Memory;

namespace LorviZo.Services;

public partial class ServerService
{
    /// <summary>
    /// On an exception, returns `UnknownError` rather than the `NetworkError` most methods here
    /// use; a server-side refusal comes back as the server's own text.
    /// </summary>
    public async Task<VoidResult<string>> DeleteBillAsync(Guid billId)
    {
        try
        {
            var client = new BillExchangeClient(_handler.Invoker);
            var response = await client.DeleteBillRpcAsync(new DeleteBillMessage
            {
                Id = billId.ToString()
            });
            if (response.Meta.IsError)
                return new VoidResult<string>(response.Meta.Info);
            return VoidResult<string>.Success;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Both dates go through `ToUtcTimestamp` and the optional credited bill id is sent as text;
    /// the returned notes keep the server's order.
    /// </summary>
    public async Task<Result<List<IncomingCreditNote>, string>> GetIncomingCreditNotesAsync(Guid? creditedBillId, DateTime? minDate, DateTime? maxDate)
    {
        try
        {
            var client = new BillExchangeClient(_handler.Invoker);
            var request = new GetIncomingCreditNotesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                CreditedBillId = creditedBillId?.ToString(),
                MinDate = ToUtcTimestamp(minDate),
                MaxDate = ToUtcTimestamp(maxDate),
            };
            var response = await client.GetIncomingCreditNotesRpcAsync(request);
            if (response.Meta.IsError)
                return new Result<List<IncomingCreditNote>, string>(response.Meta.Info);
            return new Result<List<IncomingCreditNote>, string>(response.CreditNotes.Select(IncomingCreditNote.FromProto).ToList());
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<List<IncomingCreditNote>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Fetches the whole lifecycle ledger of one bill; the add and delete methods below return the
    /// same ledger type, built the same way.
    /// </summary>
    public async Task<Result<BillLifecycleLedgerResult, string>> GetBillLifecycleEventsAsync(Guid billId)
    {
        try
        {
            var client = new BillExchangeClient(_handler.Invoker);
            var response = await client.GetBillLifecycleEventsRpcAsync(new GetBillLifecycleEventsMessage
            {
                BillId = billId.ToString(),
            });

            if (response.Meta.IsError)
                return new Result<BillLifecycleLedgerResult, string>(response.Meta.Info);

            return new Result<BillLifecycleLedgerResult, string>(BillLifecycleLedgerResult.FromProto(response));
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<BillLifecycleLedgerResult, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<BillLifecycleLedgerResult, string>> AddBillManualPaymentAsync(Guid billId, decimal amount, DateTime occurredAt, string? note)
    {
        try
        {
            var client = new BillExchangeClient(_handler.Invoker);
            // The amount travels as text formatted with `Formats.DecimalFormat`, and the
            // occurrence time goes through `ToUtcTimestamp` like the dates above.
            var response = await client.AddBillManualPaymentRpcAsync(new AddBillManualPaymentMessage
            {
                BillId = billId.ToString(),
                Amount = amount.ToString(Formats.DecimalFormat),
                OccurredAt = ToUtcTimestamp(occurredAt),
                Note = note,
            });

            if (response.Meta.IsError)
                return new Result<BillLifecycleLedgerResult, string>(response.Meta.Info);

            // The reply carries the full ledger after the payment is recorded, so the caller can
            // refresh from this result without calling `GetBillLifecycleEventsAsync` again.
            return new Result<BillLifecycleLedgerResult, string>(BillLifecycleLedgerResult.FromProto(response));
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<BillLifecycleLedgerResult, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<BillLifecycleLedgerResult, string>> DeleteBillLifecycleEventAsync(Guid billId, Guid eventId)
    {
        try
        {
            var client = new BillExchangeClient(_handler.Invoker);
            var response = await client.DeleteBillLifecycleEventRpcAsync(new DeleteBillLifecycleEventMessage
            {
                BillId = billId.ToString(),
                EventId = eventId.ToString(),
            });

            if (response.Meta.IsError)
                return new Result<BillLifecycleLedgerResult, string>(response.Meta.Info);

            // As with adding a payment, the success value is the updated ledger, not just an
            // acknowledgement.
            return new Result<BillLifecycleLedgerResult, string>(BillLifecycleLedgerResult.FromProto(response));
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<BillLifecycleLedgerResult, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<List<CustomerBillLite>, string>> GetLatestBillsAsync()
    {
        try
        {
            var response = await new BillExchangeClient(_handler.Invoker).GetLatestBillsRpcAsync(new GetLatestBillsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
                return new Result<List<CustomerBillLite>, string>(response.Meta.Info);
            // On an exception this also maps to `UnknownError`, and the list keeps the server's
            // order.
            return new Result<List<CustomerBillLite>, string>(response.Bills.Select(CustomerBillLite.FromProto).ToList());
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<List<CustomerBillLite>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Runs until the server ends the stream, the stream sends an error message, or the token
    /// cancels the call. Only `RpcException` is caught, so an exception thrown by the callback
    /// leaves this method.
    /// </summary>
    public async Task<VoidResult<string>> PollNewCartItemsAsync(Func<ShopProductLite, Task> newProductCallback, CancellationToken cancellationToken)
    {
        try
        {
            // Without a registered device there is no client id to send, so the stream is never
            // opened.
            if (_sessionData.DeviceLite is not { } device)
                return new VoidResult<string>(_localeService.Repo.UnregisteredDevice);

            var client = new BillExchangeClient(_handler.Invoker);
            var request = new PollNewCartItemsMessage();
            request.NamespaceId = _sessionData.SelectedNamespace.Id.ToString();
            request.ClientId = device.Id.ToString();

            // `using` disposes the call on every exit, including the early return on an error
            // message.
            using var streamingCall = client.PollNewCardItemsStream(request, cancellationToken: cancellationToken);
            // No token is passed to `ReadAllAsync`; cancellation arrives through the token given
            // to the call and shows up as an `RpcException`.
            await foreach (var data in streamingCall.ResponseStream.ReadAllAsync())
            {
                // The first message that carries an error ends the whole poll, and the items that
                // came before it have already been handed to the callback.
                if (data.Meta.IsError)
                    return new VoidResult<string>(data.Meta.Info);

                // Each product is awaited before the next message is read, so the callback sees
                // items one at a time in stream order.
                await newProductCallback(ShopProductLite.FromProto(data.Product));
            }

            return VoidResult<string>.Success;

        }
        catch (RpcException rpce)
        {
            // Cancellation is the normal way a caller stops polling, so it is reported as success
            // and is not logged.
            if (rpce.StatusCode == StatusCode.Cancelled)
                return VoidResult<string>.Success;

            _logger.LogError(rpce);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Asks the server to run the job's failed items again; success only means the request was
    /// accepted.
    /// </summary>
    public async Task<VoidResult<string>> RetryFailedBatchBillScanJobItemsAsync(Guid jobId)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var response = await client.RetryFailedBatchScanItemsRpcAsync(new RetryFailedBatchScanItemsMessage
            {
                JobId = jobId.ToString()
            });

            if (response.Meta.IsError)
                return new VoidResult<string>(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<IReadOnlyList<string>, string>> GetBatchBillScanFailedItemsFileUrlsAsync(Guid jobId)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var response = await client.GetFailedWorkItemsRpcAsync(new GetFailedWorkItemsUrlsMessage
            {
                JobId = jobId.ToString()
            });

            if (response.Meta.IsError)
                return new Result<IReadOnlyList<string>, string>(response.Meta.Info);

            // The repeated field from the reply is returned as the read-only list, and an empty
            // list means the server reported no failed files.
            return new Result<IReadOnlyList<string>, string>(response.FileUrls);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<IReadOnlyList<string>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Each shard is awaited in the callback before the next is read. Success is returned only when
    /// the server completes the stream.
    /// </summary>
    public async Task<VoidResult<string>> PollBatchBillScanJobAsync(Guid jobId, Func<PollBatchScanJobResponseShard, Task> onPollUpdate, CancellationToken cancellationToken)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var request = new PollBatchScanJobRequest
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                JobId = jobId.ToString(),
            };

            // The deadline of one day from now lets a long-running job keep streaming without the
            // call timing out earlier.
            var streamingCall = client.PollBatchScanJobStream(request, deadline: DateTime.UtcNow.AddDays(1), cancellationToken: cancellationToken);
            await foreach (var response in streamingCall.ResponseStream.ReadAllAsync(cancellationToken: cancellationToken))
            {
                await onPollUpdate(response);
            }

            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException)
        {
            // Cancellation gets its own message and `DebugCodes.Cancelled`, so callers can tell a
            // deliberate stop apart from a network failure.
            return new VoidResult<string>(_localeService.Repo.OperationCancelled, PelvaVo.Data.DebugCodes.Cancelled);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<IReadOnlyList<BatchBillScanJobLite>, string>> GetBatchBillScanJobsAsync()
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var request = new GetBatchBillScanJobsRequest
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
            };

            var response = await client.GetBatchBillScanJobsRpcAsync(request);
            if (response.Meta.IsError)
                return new Result<IReadOnlyList<BatchBillScanJobLite>, string>(response.Meta.Info);

            // Copied into an array so the result doesn't hold the reply's repeated field.
            return new Result<IReadOnlyList<BatchBillScanJobLite>, string>(
                response.Jobs.Select(BatchBillScanJobLite.FromProto).ToArray());
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<IReadOnlyList<BatchBillScanJobLite>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Keys are uploaded file ids and values their preview ids, as in the dictionary returned by
    /// `UploadBatchBillScanFiles`.
    /// </summary>
    public async Task<Result<BatchBillScanJobLite, string>> PerformBatchBillScanAsync(IReadOnlyDictionary<Guid, Guid> fileIds)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var response = await client.ScanBatchBillsRpcAsync(new ScanBatchBillsRequest
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                FriendlyName = $"Scan job {DateTime.Now:dd/MM/yyyy hh:mm}",
                FileIds =
                {
                    fileIds.ToDictionary(x => x.Key.ToString(), x => x.Value.ToString())
                }
            });

            if(response.Meta.IsError)
                return new Result<BatchBillScanJobLite, string>(response.Meta.Info);

            return new Result<BatchBillScanJobLite, string>(BatchBillScanJobLite.FromProto(response.Job));
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<BatchBillScanJobLite, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<BatchBillScanJobLite, string>> PerformBatchBillScanFromTempSourcesAsync(
        IReadOnlyList<BatchBillScanAzureTempSource> sources)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            var request = new ScanBatchBillsRequest
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                FriendlyName = $"Scan job {DateTime.Now:dd/MM/yyyy hh:mm}",
            };

            // The input type is cast through `int`, so the client and proto enums must keep the
            // same numeric values for each format.
            request.TempSources.AddRange(sources.Select(x => new BatchBillScanTempSource
            {
                TempFileId = x.TempFileId.ToString(),
                FileFormat = (BatchBillScanAzureInputType)(int)x.InputType,
            }));

            var response = await client.ScanBatchBillsRpcAsync(request);
            if (response.Meta.IsError)
                return new Result<BatchBillScanJobLite, string>(response.Meta.Info);

            return new Result<BatchBillScanJobLite, string>(BatchBillScanJobLite.FromProto(response.Job));
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<BatchBillScanJobLite, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Files go up strictly one after another. The first failed upload ends the method with that
    /// upload's error and debug code, and the sources gathered so far are not returned.
    /// </summary>
    public async Task<Result<IReadOnlyList<BatchBillScanAzureTempSource>, string>> UploadBatchBillScanFilesViaHttpAsync(
        IReadOnlyList<BatchBillScanUploadFile> uploadFiles,
        Func<int, Task> onUploadStarted,
        Func<(int FileNumber, double Percent), Task> onUploadProcessing,
        Func<int, Task> onFileUploadComplete,
        CancellationToken cancellationToken)
    {
        try
        {
            // A missing bearer token stops the method before any callback runs or any file is
            // sent.
            if (_sessionData.Bearer is null)
                return new Result<IReadOnlyList<BatchBillScanAzureTempSource>, string>(_localeService.Repo.Unauthorized);

            var uploadedSources = new List<BatchBillScanAzureTempSource>(uploadFiles.Count);
            foreach (var uploadFile in uploadFiles)
            {
                // Callbacks receive each item's own `FileNumber`, not its position in the list.
                await onUploadStarted(uploadFile.FileNumber);
                var uploadResult = await _uploadBatchBillScanFileViaHttpAsync(
                    uploadFile,
                    onUploadProcessing,
                    cancellationToken);

                if (uploadResult.IsError)
                    return new Result<IReadOnlyList<BatchBillScanAzureTempSource>, string>(uploadResult.Error, uploadResult.DebugCode);

                uploadedSources.Add(uploadResult.Value);
                await onFileUploadComplete(uploadFile.FileNumber);
            }

            return new Result<IReadOnlyList<BatchBillScanAzureTempSource>, string>(uploadedSources);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            // The exception type and message are added to the localized text so the failure can be
            // identified from what the user sees.
            return new Result<IReadOnlyList<BatchBillScanAzureTempSource>, string>(
                $"{_localeService.Repo.NetworkError} [debug:{exception.GetType().Name}:{exception.Message}]",
                PelvaVo.Data.DebugCodes.GenericError);
        }
    }

    /// <summary>
    /// Uses one duplex call. One task writes every file into the request stream while a second task
    /// reads the server's replies at the same time, so ids can arrive before all uploads finish.
    /// </summary>
    public async Task<Result<Dictionary<Guid, Guid>, string>> UploadBatchBillScanFiles(
        IReadOnlyList<BatchBillScanUploadFile> uploadFiles,
        Func<int, Task> onUploadStarted,
        Func<(int FileNumber, double Percent), Task> onUploadProcessing,
        Func<int, Task> onFileUploadComplete,
        Func<(int FileNumber, Guid FileId, Guid PreviewId), Task> onFileIdAvailable,
        CancellationToken cancellationToken)
    {
        try
        {
            var client = new BillScanningExchangeClient(_handler.Invoker);
            // `using` disposes the duplex call when the method exits, on both success and failure.
            using var stream = client.PrepareBatchBillsStream(cancellationToken: cancellationToken);
            var fileIdsDict = new Dictionary<Guid, Guid>();

            // upload files
            var uploadTask = Task.Run(async () =>
            {
                // Numbering here starts at 1 and follows list position, so it matches the
                // `FileNumber` the server echoes back in each reply.
                var fileNumber = 1;
                foreach (var uploadFile in uploadFiles)
                {
                    await onUploadStarted(fileNumber);
                    await _uploadBatchBillFileAsync(uploadFile, fileNumber, stream.RequestStream, onUploadProcessing, cancellationToken);
                    await onFileUploadComplete(fileNumber);
                    fileNumber++;
                }

                // Closing the request side tells the server that no more files are coming.
                await stream.RequestStream.CompleteAsync();
            });

            var responseTask = Task.Run(async () =>
            {
                await foreach (var response in stream.ResponseStream.ReadAllAsync(cancellationToken: cancellationToken))
                {
                    // Replies flagged as errors are skipped silently, so that file gets no
                    // `onFileIdAvailable` call and no dictionary entry.
                    if (response.Meta.IsError)
                        continue;

                    // A malformed id makes `Guid.Parse` throw; the exception surfaces when
                    // `responseTask` is awaited and ends in the catch as `NetworkError`.
                    var fileId = Guid.Parse(response.FileId);
                    // The indexer overwrites rather than throws, so a repeated file id keeps the
                    // last preview id. Only the reader task writes the dictionary.
                    var previewFileId = fileIdsDict[fileId] = Guid.Parse(response.PreviewId);
                    await onFileIdAvailable((response.FileNumber, fileId, previewFileId));
                }
            });

            // Both tasks must finish before the dictionary is returned, so it holds every
            // successful reply the server sent.
            await uploadTask;
            await responseTask;

            return new Result<Dictionary<Guid, Guid>, string>(fileIdsDict);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception);
            return new Result<Dictionary<Guid, Guid>, string>(_localeService.Repo.NetworkError);
        }
    }
}
