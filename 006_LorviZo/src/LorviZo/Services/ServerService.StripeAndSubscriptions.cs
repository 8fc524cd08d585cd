using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.Proto;
using LorviZo.Models.OrgApiKeys;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.Models.Tbo;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Options;

namespace LorviZo.Services;

public partial class ServerService
{
    public async Task<VoidResult<string>> CreateStripeConnectAccountAsync()
    {
        try {
            var req = new CreateStripeAccountMessage() {
                ExpressAccount = false
            };
            
            var response = await new StripeConnectExchange.StripeConnectExchangeClient(_handler.Invoker)
                .CreateAccountRpcAsync(req);
            
            if (response.Meta.IsError) {
                return new VoidResult<string>(response.Meta.Info);
            }
            
            return VoidResult<string>.Success;
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }
    
    /// <summary>
    /// This method and the seat, start/update and credit calls have no try/catch, so transport
    /// failures surface as exceptions rather than as error results.
    /// </summary>
    public async Task<Result<string, string>> BeginStripeConnectOnboardingAsync(string refreshUrl, string returnUrl)
    {
        var req = new BeginStripeOnboardingRequest() {
            ReturnUrl = returnUrl,
            RefreshUrl = refreshUrl
        };
            
        var response = await new StripeConnectExchange.StripeConnectExchangeClient(_handler.Invoker)
            .BeginOnboardingRpcAsync(req);
            
        if (response.Meta.IsError) {
            return Result<string, string>.AsError(response.Meta.Info);
        }
            
        return Result<string, string>.AsValue(response.NextUrl);
    }
    
    public async Task<Result<StripeOnboardStatus, string>> CheckStripeConnectOnboardingStatusAsync()
    {
        try {
            var response = await new StripeConnectExchange.StripeConnectExchangeClient(_handler.Invoker)
                .CheckStripeAccountStatusRpcAsync(new CheckStripeAccountStatusMessage());
            
            if (response.Meta.IsError) {
                return new Result<StripeOnboardStatus, string>(response.Meta.Info);
            }
            
            // The onboarding status is cast straight from the wire value, so the client enum must
            // use the same numbering as the server's.
            return new Result<StripeOnboardStatus, string>((StripeOnboardStatus)response.OnboardStatus.Value);
        }
        
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<StripeOnboardStatus, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> CheckOrgStripeApiKeyExistsAsync()
    {
        try {
            var req = new CheckHasStripeApiKeyMessage();
            
            var response = await new OrgStripeProviderExchange.OrgStripeProviderExchangeClient(_handler.Invoker)
                .CheckHasStripeApiKeyRpcAsync(req);
            
            if (response.Meta.IsError) {
                return new VoidResult<string>(response.Meta.Info);
            }
            
            return VoidResult<string>.Success;
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }
    
    public async Task<VoidResult<string>> SetOrgStripeApiKeyAsync(string apiKey)
    {
        try {
            var response = await new OrgStripeProviderExchange.OrgStripeProviderExchangeClient(_handler.Invoker)
                .SetStripeApiKeyRpcAsync(new() { 
                    StripeApiKey = apiKey
                });
            
            if (response.Meta.IsError) {
                return new VoidResult<string>(response.Meta.Info);
            }
            
            return VoidResult<string>.Success;
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<OrgPaymentTerminal, string>> PairStripeServerDrivenTerminalAsync(
        string friendlyName,
        string pairingCode,
        string locationId)
    {
        try {
            var response = await new OrgStripeProviderExchange.OrgStripeProviderExchangeClient(_handler.Invoker)
                .PairStripeServerDrivenTerminalRpcAsync(new() {
                    FriendlyName = friendlyName,
                    PairingCode = pairingCode,
                    LocationId = locationId
                });
            
            if (response.Meta.IsError) {
                return new Result<OrgPaymentTerminal, string>(response.Meta.Info);
            }
            
            return new Result<OrgPaymentTerminal, string>(OrgPaymentTerminal.FromProto(response.Terminal));
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<OrgPaymentTerminal, string>(_localeService.Repo.UnknownError);
        }
    }
    
    public async Task<Result<string, string>> GetSubscriptionPendingInvoiceUrl()
    {
        try {
            var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
                .GetPendingSubscriptionPaymentRpcAsync(new GetPendingSubscriptionPaymentMessage());
            
            if (response.Meta.IsError) {
                return Result<string, string>.AsError(response.Meta.Info);
            }
            
            return Result<string, string>.AsValue(response.ProviderInvoiceUrl);
        }
        catch (Exception e) {
            _logger.LogError(e);
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }
    
    public async IAsyncEnumerable<ServiceInvoice> GetOrgServiceInvoices(DateTime startDate, DateTime endDate)
    {
        var client = new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker);
        var request = new GetServiceInvoicesMessage {
            MinDate = startDate.ToTimestamp(),
            MaxDate = endDate.ToTimestamp()
        };

        // Disposing the call when enumeration ends or is abandoned cancels the server stream, so a
        // consumer that stops early does not leave the gRPC call open.
        using var call = client.GetServiceInvoicesStream(request);

        // This method has no try/catch, unlike most methods here, so an RpcException or a mapping
        // failure reaches the caller's await foreach instead of becoming an error result.
        while (await call.ResponseStream.MoveNext())
        {
            var invoice = call.ResponseStream.Current;  
            yield return ServiceInvoice.FromProto(invoice.Invoice);
        }
    }

    public async Task<Result<OrgSubscription, string>> RefreshSubscriptionStripeCacheAsync()
    {
        try {
            var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
                .RefreshStripeCacheRpcAsync(new RefreshStripeCacheMessage());
            
            if (response.Meta.IsError) {
                return new Result<OrgSubscription, string>(response.Meta.Info);
            }
            
            return new Result<OrgSubscription, string>(OrgSubscription.FromProto(response.Subscription));
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<OrgSubscription, string>(_localeService.Repo.UnknownError);
        }
    }
    
#if false // repeat of GetSubscriptionAsync in ServerService.SubscriptionAndPolling.cs, which is the one built
    public async Task<Result<(OrgSubscription Subscription, decimal costPerSeat, int PurchasableSeats, decimal? DefaultSeatCost, StripeSeatVariant? SeatVariant, int? CurrentPaidSeatCount, int? CurrentAssignedSeatCount), string>> 
        GetSubscriptionAsync()
    {
        try {
            var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
                .GetSubscriptionDetailedRpcAsync(new GetStripeSubscriptionMessage());
            
            if (response.Meta.IsError) {
                // The failure branch spells out the tuple without element names; that compiles
                // because tuple names do not change the type's identity.
                return new Result<(OrgSubscription, decimal, int, decimal?, StripeSeatVariant?, int?, int?), string>(
                        response.Meta.Info);
            }

            var sub = OrgSubscription.FromProto(response);
            
            // Zero on the wire stands for "no variant", because a proto3 scalar reads 0 when
            // unset; any other number is cast to the enum without a range check.
            StripeSeatVariant? variant = response.SeatVariant switch {
                    0 => null,
                    _ => (StripeSeatVariant)response.SeatVariant
                };
            
            // CostPerSeat and DefaultSeatCost are converted with the same ToDecimal, but only the
            // default cost is exposed as nullable in the tuple.
            return new((sub, response.CostPerSeat.ToDecimal(), response.PurchasableSeats, response.DefaultSeatCost.ToDecimal(),
                    variant, response.CurrentPaidSeatCount, response.CurrentAssignedSeatCount));
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<(OrgSubscription, decimal, int, decimal?, StripeSeatVariant?, int?, int?), string>(_localeService.Repo.UnknownError);
        }
    }
#endif

    public async Task<Result<IReadOnlyList<StripeSeatPriceClientQuote>, string>> GetStripeSeatPricesAsync()
    {
        try {
            var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
                .GetStripeSeatPricesRpcAsync(new GetStripeSeatPricesMessage());

            if (response.Meta.IsError) {
                // Only this call passes the server's DebugCode through; a missing code becomes 0.
                return new Result<IReadOnlyList<StripeSeatPriceClientQuote>, string>(
                        response.Meta.Info,
                        response.Meta.DebugCode ?? 0);
            }

            var quotes = response.Quotes.Select(x => new StripeSeatPriceClientQuote(
                    x.Variant,
                    decimal.Parse(x.UnitAmount, Formats.DecimalFormat),
                    x.Currency,
                    x.Interval,
                    x.IntervalCount)).ToList();

            return new Result<IReadOnlyList<StripeSeatPriceClientQuote>, string>(quotes);
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<IReadOnlyList<StripeSeatPriceClientQuote>, string>(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> StartOrUpdateSubscriptionAsync(
        Guid methodId,
        int? totalSeats,
        string? requestedPlanId = null,
        StripeSeatVariant? stripeSeatVariant = null)
    {
        var start = new SetDefaultMethodMessage
                    {
                        MethodId = methodId.ToString(),
                        TotalSeats = totalSeats,
                        PlanId = requestedPlanId,
                        StripeSeatVariant = stripeSeatVariant ?? StripeSeatVariant.Unspecified
                    };
        
        var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
            .SetDefaultMethodRpcAsync(start);
            
        if (response.Meta.IsError) {
            return new VoidResult<string>(response.Meta.Info);
        }
        
        return VoidResult<string>.Success;
    }

    public async Task<VoidResult<string>> AddSubscriptionSeatsAsync(int seats)
    {
        var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
            .AddSeatsRpcAsync(new AddSeatsMessage() { Seats = seats });
            
        if (response.Meta.IsError) {
            return new VoidResult<string>(response.Meta.Info);
        }
        
        return VoidResult<string>.Success;
    }
    
    public async Task<VoidResult<string>> RemoveSubscriptionSeatsAsync(int seats)
    {
        var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
            .RemoveSeatsRpcAsync(new RemoveSeatsMessage() { Seats = seats });
            
        if (response.Meta.IsError) {
            return new VoidResult<string>(response.Meta.Info);
        }
        
        return VoidResult<string>.Success;
    }
    
    public async Task<Result<ClientCreditData, string>> GetCreditsAsync()
    {
        var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker)
            .GetCreditsRpcAsync(new GetCreditsMessage());
            
        if (response.Meta.IsError) {
            return new Result<ClientCreditData, string>(response.Meta.Info);
        }

        // All four credit kinds are mapped the same way; an Expiry that is null in the message
        // would throw inside ToDateTime, and with no catch here that exception reaches the caller.
        var billCredits = response.BillCredits.Select(x => new ClientCredit(x.Used, x.Total, x.Expiry.ToDateTime()))
                                  .ToList();
        var emailCredits = response.EmailCredits.Select(x => new ClientCredit(x.Used, x.Total, x.Expiry.ToDateTime()))
                                  .ToList();
        var exportCredits = response.ExportCredits.Select(x => new ClientCredit(x.Used, x.Total, x.Expiry.ToDateTime()))
                                  .ToList();
        var billScanCredits = response.BillScanCredits.Select(x => new ClientCredit(x.Used, x.Total, x.Expiry.ToDateTime()))
                                   .ToList();

        return new Result<ClientCreditData, string>(new ClientCreditData(billCredits, emailCredits, exportCredits, billScanCredits));
    }
    
    public async Task<VoidResult<string>> CancelSubscriptionAsync()
    {
        try {
            var response = await new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker).CancelSubscriptionRpcAsync(new CancelSubscriptionMessage());

            if (response.Meta.IsError) {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }
    
    /// <summary>
    /// EnumeratorCancellation lets a token passed through WithCancellation reach this parameter, so
    /// cancelling that token ends both the gRPC call and the MoveNext loop.
    /// </summary>
    public async IAsyncEnumerable<ImmutableArray<SystemStatusAlertTag>> PollSystemStatusStream([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken ct)
    {
        var client = new SystemExchange.SystemExchangeClient(_handler.Invoker);
        using var call = client.PollSystemStatusStream(new PollSystemStatusStreamMessage(), cancellationToken: ct);

        // Each message becomes one snapshot of the current alert tags; an empty message yields an
        // empty array, not a skipped item.
        while (await call.ResponseStream.MoveNext(ct))
            yield return call.ResponseStream.Current.Tags.Select(x => (SystemStatusAlertTag)x).ToImmutableArray();
    }

    public async Task<Result<IReadOnlyList<NamespaceRole>, string>> GetAssignedRolesAsync()
    {
        try {
            var response = await new UserExchange.UserExchangeClient(_handler.Invoker)
                                 .GetAssignedRolesRpcAsync(new GetAssignedRolesMessage() { NamespaceId = _sessionData.SelectedNamespace.Id.ToString() });
            
            if (response.Meta.IsError) {
                return new Result<IReadOnlyList<NamespaceRole>, string>(response.Meta.Info);
            }
            
            return new Result<IReadOnlyList<NamespaceRole>, string>(response.Roles.Select(NamespaceRole.FromProto).ToArray());
        }
        catch (Exception e) {
            _logger.LogError(e);
            // Any exception here, whatever its cause, is reported to the user as a network error
            // rather than an unknown error.
            return new Result<IReadOnlyList<NamespaceRole>, string>(_localeService.Repo.NetworkError);
        }
    }
    
    public async Task<Result<(string RedirectUrl, string State, Guid SessionId, string CompletionSecret), string>>
            GenerateMelvotecLoginUrlAsync(
                string returnUrl,
                bool createAccount,
                bool isIosDevice,
                string clientFamily,
                string? xsMode = null)
    {
        try {
            var client = new MelvotecExchange.MelvotecExchangeClient(_handler.Invoker);
            // Building the request is split into a public static method so its field rules can be
            // used and tested without a live channel.
            var req = BuildMelvotecLoginUrlRequest(returnUrl, createAccount, isIosDevice, clientFamily, xsMode, _handler.SubApp);
            
            var response = await client.RequestLoginAuthorizationUrlRpcAsync(req);

            if (response.Meta.IsError) {
                return new Result<(string RedirectUrl, string State, Guid SessionId, string CompletionSecret), string>(
                        response.Meta.Info);
            }

            // A session id that does not parse counts as a failed request, because the caller
            // needs a real Guid to complete the sign-in later.
            if (!Guid.TryParse(response.SessionId, out var sessionId)) {
                return new(_localeService.Repo.NetworkError);
            }

            // State and CompletionSecret must be kept by the caller and handed back to
            // CompleteMelvotecLoginAsync with the session id.
            return new((response.RedirectUrl, response.State, sessionId, response.CompletionSecret));
        }
        catch (Exception ex) {
            _logger.LogError(ex);
            return new Result<(string RedirectUrl, string State, Guid SessionId, string CompletionSecret), string>(_localeService.Repo
                   .NetworkError);
        }
    }

    public static RequestLoginAuthorizationUrlMessage BuildMelvotecLoginUrlRequest(
            string returnUrl,
            bool createAccount,
            bool isIosDevice,
            string clientFamily,
            string? xsMode = null,
            OAuthClient? subApp = null)
    {
        var req = new RequestLoginAuthorizationUrlMessage {
            ReturnUrl = returnUrl,
            CreateAccount = createAccount,
            IsIosRequest = isIosDevice
        };

        // Blank or whitespace values are left unset so the server sees a missing field rather than
        // an empty string.
        if (!string.IsNullOrWhiteSpace(clientFamily)) {
            req.ClientFamily = clientFamily;
        }

        if (!string.IsNullOrWhiteSpace(xsMode)) {
            req.XsMode = xsMode;
        }

        // SubApp is sent as its integer value and only when present; when absent the field is
        // never assigned.
        if (subApp is not null) {
            req.SubApp = (int)subApp;
        }

        return req;
    }

    public async Task<Result<Bearer, string>> CompleteMelvotecLoginAsync(Guid sessionId, string satCode, string responseState, string completionSecret)
    {
        try {
            var client = new MelvotecExchange.MelvotecExchangeClient(_handler.Invoker);
            // The fully qualified type name avoids a clash with a type of the same name from
            // another imported namespace.
            var loginRequest = new ValnoNor.Proto.CompleteMelvotecAuthorizationRequest {
                SessionId = sessionId.ToString(), 
                AuthCode = satCode, 
                State = responseState
            };

            // A blank secret is left off the request entirely, matching the optional fields set
            // while building the login request.
            if (!string.IsNullOrWhiteSpace(completionSecret)) {
                loginRequest.CompletionSecret = completionSecret;
            }
            
            var response = await client.CompleteMelvotecAuthorizationRpcAsync(loginRequest);
            
            if (response.Meta.IsError) {
                return new Result<Bearer, string>(response.Meta.Info);
            }

            // Success means the server returned a bearer; this method only maps it and does not
            // store it.
            return new Result<Bearer, string>(Bearer.FromProto(response.Bearer));
        }
        catch (Exception e) {
            _logger.LogError(e);
            return new Result<Bearer, string>(_localeService.Repo.NetworkError);
        }
    }
    
    
    /// <summary>
    /// Being static, this single-entry semaphore is shared by every ServerService instance in the
    /// process, not held per instance.
    /// </summary>
    static readonly SemaphoreSlim _defaultBillTemplateGetterLock = new SemaphoreSlim(1, 1);
    
}
