/*
 * Wraps several server gRPC calls: setting the default subscription payment method, verifying Play
 * Store purchases, streaming system-maintenance alert tags, and setting the organization's bill ID
 * prefix. Each method builds a new client on the shared handler's invoker for every call.
 * Server-side errors arrive in response.Meta and become error results carrying Meta.Info. Only the
 * Play Store method also catches exceptions, logging them and returning a localized network error.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ValnoNor.Proto;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.Types;
using Grpc.Core;

namespace LorviZo.Services;

public partial class ServerService
{
    public async Task<VoidResult<string>> SetDefaultMethodRpc(Guid methodId, int? totalSeats,
        string? requestedPlanId = null,
        StripeSeatVariant? stripeSeatVariant = null)
    {
        var invoker = _handler.Invoker;
        var client = new SubscriptionExchange.SubscriptionExchangeClient(invoker);

        var setDefaultMethodMessage = new SetDefaultMethodMessage
        {
            MethodId = methodId.ToString(),
            TotalSeats = totalSeats
        };

        // The plan ID is set only when it is non-blank, so an empty or whitespace string leaves
        // the field unset.
        if (!string.IsNullOrWhiteSpace(requestedPlanId))
        {
            setDefaultMethodMessage.PlanId = requestedPlanId;
        }

        // A variant of zero is treated like null and is not sent.
        if (stripeSeatVariant.HasValue && stripeSeatVariant.Value != 0)
        {
            setDefaultMethodMessage.StripeSeatVariant = stripeSeatVariant.Value;
        }

        var response = await client.SetDefaultMethodRpcAsync(setDefaultMethodMessage);

        return response.Meta.IsError
            ? new VoidResult<string>(response.Meta.Info)
            : VoidResult<string>.Success;
    }

    public
        async Task<Result<(Dictionary<string, bool> OrderResults, List<Guid> FulfillmentIds), string>>
        VerifyPlayStorePurchasesRpc(List<PlayStorePurchaseInfoClass> purchaseInfos)
    {
        try
        {
            var invoker = _handler.Invoker;
            var client = new PlayStoreExchange.PlayStoreExchangeClient(invoker);

            var message = new VerifyPlayStoreOrdersMessage();

            message.Purchases.AddRange(purchaseInfos);

            var response = await client.VerifyPlayStoreOrdersRpcAsync(message);

            if (response.Meta.IsError)
            {
                return new(response.Meta.Info);
            }

            // A payment failure is reported as a localized message, even though Meta is not
            // flagged as an error.
            if (response.PaymentFailed)
            {
                return new(_localeService.Repo.PaymentFailed);
            }

            var orderResults = response.OrderResults.ToDictionary();

            // A missing FulfillmentIds yields an empty list. Each ID string must parse as a Guid,
            // otherwise Guid.Parse throws and control lands in the catch below.
            var fulfillmentIds = response.FulfillmentIds?.Ids.Select(Guid.Parse).ToList()
                                 ?? new();

            return new((orderResults, fulfillmentIds));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.NetworkError);
        }
    }

    public async IAsyncEnumerable<ImmutableArray<SystemStatusAlertTag>> GetSystemMaintenanceStatus(
        [EnumeratorCancellation] CancellationToken ct = default)
    {
        var invoker = _handler.Invoker;
        var client = new SystemExchange.SystemExchangeClient(invoker);
        var message = new GetSystemMaintenanceStatusMessage();

        // The stream gets a one-day deadline and honours ct, and the call is disposed when
        // enumeration ends.
        using var call = client.GetSystemMaintenanceStatusStream(message, deadline: DateTime.UtcNow.AddDays(1), cancellationToken: ct);

        await foreach (var shard in call.ResponseStream.ReadAllAsync())
        {
            var alertTags = shard.AlertTags.Select(x => (SystemStatusAlertTag)x);
            // AsImmutableArray wraps the new array without copying it, and nothing else holds a
            // reference to that array.
            yield return ImmutableCollectionsMarshal.AsImmutableArray(alertTags.ToArray());
        }
    }

    public async Task<Result<string, string>> SetOrgBillIdPrefix(string prefix)
    {
        var invoker = _handler.Invoker;
        var client = new MetaOrgExchange.MetaOrgExchangeClient(invoker);
        var message = new SetOrgBillIdPrefixMessage
        {
            BillIdPrefix = prefix
        };

        var response = await client.SetOrgBillIdPrefixRpcAsync(message);

        // On success, returns the server's EffectivePrefix rather than echoing the input.
        return response.Meta.IsError
            ? Result<string, string>.AsError(response.Meta.Info)
            : Result<string, string>.AsValue(response.EffectivePrefix);
    }
}
