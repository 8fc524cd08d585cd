using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;

namespace LorviZo.Services;

/// <summary>
/// The main class for interacting with the majority of the server API.
/// </summary>
public partial class ServerService
{
    public async Task<Result<List<CustomerSeriesLineItem>, string>> GetExplorerCustomerSeriesAsync(DateTime maxDate)
    {
        try
        {
            // The explorer series calls are scoped to the currently selected namespace, and they
            // do not observe cancellation.
            var client = new DataExplorerExchange.DataExplorerExchangeClient(_handler.Invoker);
            var call = await client.GetCustomerSeriesRpcAsync(new GetCustomerSeriesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MaxDate = Timestamp.FromDateTime(maxDate)
            });
            // Server-reported errors come back as the server's own message. Transport or mapping
            // failures are logged and replaced with the localized UnknownError.
            if (call.Meta.IsError) return new Result<List<CustomerSeriesLineItem>, string>(call.Meta.Info);
            return new Result<List<CustomerSeriesLineItem>, string>(
                call.LineItems.Select(CustomerSeriesLineItem.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<CustomerSeriesLineItem>, string>(_localeService.Repo.UnknownError);
        }
    }
    
    public async Task<Result<List<EarningSeriesLineItem>, string>> GetExplorerEarningSeriesAsync(DateTime maxDate)
    {
        try
        {
            var client = new DataExplorerExchange.DataExplorerExchangeClient(_handler.Invoker);
            var call = await client.GetEarningSeriesRpcAsync(new GetEarningSeriesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MaxDate = Timestamp.FromDateTime(maxDate)
            });
            if (call.Meta.IsError) return new Result<List<EarningSeriesLineItem>, string>(call.Meta.Info);
            return new Result<List<EarningSeriesLineItem>, string>(
                call.LineItems.Select(EarningSeriesLineItem.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<EarningSeriesLineItem>, string>(_localeService.Repo.UnknownError);
        }
    }
    
    public async Task<Result<List<ItemSeriesLineItem>, string>> GetExplorerItemSeriesAsync(DateTime maxDate)
    {
        try
        {
            var client = new DataExplorerExchange.DataExplorerExchangeClient(_handler.Invoker);
            var call = await client.GetItemSeriesRpcAsync(new GetItemSeriesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MaxDate = Timestamp.FromDateTime(maxDate)
            });
            if (call.Meta.IsError) return new Result<List<ItemSeriesLineItem>, string>(call.Meta.Info);
            return new Result<List<ItemSeriesLineItem>, string>(
                call.LineItems.Select(ItemSeriesLineItem.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<ItemSeriesLineItem>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// The statuses and groupingMode enums are sent as their integer values, so both sides'
    /// numbering must stay aligned.
    /// </summary>
    public async Task<Result<MemoryStream, string>> GenerateDataExportSpreadsheetAsync(DateTime minUtcDate, DateTime maxUtcDate, bool includeCosts, BillTimestampGroupingMode groupingMode, IReadOnlyList<CustomerBillStatus> statuses)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var call = await client.GenerateSpreadsheetRpcAsync(new GenerateSpreadsheetMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MinUtcDate = Timestamp.FromDateTime(minUtcDate),
                MaxUtcDate = Timestamp.FromDateTime(maxUtcDate),
                IncludeCosts = includeCosts,
                GroupingMode = (int)groupingMode,
                Statuses = {statuses.Cast<int>()}
            });
            if (call.Meta.IsError)
            {
                return new Result<MemoryStream, string>(call.Meta.Info);
            }
            
            // The protobuf bytes are copied into a fresh stream and rewound to 0, so the caller
            // can read from the start. The caller owns and must dispose the returned stream.
            var ms = new MemoryStream();
            call.SpreadsheetStream.WriteTo(ms);
            ms.Position = 0;
            return new Result<MemoryStream, string>(ms);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<MemoryStream, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<DataExportSummary, string>> GetDataExportSummaryAsync(DateTime minDate, DateTime maxDate, IReadOnlyList<CustomerBillStatus> statuses)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var call = await client.GetExportSummaryRpcAsync(new GetExportSummaryMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MinDate = Timestamp.FromDateTime(minDate),
                MaxDate = Timestamp.FromDateTime(maxDate),
                Statuses = {statuses.Cast<int>()}
            });
            if (call.Meta.IsError) return new Result<DataExportSummary, string>(call.Meta.Info);

            // TotalTax, TotalNoTax and the negative-balance totals are required strings. A missing
            // or malformed value throws and surfaces as UnknownError through the catch below.
            var totalTax = decimal.Parse(call.TotalTax, Formats.DecimalFormat);
            var totalNoTax = decimal.Parse(call.TotalNoTax, Formats.DecimalFormat);
            // Credit-note totals are optional fields. When absent they default to 0 instead of
            // failing the parse.
            var incomingCreditNoteTotalTax = call.HasIncomingCreditNoteTotalTax
                ? decimal.Parse(call.IncomingCreditNoteTotalTax, Formats.DecimalFormat)
                : 0m;
            var incomingCreditNoteTotalNoTax = call.HasIncomingCreditNoteTotalNoTax
                ? decimal.Parse(call.IncomingCreditNoteTotalNoTax, Formats.DecimalFormat)
                : 0m;
            var costCreditNoteTotalTax = call.HasCostCreditNoteTotalTax
                ? decimal.Parse(call.CostCreditNoteTotalTax, Formats.DecimalFormat)
                : 0m;
            var costCreditNoteTotalNoTax = call.HasCostCreditNoteTotalNoTax
                ? decimal.Parse(call.CostCreditNoteTotalNoTax, Formats.DecimalFormat)
                : 0m;

            // When the paid totals are absent, they fall back to the full totals, so everything
            // counts as paid. For example, TotalTax 120.00 with no PaidTotalTax gives PaidTotalTax
            // 120.00. Unpaid and not-finalized totals fall back to 0 instead.
            return new Result<DataExportSummary, string>(new DataExportSummary()
            {
                BillCount = call.BillCount,
                ItemCount = call.ItemCount,
                TotalTax = totalTax,
                TotalNoTax = totalNoTax,
                NegativeBalanceTotalTax = decimal.Parse(call.NegativeBalanceTotalTax, Formats.DecimalFormat),
                NegativeBalanceTotalNoTax = decimal.Parse(call.NegativeBalanceTotalNoTax, Formats.DecimalFormat),
                PaidTotalTax = call.HasPaidTotalTax ? decimal.Parse(call.PaidTotalTax, Formats.DecimalFormat) : totalTax,
                PaidTotalNoTax = call.HasPaidTotalNoTax ? decimal.Parse(call.PaidTotalNoTax, Formats.DecimalFormat) : totalNoTax,
                UnpaidTotalTax = call.HasUnpaidTotalTax ? decimal.Parse(call.UnpaidTotalTax, Formats.DecimalFormat) : 0m,
                UnpaidTotalNoTax = call.HasUnpaidTotalNoTax ? decimal.Parse(call.UnpaidTotalNoTax, Formats.DecimalFormat) : 0m,
                NotFinalizedTotalTax = call.HasNotFinalizedTotalTax ? decimal.Parse(call.NotFinalizedTotalTax, Formats.DecimalFormat) : 0m,
                NotFinalizedTotalNoTax = call.HasNotFinalizedTotalNoTax ? decimal.Parse(call.NotFinalizedTotalNoTax, Formats.DecimalFormat) : 0m,
                ItemSaleCountRecords = call.SoldItemRecords.ToArray(),
                BusinessCosts = call.BusinessCosts.Select(BusinessCost.FromProto).ToArray(),
                Bills = null,
                IncomingCreditNoteTotalTax = incomingCreditNoteTotalTax,
                IncomingCreditNoteTotalNoTax = incomingCreditNoteTotalNoTax,
                IncomingCreditNoteCount = call.HasIncomingCreditNoteCount ? call.IncomingCreditNoteCount : 0,
                CostCreditNoteTotalTax = costCreditNoteTotalTax,
                CostCreditNoteTotalNoTax = costCreditNoteTotalNoTax,
                IncomingCreditNotes = call.IncomingCreditNotes.Select(IncomingCreditNote.FromProto).ToList()
            });
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<DataExportSummary, string>(_localeService.Repo.UnknownError);
        }
    }
    
    /// <summary>
    /// Returns the bills matching the statuses within start..end for the selected namespace.
    /// </summary>
    public async Task<Result<List<CustomerBill>, string>> GetDataExportPackedBills(DateTime start, DateTime end, IEnumerable<CustomerBillStatus> statuses)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var call = await client.PackBillsRpcAsync(new PackBillsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Start = Timestamp.FromDateTime(start),
                End = Timestamp.FromDateTime(end),
                Statuses = {statuses.Cast<int>()}
            });
            if (call.Meta.IsError) return new Result<List<CustomerBill>, string>(call.Meta.Info);
            return new Result<List<CustomerBill>, string>(call.Bills.Select(CustomerBill.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<CustomerBill>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Starts a server-side zip export and returns only its job id. Progress is then read with
    /// GetZipExportJobStatusAsync.
    /// </summary>
    public async Task<Result<string, string>> StartZipExportJobAsync(bool includeCosts, bool attachBills, bool? groupByTimestamp, BillTimestampGroupingMode? groupingMode, DateTime start, DateTime end, ClientLanguage language, IReadOnlyList<CustomerBillStatus> statuses, CancellationToken ct)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var request = new GenerateZipExportMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                AttachBillsAsDocuments = attachBills,
                GroupBillsByTimestamp = groupByTimestamp ?? false,
                GroupingMode = groupingMode.HasValue ? (int)groupingMode.Value : null,
                IncludeCosts = includeCosts,
                StartDate = Timestamp.FromDateTime(start),
                EndDate = Timestamp.FromDateTime(end),
                Language = (int)language,
                Statuses = {statuses.Cast<int>()}
            };

            // Only this call observes ct. Building the request is not cancellable.
            var response = await client.StartZipExportJobRpcAsync(request, cancellationToken: ct);
            if (response.Meta.IsError) return Result<string, string>.AsError(response.Meta.Info);
            // A non-error reply with a blank job id is still reported as a failure, so callers
            // never poll with an empty id.
            if (string.IsNullOrWhiteSpace(response.JobId)) return Result<string, string>.AsError(_localeService.Repo.UnknownError);
            return Result<string, string>.AsValue(response.JobId);
        }
        catch (OperationCanceledException)
        {
            return Result<string, string>.AsError(_localeService.Repo.OperationCancelled);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }

#if false // repeat of GetZipExportJobStatusAsync in ServerService.SubscriptionAndPolling.cs, which is the one built
    /// <summary>
    /// Returns a snapshot of a zip export job. jobId is sent as-is without validation.
    /// </summary>
    public async Task<Result<ZipExportJobStatusSnapshot, string>> GetZipExportJobStatusAsync(string jobId, CancellationToken ct)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var request = new GetZipExportJobStatusMessage { JobId = jobId };
            var response = await client.GetZipExportJobStatusRpcAsync(request, cancellationToken: ct);
            if (response.Meta.IsError) return Result<ZipExportJobStatusSnapshot, string>.AsError(response.Meta.Info);

