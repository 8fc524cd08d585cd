/*
 * exposes one remote office service as async methods that return a Result instead of throwing.
 * each unary wrapper hands ExecuteAsync a lambda that issues one call on a client built fresh over
 * the handler's invoker. ExecuteAsync reads the response's Meta to split success from a
 * server-reported error. it sends RPC exceptions through MapRpcFailure and RpcFailureResult, which
 * decide whether a debug code rides along. WarmUpServerAsync takes its own streaming path and
 * reports progress through a callback. the handler is the only state shared across calls.
 */
using ValnoNor.Proto;
using PelvaVo.Types;
using Grpc.Core;

namespace BrivaLor.Services;

public class OfficeVelleRexService
{
    /// <summary>
    /// only its Invoker is used, read again on every call, so each request gets a new generated
    /// client over whatever invoker the handler holds at that moment.
    /// </summary>
    private readonly OfficeServiceHandler _handler;

    public OfficeVelleRexService(OfficeServiceHandler handler)
    {
        _handler = handler;
    }

    /// <summary>
    /// wrappers with no request parameter send a freshly built, empty message.
    /// </summary>
    public Task<Result<VelleRexLicenseTemplatesResponse, string>> ListLicenseTemplatesAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListVelleRexLicenseTemplatesRpcAsync(new ListVelleRexLicenseTemplatesMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexAccountResponse, string>> EnsureAccountAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.EnsureVelleRexAccountRpcAsync(new EnsureVelleRexAccountMessage(), cancellationToken: token),
            ct);

