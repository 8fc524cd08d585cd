/*
 * Wraps several server calls over gRPC: subscription details, the pending payment invoice link,
 * zip export job status, analytics stream creation, active-device polling and barcode polling.
 * Each method builds a new generated client on the shared `_handler.Invoker` and sends one
 * message. A response whose Meta flags an error becomes an error result carrying the server's
 * Meta.Info text. All methods except the device poll catch exceptions and return localized text
 * from `_localeService.Repo`. The device poll streams its results and has no handler of its own,
 * so its exceptions reach the caller's enumeration.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using ValnoNor.Proto;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using Grpc.Core;
using Microsoft.Extensions.Caching.Memory;

namespace LorviZo.Services;

public partial class ServerService
{
    /// <summary>
    /// The success value packs the subscription and its pricing data into one tuple, and the error
    /// value is a message string.
    /// </summary>
    public async Task<Result<(OrgSubscription Subscription, decimal SeatCost, int ActiveUsers, decimal? IntervalSeatCost, StripeSeatVariant? IntervalVariant, int? MonthlySeatQuantity, int? IntervalSeatQuantity), string>> GetSubscriptionAsync()
    {
        try
        {
            var client = new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker);
            var response = await client.GetSubscriptionRpcAsync(new GetSubscriptionMessage());

            if (response.Meta.IsError)
            {
                _logger.LogError(null, response.Meta.Info, new Dictionary<string, object?>
                {
                    ["error"] = response.Meta.Info
                }, "clientsv2.rpc.subscription.meta_error");
                return new(response.Meta.Info);
            }

            var subscription = OrgSubscription.FromProto(response.Subscription);
            // A malformed seat cost makes decimal.Parse throw, which the catch below turns into
            // UnknownError.
            var seatCost = decimal.Parse(response.SeatCost, Formats.DecimalFormat);
            var activeUsers = response.ActiveUsers.Value;
            // An empty interval seat cost becomes null rather than zero, so "no interval price"
            // stays distinct from a price of 0.
            decimal? intervalSeatCost = string.IsNullOrEmpty(response.IntervalSeatCost) ? null : decimal.Parse(response.IntervalSeatCost, Formats.DecimalFormat);
            // The interval variant is kept only when the field is present and not Unspecified, and
            // is null otherwise.
            StripeSeatVariant? intervalVariant = response.HasIntervalVariant && response.IntervalVariant != StripeSeatVariant.Unspecified ? response.IntervalVariant : null;
            int? monthlySeatQuantity = response.MonthlySeatQuantity;
            int? intervalSeatQuantity = response.IntervalSeatQuantity;

            return new((subscription, seatCost, activeUsers, intervalSeatCost, intervalVariant, monthlySeatQuantity, intervalSeatQuantity));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null, new Dictionary<string, object?>
            {
                ["exceptionType"] = ex.GetType().FullName,
                ["error"] = ex.Message
            }, "clientsv2.rpc.subscription.client_exception");
            // Every exception, including parse failures above, is logged with its type and message
            // and is reported to the caller as the generic UnknownError text.
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<string, string>> GetPendingSubscriptionPaymentAsync()
    {
        try
        {
            var client = new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker);
            var response = await client.GetPendingSubscriptionPaymentRpcAsync(new GetPendingSubscriptionPaymentMessage());

            if (response.Meta.IsError)
            {
                _logger.LogError(null, response.Meta.Info, new Dictionary<string, object?>
                {
                    ["error"] = response.Meta.Info
                }, "clientsv2.rpc.subscription.pending_payment.meta_error");
                return Result<string, string>.AsError(response.Meta.Info);
            }

            // The invoice URL is passed on exactly as the server sent it.
            return Result<string, string>.AsValue(response.ProviderInvoiceUrl);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null, new Dictionary<string, object?>
            {
                ["exceptionType"] = ex.GetType().FullName,
                ["error"] = ex.Message
            }, "clientsv2.rpc.subscription.pending_payment.client_exception");
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<ZipExportJobStatusSnapshot, string>> GetZipExportJobStatusAsync(
        string jobId,
        CancellationToken ct = default)
    {
        try
        {
            var client = new DataExportExchange.DataExportExchangeClient(_handler.Invoker);
            var response = await client.GetZipExportJobStatusRpcAsync(
                new GetZipExportJobStatusMessage { JobId = jobId },
                cancellationToken: ct);

            // Meta errors are returned here without being logged, unlike the subscription calls.
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            var snapshot = new ZipExportJobStatusSnapshot
            {
                State = response.State,
                GenerationCurrent = response.Generation?.Current ?? 0,
                GenerationTotal = response.Generation?.Total ?? 0,
                ExportFileId = Guid.TryParse(response.ExportFileId, out var fileId) ? fileId : null,
                Error = response.Error,
            };

            return new(snapshot);
        }
        catch (OperationCanceledException)
        {
            // Cancellation through `ct` returns OperationCancelled and skips logging.
            return new(_localeService.Repo.OperationCancelled);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null, null, null);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<AnalyticsStreamHandle, string>> CreateAnalyticsStreamHandle()
    {
        try
        {
            var client = new AnalyticsExchange.AnalyticsExchangeClient(_handler.Invoker);
            // The handle gets the shared invoker, and any failure while building it is reported as
            // NetworkError.
            return new(new AnalyticsStreamHandle(_handler.Invoker));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null, null, null);
            return new(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Yields one result for each device change the server pushes. Callers should expect RPC
    /// failures and cancellation as exceptions thrown while enumerating.
    /// </summary>
    public async IAsyncEnumerable<Result<ClientDeviceLite, string>> PollActiveDeviceChangesAsync(
        bool skipLookup = false,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
        var message = new PollActiveDeviceMessage
        {
            CurrentId = _sessionData.DeviceLite.Id.ToString(),
            DeviceType = DeviceType.Unspecified,
            SkipLookup = skipLookup
        };

        // The deadline runs one hour from the start of enumeration, after which the stream fails
        // with a gRPC deadline error. `using` disposes the call when enumeration ends or is
        // abandoned.
        using var streamingCall = client.PollActiveDeviceStream(message, deadline: DateTime.UtcNow.AddHours(1), cancellationToken: cancellationToken);

        await foreach (var response in streamingCall.ResponseStream.ReadAllAsync(cancellationToken))
        {
            if (response.Meta.IsError)
            {
                yield return new(response.Meta.Info);
                // After the first error is yielded, the loop stops, which ends the stream and
                // disposes the call.
                break;
            }

            var clientDeviceLite = ClientDeviceLite.FromProto(response.DeviceLite);
            yield return new(clientDeviceLite);
        }
    }

    public async Task<Result<string, string>> PollBarcodeFromReaderAsync(CancellationToken cancellationToken)
    {
        try
        {
            var client = new ShopProductsExchange.ShopProductsExchangeClient(_handler.Invoker);

            var response = await client.PollBarcodeFromReaderRpcAsync(new PollBarcodeFromReaderMessage(), cancellationToken: cancellationToken);

            // One request returns either a single barcode or the server's error text.
            return response.Meta.IsError ? Result<string, string>.AsError(response.Meta.Info) : Result<string, string>.AsValue(response.Barcode);
        }
        catch (Exception ex) when (ex is OperationCanceledException or TaskCanceledException)
        {
            // Cancellation returns OperationCancelled without logging, while other exceptions fall
            // through to the general handler below.
            return Result<string, string>.AsError(_localeService.Repo.OperationCancelled);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null, null, null);
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }
}
