using Grpc.Core;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;

using BrivaLor.Config;

using PelvaVo.Extensions;
using PelvaVo.Models;

namespace BrivaLor.Services;

public partial class OfficeServiceHandler : IDisposable
{
    private readonly OfficeServiceHandlerConfiguration _configuration;

    /* The last channel built by <see cref="_buildInvoker"/> and the URL / transport mode it was built against. */
    private GrpcChannel? _channel;
    private CallInvoker? _invoker;
    private string? _invokerOfficeUrl;
    private bool? _invokerUseGrpcWeb;

    /* Count of outstanding streaming calls (started but not yet disposed). While this is non-zero we must not rebuild the channel or dispose the invoker, both would kill the stream. */
    private int _activeStreamingCalls;

    /* Tick stamp of the most recent outbound request. Time derivatives read this via <see cref="IdlePast"/>. Initialized to "now" so a freshly-built handler does not look idle. */
    private long _lastRequestTicks = DateTime.UtcNow.Ticks;

    public OfficeServiceHandler(OfficeServiceHandlerConfiguration configuration)
    {
        _configuration = configuration;
    }

    #region Public Interface
    public CallInvoker Invoker
    {
        get
        {
            string officeUrl = OfficeConfigurationProvider.OfficeServerUrl;
            // Either the global provider flag or the per-handler configuration is enough to switch
            // to gRPC-Web. This must match the test in _buildChannel and _buildInvoker, or the
            // cache check and the build would disagree.
            bool useGrpcWeb = OfficeConfigurationProvider.UseGrpcWeb || _configuration.UseGrpcWeb;

            /* Rebuild once the handler has been silent for this long. The skip while a stream is in flight (inside IdlePast) is what protects long-lived streams from this rule. */
            TimeSpan idleResetThreshold = TimeSpan.FromMinutes(5);

            // The cached invoker is reused only when the URL matches (ignoring case), the
            // transport mode matches and the handler is not idle. Any miss falls through to
            // _buildInvoker, which may still keep the existing channel.
            if (_invoker is not null && string.Equals(_invokerOfficeUrl, officeUrl, StringComparison.OrdinalIgnoreCase)
                                     && _invokerUseGrpcWeb == useGrpcWeb
                                     && !IdlePast(idleResetThreshold, inclusive: true))
            {
                return _invoker;
            }

            _invoker = _buildInvoker(officeUrl);
            return _invoker;
        }
    }

    /* Forgets the cached invoker and channel so the next <see cref="Invoker"/> access gets a brand-new connection. */
    public void InvalidateChannel()
    {
        _channel?.Dispose();
        // With the channel and both stamps cleared, the next Invoker access always fails the cache
        // check and builds a new channel.
        _channel = null;
        _invoker = null;
        _invokerOfficeUrl = null;
        _invokerUseGrpcWeb = null;
    }

    /* Records the time of an outbound request. Called by the interceptor so the time derivative reflects real handler activity. */
    private void Touch()
    {
        // An atomic write, because interceptor calls can run on any thread while IdlePast reads
        // the value.
        Interlocked.Exchange(ref _lastRequestTicks, DateTime.UtcNow.Ticks);
    }

    /* True iff the gap since the last touch is at least <paramref name="age"/>, and no streaming calls are in flight. By default the comparison is exclusive (gap must be strictly greater); the invoker's time derivative passes <c>inclusive: true</c>. */
    private bool IdlePast(TimeSpan age, bool inclusive = false)
    {
        // The streaming count is read atomically. While any stream is open the handler never
        // counts as idle, whatever the timestamp says, so neither idle rule can rebuild under a
        // live stream.
        if (Interlocked.CompareExchange(ref _activeStreamingCalls, 0, 0) != 0) return false;
        long last = Interlocked.Read(ref _lastRequestTicks);
        // Worked example: with age 5 min and now 10:05:00, the cutoff is 10:00:00. A last touch at
        // exactly 10:00:00 is idle only when inclusive is true.
        long cutoff = (DateTime.UtcNow - age).Ticks;
        return inclusive ? last <= cutoff : last < cutoff;
    }

    /// <summary>
    /// Builds a brand-new <see cref="GrpcChannel"/> against the currently configured Office URL.
    /// Used both for the initial channel and for idle/stale rebuilds.
    /// </summary>
    private GrpcChannel _buildChannel()
    {
        bool useGrpcWeb = OfficeConfigurationProvider.UseGrpcWeb || _configuration.UseGrpcWeb;

        if (useGrpcWeb)
        {
            HttpClientHandler httpHandler = new HttpClientHandler();

            // gRPC-Web wraps a plain HttpClientHandler in GrpcWebHandler. Both transports use the
            // same size limit for sending and receiving.
            return GrpcChannel.ForAddress(new Uri(OfficeConfigurationProvider.OfficeServerUrl), new GrpcChannelOptions
            {
                MaxSendMessageSize = PelvaVo.Data.ServerConfigData.MaxRequestSizeBytes,
                MaxReceiveMessageSize = PelvaVo.Data.ServerConfigData.MaxRequestSizeBytes,
                HttpHandler = new GrpcWebHandler(GrpcWebMode.GrpcWeb, httpHandler)
            });
        }

        return GrpcChannel.ForAddress(new Uri(OfficeConfigurationProvider.OfficeServerUrl), new GrpcChannelOptions
        {
            MaxSendMessageSize = PelvaVo.Data.ServerConfigData.MaxRequestSizeBytes,
            MaxReceiveMessageSize = PelvaVo.Data.ServerConfigData.MaxRequestSizeBytes
        });
    }