    /// <summary>
    /// parameterless overload; sends an empty summary message, while the overload below forwards
    /// the caller's message unchanged.
    /// </summary>
    public Task<Result<VelleRexBillingSummaryResponse, string>> GetBillingSummaryAsync(
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.GetVelleRexBillingSummaryRpcAsync(new GetVelleRexBillingSummaryMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexBillingSummaryResponse, string>> GetBillingSummaryAsync(
        GetVelleRexBillingSummaryMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.GetVelleRexBillingSummaryRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// the trailing true is keepDebugCode, so a failure keeps the server's debug code or the
    /// rate-limit code on ResourceExhausted.
    /// </summary>
    public Task<Result<VelleRexBillingSummaryResponse, string>> SetStorageSpendCapAsync(
        SetVelleRexStorageSpendCapMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.SetVelleRexStorageSpendCapRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexBillingActivationResponse, string>> ActivateLicenseAsync(
        ActivateVelleRexLicenseMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ActivateVelleRexLicenseRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexOperationResponse, string>> ScheduleBillingCancellationAsync(
        ScheduleVelleRexBillingCancellationMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ScheduleVelleRexBillingCancellationRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexServersResponse, string>> ListServersAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListVelleRexServersRpcAsync(new ListVelleRexServersMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexServerResponse, string>> GetServerAsync(GetVelleRexServerMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.GetVelleRexServerRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// passes keepDebugCode, so a ResourceExhausted RPC failure comes back with
    /// CreateRateLimitedDebugCode attached.
    /// </summary>
    public Task<Result<VelleRexServerResponse, string>> CreateServerAsync(CreateVelleRexServerMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.CreateVelleRexServerRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexServerResponse, string>> UpdateServerAsync(UpdateVelleRexServerMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.UpdateVelleRexServerRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// no keepDebugCode flag here, so a server-reported error keeps only its info text, and an RPC
    /// failure gets a debug code only when it is Unimplemented.
    /// </summary>
    public Task<Result<VelleRexServerResponse, string>> CreateLocalServerAsync(
        CreateLocalVelleRexServerMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.CreateLocalVelleRexServerRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexDevImagePublishResponse, string>> EnsureVelleRexDevImagePublishRpcAsync(
        EnsureVelleRexDevImagePublishMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.EnsureVelleRexDevImagePublishRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexServerStatusResponse, string>> GetServerStatusAsync(GetVelleRexServerStatusMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.GetVelleRexServerStatusRpcAsync(request, cancellationToken: token),
            ct);
    
    /// <summary>
    /// keepDebugCode is set, so a failed purge carries the server's debug code (0 if the meta has
    /// none).
    /// </summary>
    public Task<Result<VelleRexOperationResponse, string>> PurgeServerAsync(PurgeVelleRexServerMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.PurgeVelleRexServerRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexMembershipsResponse, string>> ListMyMembershipsAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListMyVelleRexMembershipsRpcAsync(new ListMyVelleRexMembershipsMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexServerActivityListResponse, string>> ListMyServerActivityAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListMyVelleRexServerActivityRpcAsync(new ListMyVelleRexServerActivityMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexServersResponse, string>> ListBrowsableServersAsync(CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListBrowsableVelleRexServersRpcAsync(new ListBrowsableVelleRexServersMessage(), cancellationToken: token),
            ct);

    public Task<Result<VelleRexPublicServersResponse, string>> SearchPublicServersAsync(SearchPublicVelleRexServersMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.SearchPublicVelleRexServersRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexInvitePreviewResponse, string>> PreviewInviteAsync(PreviewVelleRexInviteMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.PreviewVelleRexInviteRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// both join paths keep debug codes, so callers can tell a rate-limited join from other
    /// failures.
    /// </summary>
    public Task<Result<VelleRexMembershipResponse, string>> JoinByInviteAsync(JoinVelleRexByInviteMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.JoinVelleRexByInviteRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexMembershipResponse, string>> JoinBrowsableServerAsync(JoinBrowsableVelleRexServerMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.JoinBrowsableVelleRexServerRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexInviteResponse, string>> CreateInviteAsync(CreateVelleRexInviteMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.CreateVelleRexInviteRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexOperationResponse, string>> RevokeInviteAsync(RevokeVelleRexInviteMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.RevokeVelleRexInviteRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexInvitesResponse, string>> ListInvitesAsync(ListVelleRexInvitesMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ListVelleRexInvitesRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// plan change and the finish step below both keep debug codes.
    /// </summary>
    public Task<Result<VelleRexBillingActivationResponse, string>> ChangeServerPlanAsync(
        ChangeVelleRexServerPlanMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.ChangeVelleRexServerPlanRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexBillingActivationResponse, string>> FinishServerPlanChangeAsync(
        FinishVelleRexServerPlanChangeMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.FinishVelleRexServerPlanChangeRpcAsync(request, cancellationToken: token),
            ct,
            true);

    public Task<Result<VelleRexServerResponse, string>> SetBlockVolumeAutoScaleAsync(SetVelleRexBlockVolumeAutoScaleMessage request, CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.SetVelleRexBlockVolumeAutoScaleRpcAsync(request, cancellationToken: token),
            ct);

    public Task<Result<VelleRexServerResponse, string>> IncreaseBlockVolumeAsync(
        IncreaseVelleRexBlockVolumeMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (client, token) => client.IncreaseVelleRexBlockVolumeRpcAsync(request, cancellationToken: token),
            ct);

    /// <summary>
    /// warms up the server over a server-streaming call.
    /// the grpc stream stays open while the host-side work runs; each progress shard is forwarded
    /// to <paramref name="onProgress"/> and <c>IsTerminal</c> ends the loop, so the caller sees live
    /// progress with no polling. the call carries its own two-hour deadline. returns Success (VoidResult)
    /// when the stream finished or the caller cancelled, a failure result with the error detail otherwise.
    /// </summary>
    public async Task<VoidResult<string>> WarmUpServerAsync(
        string serverId,
        Func<WarmUpVelleRexServerProgress, Task> onProgress,
        CancellationToken cancellationToken = default)
    {
        // a null callback throws straight away instead of becoming a failure result, while a blank
        // id fails before any network call.
        ArgumentNullException.ThrowIfNull(onProgress);
        if (string.IsNullOrWhiteSpace(serverId))
        {
            return new VoidResult<string>("Server id is required.");
        }

        try
        {
            // unlike the unary wrappers, this passes a deadline to the call itself, and the id is
            // trimmed before sending.
            OfficeVelleRexExchange.OfficeVelleRexExchangeClient client = new(_handler.Invoker);

            using AsyncServerStreamingCall<WarmUpVelleRexServerProgress> call = client.WarmUpVelleRexServerRpc(
                new WarmUpVelleRexServerRequest
                {
                    ServerId = serverId.Trim()
                },
                deadline: DateTime.UtcNow.AddHours(2),
                cancellationToken: cancellationToken);

            // the caller's token is passed both to the call and to the reader. the loop ends on a
            // terminal shard or when the server closes the stream.
            await foreach (WarmUpVelleRexServerProgress shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                // each callback is awaited before the next shard is read, so a slow callback holds
                // back reading. an exception it throws is caught below and returned as a failure
                // carrying its message.
                await onProgress(shard).ConfigureAwait(false);
                if (shard.IsTerminal)
                {
                    // leaving the loop early ends the using scope, which disposes the call and
                    // cancels whatever is left of the stream.
                    break;
                }
            }

            // also reached when the stream ends without any terminal shard, so success does not
            // prove that a terminal shard arrived.
            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // cancellation by the caller counts as success. an OperationCanceledException while
            // the caller's token is not cancelled falls through to the general catch and becomes a
            // failure.
            return VoidResult<string>.Success;
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled && cancellationToken.IsCancellationRequested)
        {
            // gRPC can report the caller's cancellation as an RpcException with Cancelled status.
            // the deadline expiring gives DeadlineExceeded instead, which the next catch returns
            // as a failure.
            return VoidResult<string>.Success;
        }
        catch (RpcException ex)
        {
            // only the status detail is returned; the status code is not, so callers cannot tell
            // these RPC failures apart by code.
            return new VoidResult<string>(ex.Status.Detail);
        }
        catch (Exception ex)
        {
            return new VoidResult<string>(ex.Message);
        }
    }

    /// <summary>
    /// attached as the debug code when a keepDebugCode call fails with ResourceExhausted.
    /// </summary>
    internal const int CreateRateLimitedDebugCode = 16228;
    /// <summary>
    /// attached for Unimplemented failures whether or not keepDebugCode is set.
    /// </summary>
    internal const int UnimplementedDebugCode = -1;

    /// <summary>
    /// the lambda chooses the RPC and request; this method owns client creation, error mapping and
    /// exception handling, so every wrapper fails the same way.
    /// </summary>
    private async Task<Result<TResponse, string>> ExecuteAsync<TResponse>(
        Func<OfficeVelleRexExchange.OfficeVelleRexExchangeClient, CancellationToken, AsyncUnaryCall<TResponse>> call,
        CancellationToken cancellationToken,
        bool keepDebugCode = false)
        where TResponse : class
    {
        try
        {
            OfficeVelleRexExchange.OfficeVelleRexExchangeClient client = new(_handler.Invoker);
            // cancellation here surfaces as an exception and becomes a failure result; it is not
            // treated as success as in WarmUpServerAsync.
            TResponse response = await call(client, cancellationToken).ConfigureAwait(false);
            // every response type must have an arm here. a type without one throws, and the last
            // catch turns that into a failure result even though the RPC itself succeeded.
            CtResponseMeta meta = response switch
            {
                VelleRexLicenseTemplatesResponse value => value.Meta,
                VelleRexAccountResponse value => value.Meta,
                VelleRexBillingSummaryResponse value => value.Meta,
                VelleRexBillingActivationResponse value => value.Meta,
                VelleRexOperationResponse value => value.Meta,
                VelleRexServersResponse value => value.Meta,
                VelleRexServerResponse value => value.Meta,
                VelleRexServerStatusResponse value => value.Meta,
                VelleRexDevImagePublishResponse value => value.Meta,
                VelleRexMembershipsResponse value => value.Meta,
                VelleRexMembershipResponse value => value.Meta,
                VelleRexInviteResponse value => value.Meta,
                VelleRexInvitesResponse value => value.Meta,
                VelleRexPublicServersResponse value => value.Meta,
                VelleRexInvitePreviewResponse value => value.Meta,
                VelleRexServerActivityListResponse value => value.Meta,
                _ => throw new InvalidOperationException($"Unsupported Office VelleRex response type {typeof(TResponse).Name}.")
            };
            // IsError decides the outcome, not the transport status, so a call that completed
            // normally can still fail.
            if (!meta.IsError)
            {
                return new Result<TResponse, string>(response);
            }

            // a null info is replaced by a generic message, so a failure result always carries
            // text.
            string info = meta.Info ?? "Office VelleRex request failed";
            // DebugCode is nullable; GetValueOrDefault makes an absent code 0, so keepDebugCode
            // callers always get a code, possibly 0.
            return keepDebugCode
                ? new Result<TResponse, string>(info, meta.DebugCode.GetValueOrDefault())
                : new Result<TResponse, string>(info);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
        {
            // Unauthenticated gets its own filter but produces exactly what the general
            // RpcException catch below produces.
            return RpcFailureResult<TResponse>(ex, keepDebugCode);
        }
        catch (RpcException ex)
        {
            return RpcFailureResult<TResponse>(ex, keepDebugCode);
        }
        catch (Exception ex)
        {
            // any other exception, including the type-switch error above, yields only its message
            // and no debug code.
            return new Result<TResponse, string>(ex.Message);
        }
    }

    /// <summary>
    /// worked cases: ResourceExhausted with keepDebugCode true gives (detail,
    /// CreateRateLimitedDebugCode). the same status with false gives (detail, null). Unimplemented
    /// gives (detail, UnimplementedDebugCode) whatever the flag.
    /// </summary>
    internal static (string Info, int? DebugCode) MapRpcFailure(RpcException ex, bool keepDebugCode)
    {
        if (ex.StatusCode == StatusCode.Unimplemented)
        {
            // service predates the RPC: carry a negative sentinel debug code so callers can
            // distinguish "service is too old" from a genuine error; the detail stays clean for display.
            return (ex.Status.Detail, UnimplementedDebugCode);
        }

        // any status other than Unimplemented and ResourceExhausted, such as NotFound, gets a null
        // debug code even when keepDebugCode is true.
        return (ex.Status.Detail, keepDebugCode && ex.StatusCode == StatusCode.ResourceExhausted
            ? CreateRateLimitedDebugCode
            : null);
    }

    private static Result<TResponse, string> RpcFailureResult<TResponse>(RpcException ex, bool keepDebugCode)
        where TResponse : class
    {
        (string info, int? debugCode) = MapRpcFailure(ex, keepDebugCode);
        // a null debug code selects the info-only constructor, so no code is attached at all,
        // which is different from a 0 code.
        return debugCode is { } code
            ? new Result<TResponse, string>(info, code)
            : new Result<TResponse, string>(info);
    }
}
