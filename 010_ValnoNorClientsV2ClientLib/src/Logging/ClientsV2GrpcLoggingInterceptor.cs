using LorviZo.Config;
using PelvaVo.Types;
using Grpc.Core.Interceptors;

namespace ValnoNor.ClientsV2.ClientLib.Logging;

/// <summary>
/// Logs a one-line OK / Error record for every outbound gRPC unary call via the shared
/// <see cref="ICtLogger"/>. The OK record is written only when debug logging is enabled;
/// failures are logged with the method and host (and, for RPC errors, the status code and
/// detail) and then rethrown unchanged.
/// </summary>
public sealed class ClientsV2GrpcLoggingInterceptor(ICtLogger logger) : Interceptor
{
    private readonly ICtLogger _logger = logger;

    /// <inheritdoc />
    public override Grpc.Core.AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
        TRequest request,
        ClientInterceptorContext<TRequest, TResponse> context,
        AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
    {
        // The call starts at once; only its response task is wrapped, so logging never delays
        // sending the request.
        Grpc.Core.AsyncUnaryCall<TResponse> call = continuation(request, context);
        string method = context.Method.FullName;
        // An empty call host falls back to the configured server URL, so log records always carry
        // a host.
        string host = string.IsNullOrWhiteSpace(context.Host) ? ConfigurationProvider.ServerUrl : context.Host;

        // Headers, status, trailers and dispose pass through unchanged; only ResponseAsync gains
        // the logging.
        return new Grpc.Core.AsyncUnaryCall<TResponse>(
            ObserveResponseAsync(call.ResponseAsync, method, host),
            call.ResponseHeadersAsync,
            call.GetStatus,
            call.GetTrailers,
            call.Dispose);
    }

    private async Task<TResponse> ObserveResponseAsync<TResponse>(Task<TResponse> responseTask, string method, string host)
    {
        try
        {
            TResponse response = await responseTask.ConfigureAwait(false);
            // The success record is built only when debug logging is on, so the allocation is
            // skipped on the hot path.
            if (_logger.EnableDebug)
            {
                _logger.LogDebug("gRPC call succeeded.", null, new Dictionary<string, object>
                {
                    ["method"] = method,
                    ["host"] = host
                }, "clientsv2.rpc.ok");
            }
            return response;
        }
        catch (Grpc.Core.RpcException rpcEx)
        {
            _logger.LogError(rpcEx, "gRPC call failed.", new Dictionary<string, object>
            {
                ["method"] = method,
                ["statusCode"] = rpcEx.StatusCode.ToString(),
                ["statusDetail"] = rpcEx.Status.Detail,
                ["host"] = host
            }, "clientsv2.rpc.error");
            // A bare throw keeps the original RpcException and its stack, so callers see the same
            // status as without the interceptor.
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "gRPC call failed.", new Dictionary<string, object>
            {
                ["method"] = method,
                ["host"] = host
            }, "clientsv2.rpc.error");
            throw;
        }
    }
}
