/*
 * Client-side bill operations: each public method builds a BillExchange gRPC client on the shared
 * handler's invoker, sends one request message, and maps the reply into a Result or VoidResult. A
 * reply flagged with Meta.IsError is returned as an error carrying the server's Info text. Thrown
 * exceptions are caught and turned into a localized network or unknown error string, usually after
 * logging. The search and list calls read the session's selected namespace at call time. The two
 * document renderers share four private helpers that log structured data and attach debug codes.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Text.Json;
using ValnoNor.Proto;
using LorviZo.Models;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace LorviZo.Services;

/// <summary>
/// Service responsible for handling server communications, managing requests, and processing responses from the server.
/// </summary>
public partial class ServerService
{
    public async Task<Result<IReadOnlyList<CustomerBillLite>, string>> SearchBillsByProductName(
        string searchName, DateTime minDate, DateTime maxDate, CustomerBillStatus? status, CustomerBillCheckoutMethod? checkoutMethod)
    {
        try
        {
            // A new client wrapper is built per call over the same invoker from _handler, so no
            // client object is kept between methods.
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var request = new GetBillsByProductNameMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                SearchName = searchName,
                MinDate = Timestamp.FromDateTime(minDate),
                MaxDate = Timestamp.FromDateTime(maxDate),
                Status = status is null ? (int?)null : (int)status,
                CheckoutMethod = checkoutMethod is null ? (int?)null : (int)checkoutMethod
            };

            var response = await client.GetBillsByProductNameRpcAsync(request);

            if (response.Meta.IsError)
            {
                // The server's Info text becomes the error value, so the caller sees the server's
                // own message rather than a localized one.
                return new Result<IReadOnlyList<CustomerBillLite>, string>(response.Meta.Info);
            }

            return new Result<IReadOnlyList<CustomerBillLite>, string>(
                response.Bills.Select(CustomerBillLite.FromProto).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            // Any thrown exception is logged and reported as the localized network error, whatever
            // its actual cause.
            return new Result<IReadOnlyList<CustomerBillLite>, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<List<CustomerBillLite>, string>> GetBillsFromUserAsync(DateTime minDate, DateTime maxDate, Guid userId)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);

            // Unlike the product-name search, this request sends no status or checkout filter. It
            // relies on the same UTC rule for both dates.
            var request = new GetBillsFromUserMessage
            {
                MinDate = Timestamp.FromDateTime(minDate),
                MaxDate = Timestamp.FromDateTime(maxDate),
                UserId = userId.ToString(),
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            };

            var response = await client.GetBillsFromUserRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<List<CustomerBillLite>, string>(response.Meta.Info);
            }

            // The reply field read here is BillLites, whereas the product-name search reads Bills.
            // Each RPC has its own response shape.
            return new Result<List<CustomerBillLite>, string>(
                response.BillLites.Select(CustomerBillLite.FromProto).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<List<CustomerBillLite>, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<MemoryStream, string>> GenerateBillPdfAsync(Guid billId, bool asPdf = true)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);

            var request = new GenerateBillPdfMessage
            {
                BillId = billId.ToString(),
                Format = asPdf ? BillPdfFormatRequest.Pdf : BillPdfFormatRequest.Img
            };

            var response = await client.GenerateBillPdfRpcAsync(request);

            if (response.Meta.IsError)
            {
                // Server rejections go through RejectedBillPdf, which logs at info level and keeps
                // the server's debug code.
                return RejectedBillPdf(response.Meta, billId, asPdf);
            }

            // The document bytes are copied into a fresh MemoryStream and rewound to position 0 so
            // the caller reads from the start. Nothing here disposes the stream, so it belongs to
            // the caller once returned.
            var ms = new MemoryStream();
            response.DocumentBytes.WriteTo(ms);
            ms.Position = 0;

            return new Result<MemoryStream, string>(ms);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled)
        {
            return CancelledBillPdf();
        }
        catch (RpcException ex)
        {
            return FailedBillPdfRpc(ex, billId, asPdf);
        }
        catch (OperationCanceledException)
        {
            return CancelledBillPdf();
        }
        catch (Exception ex)
        {
            return FailedBillPdfRequest(ex, billId, asPdf);
        }
    }

    /// <summary>
    /// Ask the server to render a demonstration bill from a template.
    /// </summary>
    public async Task<Result<MemoryStream, string>> GenerateDummyBillAsync(BillTemplate template, bool asPdf = false)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);

            var request = new GenerateDummyBillPdfMessage
            {
                Format = asPdf ? BillPdfFormatRequest.Pdf : BillPdfFormatRequest.Img,
                JsonTemplate = JsonSerializer.Serialize(template),
            };

            var response = await client.GenerateDummyBillPdfRpcAsync(request);

            if (response.Meta.IsError)
            {
                // A null bill id is passed because no stored bill is involved; the log helpers
                // record it as null.
                return RejectedBillPdf(response.Meta, null, asPdf);
            }

            var ms = new MemoryStream();
            response.DocumentBytes.WriteTo(ms);
            ms.Position = 0;

            return new Result<MemoryStream, string>(ms);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled)
        {
            return CancelledBillPdf();
        }
        catch (RpcException ex)
        {
            return FailedBillPdfRpc(ex, null, asPdf);
        }
        catch (OperationCanceledException)
        {
            return CancelledBillPdf();
        }
        catch (Exception ex)
        {
            return FailedBillPdfRequest(ex, null, asPdf);
        }
    }

    /// <summary>
    /// Converts a server rejection into an error result. A missing DebugCode falls back to
    /// DebugCodes.GenericError, and a missing Info becomes an empty string.
    /// </summary>
    private Result<MemoryStream, string> RejectedBillPdf(CtResponseMeta meta, Guid? billId, bool asPdf)
    {
        int debugCode = meta.DebugCode ?? PelvaVo.Data.DebugCodes.GenericError;
        _logger.LogInfo(
            "Bill PDF rejected by server",
            data: new Dictionary<string, object?>
            {
                ["billId"] = billId?.ToString("D"),
                ["asPdf"] = asPdf,
                ["status"] = meta.Status.ToString(),
                ["debugCode"] = debugCode
            },
            eventName: "client.bills.pdf.server_rejected");

        return Result<MemoryStream, string>.AsError(meta.Info ?? string.Empty, debugCode);
    }

    /// <summary>
    /// Logs an unhandled RPC failure with its status code and returns the localized network error.
    /// The debug code BillPdfRpcUnhandled is attached both to the log entry and to the result.
    /// </summary>
    private Result<MemoryStream, string> FailedBillPdfRpc(RpcException ex, Guid? billId, bool asPdf)
    {
        _logger.LogError(
            ex,
            message: "Bill PDF RPC failed",
            data: new Dictionary<string, object?>
            {
                ["billId"] = billId?.ToString("D"),
                ["asPdf"] = asPdf,
                ["statusCode"] = ex.StatusCode.ToString()
            },
            eventName: "client.bills.pdf.rpc_failed",
            debugCode: PelvaVo.Data.DebugCodes.BillPdfRpcUnhandled);

        return Result<MemoryStream, string>.AsError(
            _localeService.Repo.NetworkError,
            PelvaVo.Data.DebugCodes.BillPdfRpcUnhandled);
    }

    /// <summary>
    /// Cancellation is not logged. It returns the network error text tagged with
    /// DebugCodes.Cancelled, so callers can tell it apart from a real failure by debug code.
    /// </summary>
    private Result<MemoryStream, string> CancelledBillPdf() =>
        Result<MemoryStream, string>.AsError(
            _localeService.Repo.NetworkError,
            PelvaVo.Data.DebugCodes.Cancelled);

    /// <summary>
    /// Covers any non-RPC exception. It logs the exception type name and returns the network error
    /// through the plain constructor, so the result carries no debug code.
    /// </summary>
    private Result<MemoryStream, string> FailedBillPdfRequest(Exception ex, Guid? billId, bool asPdf)
    {
        _logger.LogError(
            ex,
            message: "Bill PDF request failed",
            data: new Dictionary<string, object?>
            {
                ["billId"] = billId?.ToString("D"),
                ["asPdf"] = asPdf,
                ["exceptionType"] = ex.GetType().Name
            },
            eventName: "client.bills.pdf.request_failed");

        return new Result<MemoryStream, string>(_localeService.Repo.NetworkError);
    }

    /// <summary>
    /// Fetches bills of every status by opening one server stream per CustomerBillStatus value and
    /// draining all of them concurrently. It then returns the merged set sorted by EffectiveDate,
    /// newest first.
    /// </summary>
    public async Task<Result<List<CustomerBillLite>, string>> GetAllBillsAsync(DateTime minDate, DateTime maxDate, string searchTerms)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);

            // A ConcurrentBag is needed because the per-status tasks add items at the same time
            // from thread-pool threads.
            var bills = new ConcurrentBag<CustomerBillLite>();
            var tasks = new List<Task>();

            foreach (var st in System.Enum.GetValues<CustomerBillStatus>())
            {
                var request = new GetBillsMessage
                {
                    MinDate = Timestamp.FromDateTime(minDate),
                    MaxDate = Timestamp.FromDateTime(maxDate),
                    SearchTerms = searchTerms,
                    Status = (int)st,
                    NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
                };

                // The streaming call starts here on the calling thread. Only the reading of its
                // responses is handed to Task.Run.
                var resp = client.GetBillsStream(request);


                var t = Task.Run(async () =>
                {
                    await foreach (var r in resp.ResponseStream.ReadAllAsync())
                    {
                        // Stream messages flagged as errors are skipped one by one rather than
                        // aborting. A status whose stream only reports errors simply contributes
                        // no bills.
                        if (r.Meta.IsError)
                            continue;

                        bills.Add(CustomerBillLite.FromProto(r.BillLite));
                    }
                });
                tasks.Add(t);
            }

            // If any reader task throws, WhenAll rethrows and the whole call returns the network
            // error, discarding bills already collected from the other streams.
            await Task.WhenAll(tasks);

            // Order within the bag is arbitrary, so this sort is the only ordering guarantee.
            // Bills with equal EffectiveDate have no defined relative order.
            return new Result<List<CustomerBillLite>, string>(bills.OrderByDescending(x => x.EffectiveDate).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<List<CustomerBillLite>, string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<CustomerBill, string>> GetBillAsync(Guid id)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);

            var response = await client.GetBillRpcAsync(new GetBillMessage
            {
                Id = id.ToString()
            });

            if (response.Meta.IsError)
            {
                return new Result<CustomerBill, string>(response.Meta.Info);
            }

            return new Result<CustomerBill, string>(CustomerBill.FromProto(response.Bill));
        }
        catch (Exception)
        {
            // Exceptions here are not logged and are reported as the localized unknown error.
            return new Result<CustomerBill, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Streams bills of one status to the callback one at a time, awaiting each callback before
    /// reading the next message, so callbacks never overlap. The namespace comes from the
    /// parameter, not the session.
    /// </summary>
    public async Task<VoidResult<string>> GetBillsDeferredAsync(Func<CustomerBillLite, Task> callback, Guid namespaceId, CustomerBillStatus status, CustomerBillCheckoutMethod? checkoutMethod, string? searchTerms = null, DateTime? minDate = null, DateTime? maxDate = null, int? maxItems = null)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var request = new GetBillsMessage
            {
                MaxDate = ToUtcTimestamp(maxDate), MinDate = ToUtcTimestamp(minDate), SearchTerms = searchTerms, Status = (int)status, CheckoutMethod = checkoutMethod is null ? (int?)null : (int)checkoutMethod, NamespaceId = namespaceId.ToString()
            };

            // The using declaration disposes the call when the method returns, including after an
            // early break. This ends the server stream instead of leaving it open.
            using var streamingCall = client.GetBillsStream(request);

            int delivered = 0;
            await foreach (var response in streamingCall.ResponseStream.ReadAllAsync())
            {
                if (response.Meta.IsError)
                    return new VoidResult<string>(response.Meta.Info, 0);

                await callback(CustomerBillLite.FromProto(response.BillLite));

                // The limit is checked after delivery, so at least one bill is always delivered
                // when the stream has one. With maxItems 3, the third callback raises delivered to
                // 3, which meets the limit, and reading stops. With maxItems 0, the first bill is
                // still delivered before the loop breaks.
                delivered++;
                // Bounded fetch: once the caller has taken what it needs, stop reading.
                if (maxItems.HasValue && delivered >= maxItems.Value)
                    break;
            }

            return new VoidResult<string>();
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled)
        {
            // A cancelled read is not treated as a failure.
            return new VoidResult<string>();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError, 0);
        }
    }

    /// <summary>
    /// Converts a DateTime from any kind to a UTC Timestamp. DateTimeKind.Unspecified is assumed to be UTC.
    /// Returns null if the input is null (no filter applied).
    /// </summary>
    private static Timestamp? ToUtcTimestamp(DateTime? value)
    {
        // Null means no filter, so the field stays unset in the request.
        if (value is null)
            return null;

        // UTC values pass through unchanged and Local values are converted. A Local 10:00 at UTC+2
        // becomes 08:00 UTC, while an Unspecified 10:00 is relabelled as 10:00 UTC without
        // shifting.
        var utcValue = value.Value.Kind switch
        {
            DateTimeKind.Utc => value.Value,
            DateTimeKind.Local => value.Value.ToUniversalTime(),
            _ => DateTime.SpecifyKind(value.Value, DateTimeKind.Utc)
        };

        return Timestamp.FromDateTime(utcValue);
    }

    public async Task<Result<ValueResult<CustomerBill>, string>> CreateBillAsync(CustomerBill bill)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var request = new CreateBillMessage
            {
                BillObject = bill.ToProto()
            };

            var response = await client.CreateBillRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<ValueResult<CustomerBill>, string>(response.Meta.Info);
            }

            // When the server reports ManualChargeRequired, no bill is returned. The ValueResult
            // is built from 0 instead, so callers must check which case they received before
            // reading a bill.
            if (response.ManualChargeRequired)
            {
                return new Result<ValueResult<CustomerBill>, string>(new ValueResult<CustomerBill>(0));
            }

            // The returned bill is the server's copy, which may differ from the one sent.
            return new Result<ValueResult<CustomerBill>, string>(new ValueResult<CustomerBill>(CustomerBill.FromProto(response.Bill)));
        }
        catch (Exception)
        {
            return new Result<ValueResult<CustomerBill>, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<CustomerBill, string>> UpdateBillAsync(CustomerBill bill)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var response = await client.UpdateBillRpcAsync(new UpdateBillMessage
            {
                Bill = bill.ToProto()
            });

            if (response.Meta.IsError)
            {
                return new Result<CustomerBill, string>(response.Meta.Info);
            }

            // The caller should use the returned bill rather than its own argument, since the
            // server's response is what gets mapped.
            return new Result<CustomerBill, string>(CustomerBill.FromProto(response.Bill));
        }
        catch (Exception)
        {
            return new Result<CustomerBill, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<List<CustomerBillLite>, string>> GetCustomerBillsAsync(Guid customerId)
    {

        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var response = await client.GetCustomerBillsRpcAsync(new GetCustomerBillsMessage
            {
                CustomerId = customerId.ToString()
            });

            if (response.Meta.IsError)
            {
                return new Result<List<CustomerBillLite>, string>(response.Meta.Info);
            }

            // The customer's bills come back as lite records from the LiteBills field, with no
            // date or status filtering on this side.
            return new Result<List<CustomerBillLite>, string>(response.LiteBills.Select(CustomerBillLite.FromProto).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<List<CustomerBillLite>, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> EmailBillToCustomerAsync(Guid billId, string email, Guid? templateId = null, ClientLanguage? overrideLanguage = null)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var response = await client.EmailBillRpcAsync(new EmailBillMessage
            { BillId = billId.ToString(), Email = email, TemplateId = templateId?.ToString(), OverrideLanguage = overrideLanguage is null ? (int?)null : (int)overrideLanguage });

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info, 0);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError, 0);
        }
    }

    public async Task<VoidResult<string>> SmsBillToCustomerAsync(Guid billId, string phoneNumber)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            // The request message is sent with no fields set. The reply is mapped the same way as
            // the other void operations.
            var response = await client.SmsBillRpcAsync(new SmsBillMessage());

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info, 0);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError, 0);
        }
    }

    public async Task<VoidResult<string>> SetBillStatusAsync(Guid billId, CustomerBillStatus status, string? paymentMethod)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var response = await client.SetBillPaymentStatusRpcAsync(new SetBillPaymentStatusMessage
            { Id = billId.ToString(), Status = (int)status, PaymentMethod = paymentMethod! });

            if (response.Meta.IsError)
            {
                // Unlike the sibling void methods, a rejection here carries the server's debug
                // code, or 0 when it sends none.
                return new VoidResult<string>(response.Meta.Info, response.Meta.DebugCode ?? 0);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError, 0);
        }
    }

    public async Task<VoidResult<string>> SetBillCheckoutMethodAsync(Guid billId, CustomerBillCheckoutMethod method)
    {
        try
        {
            var client = new BillExchange.BillExchangeClient(_handler.Invoker);
            var response = await client.SetBillCheckoutMethodRpcAsync(new SetBillCheckoutMethodMessage
            { BillId = billId.ToString(), CheckoutMethod = (int)method });

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info, 0);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError, 0);
        }
    }
}
