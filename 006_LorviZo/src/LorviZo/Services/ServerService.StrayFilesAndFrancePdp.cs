/*
 * Client-side wrappers over gRPC calls for estimates, loose stray files, images, France billing
 * compliance and managed product discounts. Most public methods build a generated client on the
 * shared `_handler.Invoker`, send one request, and check `reply.Meta.IsError` first. They then map
 * the proto reply into model or DTO types and return a `Result` holding either that value or an
 * error string. Thrown exceptions are caught and turned into a localized error text, except in
 * `DownloadImageAsync`. Namespace-scoped calls read `_sessionData.SelectedNamespace`; if none is
 * selected, the null dereference throws inside the `try` and comes back as the catch's error text.
 */
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using ValnoNor.Proto;
using static ValnoNor.Proto.EstimatesExchange;
using static ValnoNor.Proto.FileExchange;
using Google.Protobuf;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;

namespace LorviZo.Services;

public partial class ServerService
{
    public async Task<Result<List<CustomerEstimate>, string>> GetEstimatesAsync(DateTime minDate, DateTime maxDate)
    {
        try
        {
            // Generated clients are cheap wrappers around the shared invoker, so each call creates
            // a fresh one instead of caching it in a field.
            var client = new EstimatesExchangeClient(_handler.Invoker);
            // `Timestamp.FromDateTime` accepts only `DateTimeKind.Utc` values and throws
            // otherwise. A local or unspecified date therefore ends in the catch below and is
            // reported as a network error, not sent to the server.
            var reply = await client.GetEstimatesRpcAsync(new GetEstimatesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MinDate = Timestamp.FromDateTime(minDate),
                MaxDate = Timestamp.FromDateTime(maxDate),
            });

            // A server-side failure is reported through `Meta.Info`, and that text becomes the
            // error side of the result unchanged.
            if (reply.Meta.IsError)
                return new(reply.Meta.Info);

            // Each proto estimate is converted with `CustomerEstimate.FromProto`; an empty reply
            // yields an empty list, not an error.
            var results = reply.Estimates.Select(CustomerEstimate.FromProto).ToList();
            return new(results);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            // Every exception in the block, including conversion failures as well as transport
            // errors, is logged and mapped to the same `NetworkError` text.
            return new(_localeService.Repo.NetworkError);
        }

    }

    public async Task<Result<CustomerEstimate, string>> CreateEstimateAsync(CustomerEstimate estimate)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var reply = await client.CreateEstimateRpcAsync(new CreateEstimateMessage 
            {
                Estimate = estimate.ToProto()
            });

            if (reply.Meta.IsError)
                return new(reply.Meta.Info);

            // The caller gets the estimate as the server stored it, so any fields the server fills
            // in are taken from the reply, not from the `estimate` argument.
            return new(CustomerEstimate.FromProto(reply.Estimate));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.NetworkError);
        }
    }

    public async Task<VoidResult<string>> DeleteEstimateAsync(Guid estimateId)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var reply = await client.DeleteEstimateRpcAsync(new DeleteEstimateMessage
            {
                Id = estimateId.ToString()
            });

            if (reply.Meta.IsError)
                return new(reply.Meta.Info, 0);

            // Deleting has no payload to return, so success is the shared
            // `VoidResult<string>.Success` value.
            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.NetworkError, 0);
        }
    }

    public async Task<Result<StrayFile, string>> RenameStrayFileAsync(Guid fileId, string newName)
    {
        try
        {
            var client = new FileExchangeClient(_handler.Invoker);
            var reply = await client.RenameFileRpcAsync(new RenameFileMessage
            {
                FileId = fileId.ToString(),
                NewName = newName,
            });

            if (reply.Meta.IsError)
                return new(reply.Meta.Info);

            // The renamed file is rebuilt from the reply's `FileObject`. Failures here map to
            // `UnknownError`, unlike the estimate calls, which use `NetworkError`.
            return new(StrayFile.FromProto(reply.FileObject));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }

    }

    public async Task<Result<StrayFile, string>> UploadStrayFileAsync(string fileName, string format, Stream inputStream)
    {
        try 
        {
            var fileExchange = new FileExchangeClient(_handler.Invoker);
            // Client-streaming call: many request messages go out, and the server sends a single
            // reply after the request side is completed.
            var stream = fileExchange.UploadStrayFileStream();

            // Chunk size for each part; the same 96000 appears in the read and in the short-read
            // check, so all three must change together.
            var buffer = new byte[96000];
            int bytesRead;
            int partNumber = 0;
            // The input is read from its current position, which is not rewound here, until
            // `ReadAsync` returns 0. For example, a 200000-byte stream is sent as parts 0 and 1 of
            // 96000 bytes and part 2 of 8000 bytes. An empty stream sends no parts at all.
            while ((bytesRead = await inputStream.ReadAsync(buffer, 0, 96000)) > 0)
            {
                // A short read copies only the first bytesRead bytes so stale buffer bytes from the
                // previous part are never sent; a full read copies the whole buffer.
                await stream.RequestStream.WriteAsync(new()
                {
                    DataBytes = bytesRead < 96000 ? ByteString.CopyFrom(buffer, 0, bytesRead) : ByteString.CopyFrom(buffer),
                    NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                    FileName = fileName,
                    FileFormat = format,
                    PartNumber = partNumber,
                });
                // Part numbers start at 0 and rise by one per message, which gives the receiver
                // the order of the chunks.
                partNumber++;
            }

            // The request side must be marked complete before `ResponseAsync` is awaited, since
            // the single reply comes only after the client signals the end of its stream.
            await stream.RequestStream.CompleteAsync();
            var uploadResult = await stream.ResponseAsync;
            
            if (uploadResult.Meta.IsError)
                return new(uploadResult.Meta.Info);

            return new(StrayFile.FromProto(uploadResult.File));
        }
        catch (Exception) 
        {
            // Exceptions here are not logged; any failure while reading the input or streaming is
            // reported as `NetworkError`.
            return new(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<StrayFile, string>> GetStrayFileMetaAsync(Guid fileId) 
    {
        try 
        {
            var fileExchange = new FileExchangeClient(_handler.Invoker);
            // Returns only the stored metadata of the file; its content is fetched separately
            // through the URL calls below.
            var response = await fileExchange.GetStrayFileRpcAsync(new() 
            {
                Id = fileId.ToString(),
            });

            if (response.Meta.IsError)
                return new(response.Meta.Info);

            return new(StrayFile.FromProto(response.FileInfo));
        }
        catch (Exception)
        {
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<Stream, string>> DownloadStrayFileAsync(Guid fileId) 
    {
        try 
        {
            var fileExchange = new FileExchangeClient(_handler.Invoker);
            // Download is a two-step process: the RPC returns a URL, and the bytes are then
            // fetched over plain HTTP with the handler's `HttpClient`.
            var response = await fileExchange.GetStrayFileUrlRpcAsync(new() 
            {
                Id = fileId.ToString(),
            });

            if (response.Meta.IsError)
                return new(response.Meta.Info);


            var fileResponse = await _handler.HttpClient.GetAsync(response.Url);
            // The returned stream is the HTTP response content itself, left for the caller to
            // read.
            return new(await fileResponse.Content.ReadAsStreamAsync());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }        
    }

    public async Task<Result<string, string>> GetStrayFileUrlAsync(Guid fileId) 
    {
        try 
        {
            var fileExchange = new FileExchangeClient(_handler.Invoker);
            // This is the same RPC that `DownloadStrayFileAsync` uses, but only the URL is handed
            // back, without fetching the content.
            var response = await fileExchange.GetStrayFileUrlRpcAsync(new() 
            {
                Id = fileId.ToString(),
            });

            if (response.Meta.IsError)
                return Result<string, string>.AsError(response.Meta.Info);

            return Result<string, string>.AsValue(response.Url);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return Result<string, string>.AsError(_localeService.Repo.NetworkError);
        }        
    }

    public async Task<Result<Guid, string>> UploadImageAsync(Stream stream)
    {
        try
        {
            var client = new FileExchangeClient(_handler.Invoker);
            // Rewinding lets a caller pass a stream it has just written, and the whole content is
            // still sent. This requires a seekable stream; setting `Position` on a non-seekable
            // one throws, and that ends as `UnknownError`.
            stream.Position = 0;

            // Unlike stray files, the image goes in a single message, with the whole stream
            // buffered into one `ByteString`.
            var reply = await client.UploadImageRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Data = await ByteString.FromStreamAsync(stream),
            });

            if (reply.Meta.IsError)
                return new(reply.Meta.Info);

            // `Guid.Parse` throws on a malformed id, and the catch then reports that as
            // `UnknownError`.
            return new(Guid.Parse(reply.ImageId));
        }
        catch (Exception)
        {
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<Stream, string>> DownloadImageAsync(Guid imageId) 
    {
        var fileExchange = new FileExchangeClient(_handler.Invoker);
        // There is no try/catch in this method, so transport exceptions from this call reach the
        // caller instead of becoming an error result.
        var response = await fileExchange.DownloadImageRpcAsync(new()
        {
            ImageId = imageId.ToString()
        });

        if (response.Meta.IsError)
            return new(response.Meta.Info);

        // The image bytes are copied into a new `MemoryStream` and rewound to 0, so the caller
        // reads them from the start.
        var stream = new MemoryStream();
        response.ImageData.WriteTo(stream);
        stream.Position = 0;
        return new(stream);
    }

    /// <summary>
    /// Submits a customer bill to the PA through the France billing compliance service.
    /// </summary>
    public async Task<Result<FrancePaidBillPaReceiptDto, string>> SubmitCustomerBillToPaAsync(Guid billId, FrancePdpMerchandiseKind merchandiseKind, string? paymentDate)
    {
        try
        {
            var client = new FranceBillingComplianceExchange.FranceBillingComplianceExchangeClient(_handler.Invoker);
            // `"D"` formats the id as 32 hex digits with hyphens. A null `paymentDate` is sent as
            // an empty string, because generated proto string properties do not accept null.
            var reply = await client.SubmitCustomerBillToPaRpcAsync(new SubmitCustomerBillToPaMessage
            {
                BillId = billId.ToString("D"),
                MerchandiseKind = merchandiseKind,
                PaymentDate = paymentDate ?? string.Empty,
            });

            // This error carries `DebugCode` as well; `GetValueOrDefault` supplies 0 when the
            // server sent none.
            if (reply.Meta.IsError)
                return new(reply.Meta.Info, reply.Meta.DebugCode.GetValueOrDefault());

            // The receipt keeps only the PDP invoice id and the status from the reply.
            return Result<FrancePaidBillPaReceiptDto, string>.AsValue(new FrancePaidBillPaReceiptDto(
                reply.FrancePdpInvoiceId,
                reply.Status));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<FranceDebugSelfBilledSendReceiptDto, string>> SendDebugSelfBilledDocumentAsync(
        SendDebugSelfBilledDocumentMessage request,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new FranceBillingComplianceExchange.FranceBillingComplianceExchangeClient(_handler.Invoker);
            // The request is built by the caller and forwarded unchanged. `ConfigureAwait(false)`
            // means the rest of the method does not need the captured context, and a cancelled
            // call surfaces as an exception that comes back as `UnknownError`.
            var reply = await client.SendDebugSelfBilledDocumentRpcAsync(request, cancellationToken: cancellationToken)
                .ConfigureAwait(false);

            if (reply.Meta.IsError)
                return new(reply.Meta.Info, reply.Meta.DebugCode.GetValueOrDefault());

            // `Unwrap` turns blank text into null, and `?? string.Empty` then turns it into an
            // empty string. For example, `"  "` becomes `""`. Only `UblXml` may stay null in the
            // receipt.
            return Result<FranceDebugSelfBilledSendReceiptDto, string>.AsValue(new FranceDebugSelfBilledSendReceiptDto(
                Unwrap(reply.QueueInvoiceId) ?? string.Empty,
                Unwrap(reply.FrancePdpInvoiceId) ?? string.Empty,
                Unwrap(reply.TypeCode) ?? string.Empty,
                Unwrap(reply.CustomizationId) ?? string.Empty,
                Unwrap(reply.ProfileId) ?? string.Empty,
                Unwrap(reply.UblXml)));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<FranceDebugLifecycleSendReceiptDto, string>> SendDebugLifecycleNotificationAsync(
        SendDebugLifecycleNotificationMessage request,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new FranceBillingComplianceExchange.FranceBillingComplianceExchangeClient(_handler.Invoker);
            var reply = await client.SendDebugLifecycleNotificationRpcAsync(request, cancellationToken: cancellationToken)
                .ConfigureAwait(false);

            if (reply.Meta.IsError)
                return new(reply.Meta.Info, reply.Meta.DebugCode.GetValueOrDefault());

            // The same blank-to-empty rule applies here, with `Xml` left as the one nullable
            // field.
            return Result<FranceDebugLifecycleSendReceiptDto, string>.AsValue(new FranceDebugLifecycleSendReceiptDto(
                Unwrap(reply.QueueId) ?? string.Empty,
                Unwrap(reply.FrancePdpInvoiceId) ?? string.Empty,
                Unwrap(reply.DocumentTypeIdentifier) ?? string.Empty,
                Unwrap(reply.ProcessIdentifier) ?? string.Empty,
                Unwrap(reply.Xml)));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<IReadOnlyList<FrancePdpIncomingInvoiceListItemDto>, string>> ListFrancePdpIncomingInvoicesAsync(
        int take = 50,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new FranceBillingComplianceExchange.FranceBillingComplianceExchangeClient(_handler.Invoker);
            // `take` defaults to 50 and is passed to the server as given, without a range check.
            var reply = await client.ListFrancePdpIncomingInvoicesRpcAsync(new ListFrancePdpIncomingInvoicesMessage
            {
                Take = take,
            }, cancellationToken: cancellationToken).ConfigureAwait(false);

            if (reply.Meta.IsError)
                return new(reply.Meta.Info, reply.Meta.DebugCode.GetValueOrDefault());

            // Capacity is preset to the reply count, since exactly one DTO is added per row.
            var list = new List<FrancePdpIncomingInvoiceListItemDto>(reply.Invoices.Count);
            foreach (var row in reply.Invoices)
            {
                // Optional strings go through `Unwrap`, so blank values become null. An
                // `Unspecified` billing frame becomes null, and a missing `CreatedAtUtc` becomes
                // `default(DateTime)`. Empty previous references use a shared empty array instead
                // of a new list, and an empty `AppliedPaidTotal` is shown as `"0"`.
                list.Add(new FrancePdpIncomingInvoiceListItemDto(
                    row.Id,
                    Unwrap(row.DocumentNumber),
                    row.DocumentKind,
                    Unwrap(row.TypeCode),
                    Unwrap(row.CustomizationId),
                    row.IsSelfBilling,
                    Unwrap(row.ProfileId),
                    row.BillingFrame != FrancePdpBillingFrame.Unspecified ? row.BillingFrame : null,
                    row.PaymentStatus,
                    Unwrap(row.ContestedReason),
                    Unwrap(row.Currency),
                    Unwrap(row.IssueDate),
                    row.LineExtensionAmount,
                    row.TaxExclusiveAmount,
                    row.TaxAmount,
                    row.TaxInclusiveAmount,
                    row.PrepaidAmount,
                    row.PayableAmount,
                    row.IncomingSource,
                    row.CreatedAtUtc is { } createdTs ? createdTs.ToDateTime() : default(DateTime),
                    Unwrap(row.Status),
                    row.PreviousReferences.Count > 0 ? new List<string>(row.PreviousReferences) : Array.Empty<string>(),
                    Unwrap(row.AcompteShape),
                    Unwrap(row.AcompteStatus),
                    Unwrap(row.AcompteExpectedDeposit),
                    Unwrap(row.AcompteDeductedDeposit),
                    Unwrap(row.AcompteBalanceTaxInclusive),
                    MapAppliedEvents(row),
                    row.AppliedPaymentEventCount,
                    string.IsNullOrEmpty(row.AppliedPaidTotal) ? "0" : row.AppliedPaidTotal));
            }

            return Result<IReadOnlyList<FrancePdpIncomingInvoiceListItemDto>, string>.AsValue(list);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<IReadOnlyList<DebugPeppolOutboxItemDto>, string>> ListDebugPeppolOutboxAsync(
        IReadOnlyList<string> queueInvoiceIds,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new FranceBillingComplianceExchange.FranceBillingComplianceExchangeClient(_handler.Invoker);
            var request = new ListDebugPeppolOutboxMessage();
            // Null, empty or whitespace ids are dropped before sending. For example, `["a", " ",
            // "b"]` sends only `"a"` and `"b"`.
            foreach (var id in queueInvoiceIds)
            {
                if (!string.IsNullOrWhiteSpace(id))
                    request.QueueInvoiceIds.Add(id);
            }

            var reply = await client.ListDebugPeppolOutboxRpcAsync(request, cancellationToken: cancellationToken).ConfigureAwait(false);
            if (reply.Meta.IsError)
                return new(reply.Meta.Info, reply.Meta.DebugCode.GetValueOrDefault());

            var list = new List<DebugPeppolOutboxItemDto>(reply.Items.Count);
            foreach (var row in reply.Items)
            {
                // Here missing timestamps stay null rather than falling back to
                // `default(DateTime)` as in the incoming invoice list.
                list.Add(new DebugPeppolOutboxItemDto(
                    row.QueueInvoiceId,
                    row.Status,
                    Unwrap(row.LastProcessingErrorCode),
                    Unwrap(row.LastProcessingErrorMessage),
                    row.CreatedAtUtc?.ToDateTime(),
                    row.UpdatedAtUtc?.ToDateTime()));
            }

            return Result<IReadOnlyList<DebugPeppolOutboxItemDto>, string>.AsValue(list);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Builds the applied lifecycle events for one incoming invoice row, following the same unwrap
    /// rules as the row itself.
    /// </summary>
    private static IReadOnlyList<FrancePdpAppliedLifecycleEventDto> MapAppliedEvents(FrancePdpIncomingInvoiceListItem row)
    {
        // Rows with no events share `Array.Empty`, so no list is allocated for them.
        if (row.AppliedLifecycleEvents.Count == 0)
            return Array.Empty<FrancePdpAppliedLifecycleEventDto>();

        var list = new List<FrancePdpAppliedLifecycleEventDto>(row.AppliedLifecycleEvents.Count);
        foreach (var ev in row.AppliedLifecycleEvents)
        {
            // A missing `OccurredAt` becomes `default`, a null `SourceReference` becomes an empty
            // string, and the optional text fields are unwrapped to null when blank.
            list.Add(new FrancePdpAppliedLifecycleEventDto(
                ev.Id,
                ev.Kind,
                ev.SourceKind,
                Unwrap(ev.Amount),
                Unwrap(ev.VatPercent),
                Unwrap(ev.CurrencyCode),
                ev.OccurredAt is { } t ? t.ToDateTime() : default,
                ev.SourceReference ?? string.Empty,
                ev.SequenceIndex,
                Unwrap(ev.StatusCode)));
        }

        return list;
    }

    /// <summary>
    /// Null, empty or whitespace-only input returns null. Any other value is returned as is,
    /// without trimming, so `" x "` stays `" x "`.
    /// </summary>
    private static string? Unwrap(string? value) =>
        string.IsNullOrWhiteSpace(value) ? null : value;

    // ==========================================
    // Product Discounts
    // ==========================================

    public async Task<Result<List<ShopProductManagedDiscount>, string>> GetManagedDiscountsAsync()
    {
        try
        {
            var client = new ManagedDiscountExchange.ManagedDiscountExchangeClient(_handler.Invoker);
            // Discounts are scoped to the selected namespace; the reply's discounts are converted
            // one by one with `ShopProductManagedDiscount.FromProto`.
            var reply = await client.GetManagedDiscountsRpcAsync(new GetManagedDiscountsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });

            if (reply.Meta.IsError)
                return new(reply.Meta.Info);

            var list = reply.Discounts.Select(ShopProductManagedDiscount.FromProto).ToList();
            return new(list);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            // Any failure, including a missing selected namespace, is logged and reported as
            // `UnknownError`.
            return new(_localeService.Repo.UnknownError);
        }
    }


}
