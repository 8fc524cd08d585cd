using Grpc.Core;

namespace BrivaLor.Services;

public partial class OfficeServiceHandler
{
    /* Tracking wrappers: each takes a lease when the call starts and releases it when the call is disposed, so the channel is not rebuilt under a live stream. */
    internal AsyncServerStreamingCall<TResponse> TrackServerStream<TResponse>(AsyncServerStreamingCall<TResponse> call)
    {
        var lease = new StreamLease(this);
        return new AsyncServerStreamingCall<TResponse>(
            call.ResponseStream, call.ResponseHeadersAsync, call.GetStatus, call.GetTrailers,
            () => lease.Release(call.Dispose));
    }

    internal AsyncClientStreamingCall<TRequest, TResponse> TrackClientStream<TRequest, TResponse>(AsyncClientStreamingCall<TRequest, TResponse> call)
    {
        var lease = new StreamLease(this);
        return new AsyncClientStreamingCall<TRequest, TResponse>(
            call.RequestStream, call.ResponseAsync, call.ResponseHeadersAsync, call.GetStatus, call.GetTrailers,
            () => lease.Release(call.Dispose));
    }

    internal AsyncDuplexStreamingCall<TRequest, TResponse> TrackDuplexStream<TRequest, TResponse>(AsyncDuplexStreamingCall<TRequest, TResponse> call)
    {
        var lease = new StreamLease(this);
        return new AsyncDuplexStreamingCall<TRequest, TResponse>(
            call.RequestStream, call.ResponseStream, call.ResponseHeadersAsync, call.GetStatus, call.GetTrailers,
            () => lease.Release(call.Dispose));
    }
}