    /// <summary>
    /// Returns a <see cref="CallInvoker"/> for the given Office URL, rebuilding the channel
    /// if the URL changed since the last invocation. Always intercepts the resulting invoker so
    /// the per-call <c>ct-bearer</c> header can be injected on top of the (possibly cached) channel.
    /// </summary>
    private CallInvoker _buildInvoker(string officeUrl)
    {
        bool useGrpcWeb = OfficeConfigurationProvider.UseGrpcWeb || _configuration.UseGrpcWeb;
            
        if (_channel is null
            || !string.Equals(_invokerOfficeUrl, officeUrl, StringComparison.OrdinalIgnoreCase)
            || _invokerUseGrpcWeb != useGrpcWeb)
        {
            /* Dispose the previous channel (HTTP/2 sockets are otherwise held open by the orphaned HttpClientHandler) before swapping in a new one against the new URL. */
            _channel?.Dispose();
            _channel = _buildChannel();
            _invokerOfficeUrl = officeUrl;
            _invokerUseGrpcWeb = useGrpcWeb;
        }
        else if (IdlePast(TimeSpan.FromMinutes(4)))
        {
            /* Long-idle reconnect: idle TCP sessions may have been dropped silently, so the channel is rebuilt before the next request. */
            _channel?.Dispose();
            _channel = _buildChannel();
            // The URL stamp stays as it is, because this branch is only entered when the URL
            // already matches.
            _invokerUseGrpcWeb = useGrpcWeb;
        }

        /* The session is resolved per call, so the bearer header always reflects the current session. */
        return _channel.Intercept(new StreamActivityInterceptor(this))
                       .Intercept(x =>
                        {
                           try
                           {
                               // The accessor runs on every call, not when the invoker is built,
                               // so a sign-in or sign-out takes effect on the next call without a
                               // rebuild.
                               IOfficeSession session = _configuration.SessionAccessor();

                            // With no bearer the call goes out without the ct-bearer header rather
                            // than failing.
                            if (session.Bearer is not null)
                                x.Add("ct-bearer", session.Bearer.ToJson(false));

                            return x;
                           }
                           catch (Exception)
                           {
                               /* Session accessor threw (e.g., no session), just return metadata without adding headers */
                               return x;
                           }
                        });
    }
    #endregion

    /* Decrement-on-dispose handle. Always decrements exactly once even if Release is called repeatedly. */
    private sealed class StreamLease
    {
        private readonly OfficeServiceHandler _owner;
        private int _released;

        public StreamLease(OfficeServiceHandler owner)
        {
            _owner = owner;
            // The count rises as soon as the lease is built, before the caller gets the call
            // object back. The stream is protected from then on.
            Interlocked.Increment(ref owner._activeStreamingCalls);
        }

        /* Releases the lease and invokes the underlying call's Dispose. Callers wrap their dispose action so the count is decremented even on exception. */
        public void Release(Action dispose)
        {
            // Only the first caller swaps 0 to 1 and goes on. Later calls return at once, so the
            // count drops by exactly one per lease.
            if (Interlocked.Exchange(ref _released, 1) != 0) return;
            // The decrement sits in finally, so a throwing dispose still frees the stream slot. If
            // it didn't, rebuilds would be blocked forever.
            try { dispose(); }
            finally { Interlocked.Decrement(ref _owner._activeStreamingCalls); }
        }
    }

    /* Client interceptor that timestamps every call. Used so the handler's time derivative reflects unary calls (login, register, etc.) the same way it reflects streaming calls. Streaming calls are additionally handed to the tracking wrappers. */
    private sealed class StreamActivityInterceptor(OfficeServiceHandler owner) : Interceptor
    {
        public override TResponse BlockingUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            // The timestamp is set before the call is made, so a call that throws still counts as
            // activity.
            owner.Touch();
            return continuation(request, context);
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            owner.Touch();
            return continuation(request, context);
        }

        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation)
        {
            owner.Touch();
            // Streaming calls also pass through the tracking wrappers, which keep the channel
            // alive until they are disposed.
            return owner.TrackServerStream(continuation(request, context));
        }

        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context, AsyncClientStreamingCallContinuation<TRequest, TResponse> continuation)
        {
            owner.Touch();
            return owner.TrackClientStream(continuation(context));
        }

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context, AsyncDuplexStreamingCallContinuation<TRequest, TResponse> continuation)
        {
            owner.Touch();
            return owner.TrackDuplexStream(continuation(context));
        }
    }

    public void Dispose()
    {
        InvalidateChannel();
    }
}

/// <summary>
/// The session accessor is required. It may throw when there is no session, and the header
/// interceptor tolerates that.
/// </summary>
public class OfficeServiceHandlerConfiguration
{
    public required Func<IOfficeSession> SessionAccessor { get; init; }

    public bool UseGrpcWeb { get; init; } = false;
}
