/*
 * Wraps the gRPC Office Tasks exchange so that callers get a Result holding either the response or
 * an error string, never an exception from the call. Most public methods pass ExecuteAsync a
 * lambda that sends their request. ExecuteAsync builds a fresh client from the handler's Invoker,
 * awaits the unary RPC, reads the response's Meta and turns an error flag or any exception into an
 * error result. GetAttachmentViewUrlAsync does the same work inline and also hands back the debug
 * code. WatchBoardEventsAsync opens a server stream instead and passes each shard to a caller
 * callback until the stream ends or the token is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.Proto;
using PelvaVo.Types;
using Grpc.Core;

namespace BrivaLor.Services;

/// <summary>
/// Holds no per-call state beyond the injected handler, because each call builds its own client.
/// </summary>
public class OfficeTasksService
{
    /// <summary>
    /// Source of the call invoker that every method uses to build a new OfficeTasksExchangeClient.
    /// </summary>
    private readonly OfficeServiceHandler _handler;

    public OfficeTasksService(OfficeServiceHandler handler)
    {
        _handler = handler;
    }

    /// <summary>
    /// Each one-line method follows the same pattern: the lambda gets the client and token from
    /// ExecuteAsync and sends the caller's request unchanged, so the response type chosen here must
    /// have an arm in ExecuteAsync's Meta switch.
    /// </summary>
    public Task<Result<TasksBoardsResponse, string>> ListBoardsAsync(ListTasksBoardsMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.ListTasksBoardsRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksBoardResponse, string>> GetBoardAsync(GetTasksBoardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.GetTasksBoardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksBoardResponse, string>> CreateBoardAsync(CreateTasksBoardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.CreateTasksBoardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksBoardResponse, string>> UpdateBoardAsync(UpdateTasksBoardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.UpdateTasksBoardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksOperationResponse, string>> DeleteBoardAsync(DeleteTasksBoardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.DeleteTasksBoardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksSprintsResponse, string>> ListSprintsAsync(ListTasksSprintsMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.ListTasksSprintsRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksSprintResponse, string>> GetSprintAsync(GetTasksSprintMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.GetTasksSprintRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksSprintResponse, string>> CreateSprintAsync(CreateTasksSprintMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.CreateTasksSprintRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksSprintResponse, string>> UpdateSprintAsync(UpdateTasksSprintMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.UpdateTasksSprintRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksOperationResponse, string>> DeleteSprintAsync(DeleteTasksSprintMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.DeleteTasksSprintRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardsResponse, string>> ListCardsAsync(ListTasksCardsMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.ListTasksCardsRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> GetCardAsync(GetTasksCardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.GetTasksCardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> CreateCardAsync(CreateTasksCardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.CreateTasksCardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> UpdateCardAsync(UpdateTasksCardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.UpdateTasksCardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> MoveCardAsync(MoveTasksCardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.MoveTasksCardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> SetCardSprintAsync(SetTasksCardSprintMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.SetTasksCardSprintRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksOperationResponse, string>> DeleteCardAsync(DeleteTasksCardMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.DeleteTasksCardRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> BindCustomerAsync(BindTasksCustomerMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.BindTasksCustomerRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> UnbindCustomerAsync(UnbindTasksCustomerMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.UnbindTasksCustomerRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> AddCommentAsync(AddTasksCommentMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.AddTasksCommentRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> UploadAttachmentAsync(UploadTasksAttachmentMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.UploadTasksAttachmentRpcAsync(request, cancellationToken: t), ct);

    /// <summary>
    /// Returns its own response type, TasksPromoteAttachmentResponse, which has its own arm in
    /// ExecuteAsync's switch.
    /// </summary>
    public Task<Result<TasksPromoteAttachmentResponse, string>> PromoteAttachmentAsync(PromoteTasksAttachmentMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.PromoteTasksAttachmentRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksCardResponse, string>> DeleteAttachmentAsync(DeleteTasksAttachmentMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.DeleteTasksAttachmentRpcAsync(request, cancellationToken: t), ct);

    /// <summary>Asks the backend for a view URL of a card attachment.</summary>
    public async Task<Result<TasksAttachmentViewUrlResponse, string>> GetAttachmentViewUrlAsync(string namespaceId, string cardId, string fileId, CancellationToken ct = default)
    {
        // Repeats ExecuteAsync's error handling inline, so that the Meta debug code can go into
        // the error result.
        try
        {
            // Built from the shared invoker on every call rather than cached, as in ExecuteAsync.
            var client = new OfficeTasksExchange.OfficeTasksExchangeClient(_handler.Invoker);
            var response = await client.GetTasksAttachmentViewUrlRpcAsync(new GetTasksAttachmentViewUrlMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId,
                FileId = fileId
            }, cancellationToken: ct).ConfigureAwait(false);

            // A missing Info falls back to the fixed text, and a missing DebugCode becomes 0
            // through GetValueOrDefault. For example, IsError true with Info null and no code
            // gives ("Office Tasks request failed", 0).
            return response.Meta.IsError
                ? new Result<TasksAttachmentViewUrlResponse, string>(response.Meta.Info ?? "Office Tasks request failed", response.Meta.DebugCode.GetValueOrDefault())
                : new Result<TasksAttachmentViewUrlResponse, string>(response);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
        {
            // An authentication failure returns the server's status detail as the error text, the
            // same value the general RpcException branch returns.
            return new Result<TasksAttachmentViewUrlResponse, string>(ex.Status.Detail);
        }
        catch (RpcException ex)
        {
            return new Result<TasksAttachmentViewUrlResponse, string>(ex.Status.Detail);
        }
        catch (Exception ex)
        {
            // Any other failure, including one thrown while building the client, returns the
            // exception message.
            return new Result<TasksAttachmentViewUrlResponse, string>(ex.Message);
        }
    }

    public Task<Result<TasksUserPrefsResponse, string>> GetUserPrefsAsync(GetTasksUserPrefsMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.GetTasksUserPrefsRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksUserPrefsResponse, string>> SetUserPrefsAsync(SetTasksUserPrefsMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.SetTasksUserPrefsRpcAsync(request, cancellationToken: t), ct);

    /// <summary>
    /// Builds the empty request itself, so callers pass only a token.
    /// </summary>
    public Task<Result<TasksBillingSummaryResponse, string>> GetTasksBillingSummaryAsync(CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.GetTasksBillingSummaryRpcAsync(new GetTasksBillingSummaryMessage(), cancellationToken: t), ct);

    /// <summary>
    /// Sends the caller's activation message unchanged; the error and exception handling is
    /// ExecuteAsync's.
    /// </summary>
    public Task<Result<TasksBillingActivationResponse, string>> ActivateTasksBillingAsync(ActivateTasksBillingMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.ActivateTasksBillingRpcAsync(request, cancellationToken: t), ct);

    public Task<Result<TasksOperationResponse, string>> ScheduleTasksBillingCancellationAsync(ScheduleTasksBillingCancellationMessage request, CancellationToken ct = default)
        => ExecuteAsync((c, t) => c.ScheduleTasksBillingCancellationRpcAsync(request, cancellationToken: t), ct);

    /// <summary>
    /// Opens a subscription for live updates on a tasks board and hands each received shard to
    /// <paramref name="onShard"/>. Returns once the server ends the stream or
    /// <paramref name="cancellationToken"/> is cancelled; callers that want to keep receiving
    /// updates across a dropped connection should loop, reconnecting.
    /// </summary>
    public async Task<VoidResult<string>> WatchBoardEventsAsync(string boardId, string namespaceId,
        Func<WatchBoardEventsShard, Task> onShard, CancellationToken cancellationToken = default)
    {
        // A null callback throws ArgumentNullException instead of returning an error result, and
        // it does so before the id checks.
        ArgumentNullException.ThrowIfNull(onShard);

        // A blank or whitespace-only id returns an error result before any stream is opened;
        // boardId is checked first.
        if (string.IsNullOrWhiteSpace(boardId))
            return new VoidResult<string>("boardId is required.");
        if (string.IsNullOrWhiteSpace(namespaceId))
            return new VoidResult<string>("namespaceId is required.");

        try
        {
            // Each watch gets its own client; the using on the call below disposes the stream when
            // the method returns by any path.
            var client = new OfficeTasksExchange.OfficeTasksExchangeClient(_handler.Invoker);
            // A 7-day safety-net read deadline rather than the client's default.
            using var call = client.WatchBoardEventsRpc(new WatchBoardEventsMessage
            {
                NamespaceId = namespaceId,
                BoardId = boardId
            }, deadline: DateTime.UtcNow.AddDays(7), cancellationToken: cancellationToken);

            // Shards are handled one at a time: the next one is not read until the task from
            // onShard completes, so a slow callback holds up reading. An exception from onShard is
            // caught below and ends the watch with an error result.
            await foreach (var shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
                await onShard(shard).ConfigureAwait(false);

            // The server ending the stream normally counts as success.
            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // Cancelling through the caller's token is reported as success, not as an error. An
            // OperationCanceledException while the token is not cancelled falls through to the
            // general handler and becomes an error.
            return VoidResult<string>.Success;
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled && cancellationToken.IsCancellationRequested)
        {
            // gRPC can report the caller's cancellation as an RpcException with status Cancelled,
            // which is also success. A Cancelled status while the token is not cancelled becomes
            // an error in the next branch.
            return VoidResult<string>.Success;
        }
        catch (RpcException ex)
        {
            // Any other RPC failure returns the status detail as the error, including the deadline
            // expiring after seven days; callers that loop would reconnect after this.
            return new VoidResult<string>(ex.Status.Detail);
        }
        catch (Exception ex)
        {
            // Non-RPC failures, including exceptions from the callback, return the exception
            // message.
            return new VoidResult<string>(ex.Message);
        }
    }

    /// <summary>
    /// Shared path for the unary calls: the caller's lambda chooses the RPC, and this method
    /// supplies the client and token and converts the outcome into a Result.
    /// </summary>
    private async Task<Result<TResponse, string>> ExecuteAsync<TResponse>(
        Func<OfficeTasksExchange.OfficeTasksExchangeClient, CancellationToken, AsyncUnaryCall<TResponse>> call,
        CancellationToken cancellationToken)
        where TResponse : class
    {
        try
        {
            // A new client over the shared invoker for each request.
            var client = new OfficeTasksExchange.OfficeTasksExchangeClient(_handler.Invoker);
            // After the await, the response is mapped to its Meta. A TResponse with no switch arm
            // throws InvalidOperationException inside this try, and the general catch returns its
            // text, for example "Unsupported Office Tasks response type X.", as an error result.
            var response = await call(client, cancellationToken);

            // Each Tasks response message has its own Meta field, so unwrap it per concrete
            // type before the error check rather than through a shared interface.
            var meta = response switch
            {
                TasksBoardsResponse m => m.Meta,
                TasksBoardResponse m => m.Meta,
                TasksSprintsResponse m => m.Meta,
                TasksSprintResponse m => m.Meta,
                TasksCardsResponse m => m.Meta,
                TasksCardResponse m => m.Meta,
                TasksOperationResponse m => m.Meta,
                TasksPromoteAttachmentResponse m => m.Meta,
                TasksUserPrefsResponse m => m.Meta,
                TasksBillingSummaryResponse m => m.Meta,
                TasksBillingActivationResponse m => m.Meta,
                _ => throw new InvalidOperationException($"Unsupported Office Tasks response type {typeof(TResponse).Name}.")
            };

            // Unlike GetAttachmentViewUrlAsync, only the Info text goes into the error, with no
            // debug code. A null Info becomes "Office Tasks request failed".
            return meta.IsError
                ? new Result<TResponse, string>(meta.Info ?? "Office Tasks request failed")
                : new Result<TResponse, string>(response);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
        {
            // Surface the server reason as the message.
            return new Result<TResponse, string>(ex.Status.Detail);
        }
        catch (RpcException ex)
        {
            // Other RPC failures return the status detail, the same text as the unauthenticated
            // branch above.
            return new Result<TResponse, string>(ex.Status.Detail);
        }
        catch (Exception ex)
        {
            // Any other exception, including the unsupported-type one from the switch, returns its
            // message rather than throwing.
            return new Result<TResponse, string>(ex.Message);
        }
    }
}
