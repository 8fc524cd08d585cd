/*
 * Turns exceptions from bridge calls and edge connects into short messages for the operator.
 * FromException maps any gRPC exception, empty message or raw gRPC status text to a generic
 * network error and otherwise passes the message through. FromEdgeConnectException maps specific
 * gRPC status codes to fixed texts and keeps usable details or messages.
 */
namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>Maps connect and bridge exceptions to operator-facing invoke error text.</summary>
internal static class ClientsV2BridgeUserFacingErrors
{
    internal const string NetworkError = "Network error, please try again.";
    internal const string EdgeUnreachable = "Could not reach the chat server. Confirm the local edge is running.";
    internal const string EdgeAuthRejected = "Chat sign-in was rejected.";
    internal const string EdgeAccessDenied = "You do not have access to this chat server.";
    internal const string EdgeConnectFailed = "Could not connect to the chat server.";

    internal static string FromException(Exception ex)
    {
        // Every RpcException gets the same text here, whatever its status code;
        // FromEdgeConnectException is the path that distinguishes codes.
        if (ex is Grpc.Core.RpcException)
        {
            return NetworkError;
        }

        var message = ex.Message?.Trim();
        if (string.IsNullOrEmpty(message))
        {
            return NetworkError;
        }

        // WASM / gRPC-Web can surface a generic handler message. At this client boundary that
        // usually means the local edge (ValnoNorEdge) was unreachable, not an unexpected crash.
        if (message.Contains("Status(StatusCode=", StringComparison.OrdinalIgnoreCase)
            || message.Contains("Exception was thrown by handler", StringComparison.OrdinalIgnoreCase))
        {
            return NetworkError;
        }

        // Non-gRPC messages that pass the filters reach the UI trimmed but otherwise unchanged.
        return message;
    }

    internal static string FromEdgeConnectException(Exception ex)
    {
        if (ex is Grpc.Core.RpcException rpc)
        {
            return rpc.StatusCode switch
            {
                Grpc.Core.StatusCode.Unavailable => EdgeUnreachable,
                Grpc.Core.StatusCode.Unauthenticated => EdgeAuthRejected,
                Grpc.Core.StatusCode.PermissionDenied => EdgeAccessDenied,
                Grpc.Core.StatusCode.Cancelled => EdgeConnectFailed,
                _ => string.IsNullOrWhiteSpace(rpc.Status.Detail) || LooksLikeRawGrpcStatus(rpc.Status.Detail)
                    ? EdgeConnectFailed
                    : rpc.Status.Detail.Trim()
            };
        }

        var message = ex.Message?.Trim();
        if (string.IsNullOrEmpty(message) || LooksLikeRawGrpcStatus(message))
        {
            return EdgeConnectFailed;
        }

        // Example: an exception with message "timeout " becomes "Edge connect failed: timeout".
        return $"Edge connect failed: {message}";
    }

    /// <summary>
    /// Matches the same two substrings that FromException filters inline.
    /// </summary>
    private static bool LooksLikeRawGrpcStatus(string message) =>
        message.Contains("Status(StatusCode=", StringComparison.OrdinalIgnoreCase)
        || message.Contains("Exception was thrown by handler", StringComparison.OrdinalIgnoreCase);
}
