/*
 * Wraps the Office Bookings gRPC calls so each public method returns a Result instead of throwing.
 * Every public method hands a lambda naming one RPC to ExecuteAsync, passing the request and token
 * through unchanged. ExecuteAsync builds a client over the handler's invoker, awaits the call,
 * reads the response's Meta, and turns either a Meta error or any exception into the error side of
 * the Result.
 */
using ValnoNor.Proto;
using PelvaVo.Types;
using Grpc.Core;

namespace BrivaLor.Services;

public class OfficeBookingsService
{
    /// <summary>
    /// Supplies the call invoker that ExecuteAsync builds each new client on; it is held for the
    /// service's lifetime.
    /// </summary>
    private readonly OfficeServiceHandler _handler;
    public OfficeBookingsService(OfficeServiceHandler handler) { _handler = handler; }

    /// <summary>
    /// Like every public method here, it only picks the RPC, so callers read failures from the
    /// Result's error string rather than catching exceptions.
    /// </summary>
    public Task<Result<BookingsConnectionsResponse, string>> ListConnectionsAsync(
        ListBookingsConnectionsMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.ListBookingsConnectionsRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsOAuthBeginResponse, string>> BeginOAuthAsync(
        BeginBookingsOAuthMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.BeginBookingsOAuthRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsCalendarConnectionResponse, string>> CompleteOAuthAsync(
        CompleteBookingsOAuthMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.CompleteBookingsOAuthRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsCalendarConnectionResponse, string>> RevokeConnectionAsync(
        RevokeBookingsConnectionMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.RevokeBookingsConnectionRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsSchedulesResponse, string>> ListSchedulesAsync(
        ListBookingsSchedulesMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.ListBookingsSchedulesRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsScheduleResponse, string>> GetScheduleAsync(
        GetBookingsScheduleMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.GetBookingsScheduleRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsScheduleResponse, string>> CreateScheduleAsync(
        CreateBookingsScheduleMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.CreateBookingsScheduleRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsScheduleResponse, string>> UpdateScheduleAsync(
        UpdateBookingsScheduleMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.UpdateBookingsScheduleRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsOperationResponse, string>> DeleteScheduleAsync(
        DeleteBookingsScheduleMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.DeleteBookingsScheduleRpcAsync(request, cancellationToken: t),
            ct);

    public Task<Result<BookingsBookingsResponse, string>> ListBookingsAsync(
        ListBookingsBookingsMessage request,
        CancellationToken ct = default) =>
        ExecuteAsync(
            (c, t) => c.ListBookingsBookingsRpcAsync(request, cancellationToken: t),
            ct);

    /// <summary>
    /// Shared call path: the lambda chooses the RPC, while this method owns client creation, Meta
    /// inspection and exception mapping, so TResponse must be one of the response types listed in
    /// the switch below.
    /// </summary>
    private async Task<Result<TResponse, string>> ExecuteAsync<TResponse>(
        Func<OfficeBookingsExchange.OfficeBookingsExchangeClient, CancellationToken, AsyncUnaryCall<TResponse>> call,
        CancellationToken cancellationToken)
        where TResponse : class
    {
        try
        {
            var client = new OfficeBookingsExchange.OfficeBookingsExchangeClient(_handler.Invoker);
            var response = await call(client, cancellationToken);
            // The response types are matched one by one to reach their Meta, with no shared base
            // type used here. Any type not listed throws InvalidOperationException, which the
            // general catch returns as its message, so a new RPC also needs a new arm here.
            var meta = response switch
            {
                BookingsConnectionsResponse typed => typed.Meta,
                BookingsOAuthBeginResponse typed => typed.Meta,
                BookingsCalendarConnectionResponse typed => typed.Meta,
                BookingsSchedulesResponse typed => typed.Meta,
                BookingsScheduleResponse typed => typed.Meta,
                BookingsOperationResponse typed => typed.Meta,
                BookingsBookingsResponse typed => typed.Meta,
                _ => throw new InvalidOperationException(
                    $"Unsupported Office Bookings response type {typeof(TResponse).Name}.")
            };
            // A Meta flagged as error becomes the error side even though the call itself
            // completed; a null Info falls back to the fixed text.
            return meta.IsError
                ? new Result<TResponse, string>(meta.Info ?? "Office Bookings request failed")
                : new Result<TResponse, string>(response);
        }
        catch (RpcException e) when (e.StatusCode == StatusCode.Unauthenticated)
        {
            // Unauthenticated status is matched first and, like any other RPC failure, reports the
            // server's status detail as the error.
            return new Result<TResponse, string>(e.Status.Detail);
        }
        catch (RpcException e)
        {
            return new Result<TResponse, string>(e.Status.Detail);
        }
        catch (Exception e)
        {
            // Any other failure, including the unsupported response type above, reports the
            // exception message.
            return new Result<TResponse, string>(e.Message);
        }
    }
}