            Guid? successFileId = null;
            // A file id is exposed only for a completed job with a parseable id. In every other
            // state, or with a malformed id, SuccessExportFileId stays null.
            if (response.State == ZipExportJobState.ZipExportCompleted && Guid.TryParse(response.SuccessExportFileId, out var parsedFileId))
                successFileId = parsedFileId;

            return Result<ZipExportJobStatusSnapshot, string>.AsValue(new ZipExportJobStatusSnapshot
            {
                JobId = response.JobId,
                State = response.State,
                CompletedBillCount = response.CompletedBillCount,
                TotalBillCount = response.TotalBillCount,
                ErrorMessage = response.ErrorMessage,
                SuccessExportFileId = successFileId
            });
        }
        catch (OperationCanceledException)
        {
            return Result<ZipExportJobStatusSnapshot, string>.AsError(_localeService.Repo.OperationCancelled);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return Result<ZipExportJobStatusSnapshot, string>.AsError(_localeService.Repo.UnknownError);
        }
    }
#endif
    
    /// <summary>
    /// Gets a zipped data export from a ValnoNor server in one shot, downloading and saving it to the specified location.
    /// </summary>
    public async Task<VoidResult<string>> GenerateZippedDataExportAsync(string fileSavePath, bool includeCosts, bool attachBills, bool? groupByTimestamp, BillTimestampGroupingMode? groupingMode, DateTime start, DateTime end, Action<int, int> generationProgress, Action<long, long> downloadProgress, ClientLanguage language, IReadOnlyList<CustomerBillStatus> statuses, CancellationToken ct, Stream? outStream = null)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var request = new GenerateZipExportMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                AttachBillsAsDocuments = attachBills,
                GroupBillsByTimestamp = groupByTimestamp ?? false,
                GroupingMode = groupingMode.HasValue ? (int)groupingMode.Value : null,
                IncludeCosts = includeCosts,
                StartDate = Timestamp.FromDateTime(start),
                EndDate = Timestamp.FromDateTime(end),
                Language = (int)language,
                Statuses = {statuses.Cast<int>()}
            };

            // Streamed call: the server sends progress shards and a final shard carrying the
            // export file id. Only the first error shard or the first final shard with a parseable
            // id ends the loop early.
            var call = client.GenerateZipExportRpc(request, cancellationToken: ct);
            await foreach (var shard in call.ResponseStream.ReadAllAsync(ct))
            {
                if (shard.Meta.IsError)
                    return new VoidResult<string>(shard.Meta.Info);
                // A final shard whose id does not parse as a Guid is not treated as completion. It
                // falls through to the progress report, and if the stream then ends, the method
                // returns UnknownError.
                if (shard.IsFinal && Guid.TryParse(shard.ExportFileId, out var fileId))
                {
                    return await _downloadDataExportAsync(fileSavePath, fileId, downloadProgress, outStream, ct);
                }
                generationProgress.Invoke(shard.ProgressInfo.Current, shard.ProgressInfo.Total);
            }

            // Reached when the stream closes without an error shard or a usable final shard, so
            // the caller always gets a result rather than a silent success.
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
        catch (OperationCanceledException)
        {
            return new VoidResult<string>(_localeService.Repo.OperationCancelled);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Downloads a previously issued data export via its ID. The path is specified.
    /// </summary>
    private async Task<VoidResult<string>> _downloadDataExportAsync(string fileSavePath, Guid fileId, Action<long, long> progress, 
        Stream? outStream, CancellationToken ct)
    {
        // A failure to resolve the download URL is passed on as its own error, before any file is
        // created.
        var url = await GetStrayFileUrlAsync(fileId);
        if (url.IsError) return new VoidResult<string>(url.Error);
        
        // With outStream set, the bytes go to the stream and fileSavePath is ignored for writing.
        // The path is still passed to the cleanup helpers, which skip it in that case.
        using var downloader = outStream is not null 
            ? new BlobDownloadService(url.Value, outStream) 
            : new BlobDownloadService(url.Value, fileSavePath);
        
        // The handler is given downloaded first and size second, with an unknown size reported as
        // 0. Callers dividing by the total must guard against 0.
        downloader.ProgressChanged += (size, downloaded, percentage) =>
        {
            progress.Invoke(downloaded, size ?? 0);
        };
        
        try
        {
            await downloader.DownloadAsync(ct);
        }
        catch (OperationCanceledException)
        {
            // Only a file this method created at fileSavePath is removed. A caller-supplied
            // outStream is left untouched, because the caller owns it. The exception is rethrown
            // so the outer OperationCanceledException handler maps it to OperationCancelled.
            DeleteOwnedExportFile(fileSavePath, outStream);
            throw;
        }
        catch (Exception ex) when (ex is System.Net.Http.HttpRequestException or IOException)
        {
            // Network and IO failures are turned into a localized result here instead of
            // propagating. Any other exception type still escapes to the caller's generic handler.
            DeleteOwnedExportFile(fileSavePath, outStream);
            _logger.LogError(ex, "Zip export download failed", null, "clientlib.data_export.zip_download.fail");
            return new VoidResult<string>(_localeService.Repo.CouldNotDownloadFile);
        }

        return VoidResult<string>.Success;
    }

    /// <summary>
    /// Ownership rule: the export file is deleted only when no outStream was given, meaning this
    /// code wrote to fileSavePath itself.
    /// </summary>
    private static void DeleteOwnedExportFile(string fileSavePath, Stream? outStream)
    {
        if (outStream is null)
            TryDeleteNativeExportFile(fileSavePath);
    }

    /// <summary>
    /// Best-effort cleanup. An empty path is skipped, and delete failures are swallowed so they
    /// never mask the original download error.
    /// </summary>
    private static void TryDeleteNativeExportFile(string fileSavePath)
    {
        if (string.IsNullOrWhiteSpace(fileSavePath))
            return;

        try
        {
            if (File.Exists(fileSavePath))
                File.Delete(fileSavePath);
        }
        catch
        {
            // If this fails the file simply isn't there or is locked. We don't need to worry about it.
        }
    }

    /// <summary>
    /// Gets a list of all the data export requests made in a session.
    /// </summary>
    public async Task<Result<List<DataExportRecord>, string>> GetDataExportRecordsAsync(DateTime start, DateTime end)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var call = await client.GetExportRecordsAsync(new GetExportRecordsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Start = Timestamp.FromDateTime(start),
                End = Timestamp.FromDateTime(end)
            });
            if (call.Meta.IsError) return new Result<List<DataExportRecord>, string>(call.Meta.Info);
            return new Result<List<DataExportRecord>, string>(call.Records.Select(DataExportRecord.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<DataExportRecord>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Gets a data export via its ID, returns its message if any issues arise.
    /// </summary>
    public async Task<Result<string, string>> GetDataExportBackupDownloadUrl(Guid reportId)
    {
        try
        {
            // Returns the server-provided download URL as-is.
            var getDataExportClient = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var call = await getDataExportClient.DownloadExportBackupAsync(new DownloadExportMessage()
            {
                ReportId = reportId.ToString()
            });
            if (call.Meta.IsError)
            {
                return Result<string, string>.AsError(call.Meta.Info);
            }

            return Result<string, string>.AsValue(call.FileDownloadUrl);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// DEV ONLY CALL, deletes a user on the remote account server with no checks for who is doing the deleting.
    /// </summary>
    public async Task<VoidResult<string>> DeleteUserAsync(Guid userId)
    {
        // No try/catch here: transport exceptions propagate to the caller instead of becoming an
        // error result.
        var call = await new DevExchange.DevExchangeClient(_handler.Invoker).DeleteUserRpcAsync(new DeleteUserMessage()
        {
            UserId = userId.ToString()
        });
        if (call.Meta.IsError) return new VoidResult<string>(call.Meta.Info);
        return VoidResult<string>.Success;
    }

    /// <summary>
    /// DEV ONLY CALL, Gets an ID that can be used to create a new bill.
    /// </summary>
    public async Task<string> DevGenerateIdAsync()
    {
        // No error-meta check, so an error reply yields whatever IdString holds. Exceptions
        // propagate.
        var call = await new DevExchange.DevExchangeClient(_handler.Invoker).GetBillIdRpcAsync(new GetOrgBillIdMessage());
        // Returns a new string built from the span contents.
        return new string(call.IdString.AsSpan());
    }
}
