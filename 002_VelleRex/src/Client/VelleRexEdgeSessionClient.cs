/*
 * Holds one edge session: the token pair and its expiry, the user and org ids, a lazily built gRPC
 * channel and session client, and a SignalR chat hub connection, all guarded by _gate. Tokens come
 * from ExchangeAsync, RefreshAsync or SetTokens, and authenticated calls read the current access
 * token under the lock. ConnectChatAsync builds a hub with automatic reconnect, and each connect
 * asks ProvideAccessTokenAsync for a bearer, refreshing it near expiry. Hub lifecycle callbacks
 * surface through HubStateChanged and incoming events through ChatEventReceived. DisposeAsync
 * clears all state and releases the hub, the channel and, when configured, the caller's handler.
 */
using System.Threading;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.SignalR.Client;
using VelleRex.Proto.Edge.V1;

namespace VelleRex.Client;

public sealed partial class VelleRexEdgeSessionClient : IAsyncDisposable
{
    /// <summary>
    /// Metadata key that carries the external bearer during ExchangeAsync, in place of an
    /// Authorization header.
    /// </summary>
    public const string ValnoNorBearerMetadataKey = "x-valnonor-bearer";
    public const string ChatHubRelativePath = "/hubs/chat";
    public const string ReceiveChatEventMethod = "ReceiveChatEvent";
    public const string GetPresenceSnapshotMethod = "GetPresenceSnapshotAsync";
    public const string ServerNotRunningMessage = "The chat server is not running.";
    /// <summary>
    /// Appended to the hub URL query in passive mode. PassiveMetadataKey, carrying "1", marks gRPC
    /// calls the same way.
    /// </summary>
    internal const string PassiveQuery = "ns_passive=1";
    internal const string PassiveMetadataKey = "x-vellerex-passive";
    /// <summary>
    /// Access is refreshed once it is within this skew of expiry. With expiry T, refresh starts
    /// from T minus 60 seconds.
    /// </summary>
    internal static readonly TimeSpan AccessTokenRefreshSkew = TimeSpan.FromSeconds(60);
    private readonly Uri _edgeBaseUrl;
    private readonly VelleRexEdgeSessionClientOptions _options;
    /// <summary>
    /// Guards every mutable field below. It is held only for short, synchronous sections and never
    /// across an await.
    /// </summary>
    private readonly object _gate = new();
    /// <summary>
    /// Lets one refresh run at a time. Each refresh then reads the refresh token that the previous
    /// one stored, instead of two refreshes sending the same token.
    /// </summary>
    private readonly SemaphoreSlim _refreshGate = new(1, 1);
    private GrpcChannel? _channel;
    private VelleRexEdgeSession.VelleRexEdgeSessionClient? _grpc;
    private HubConnection? _hub;
    private bool _disposed;
    private VelleRexHubRetryPolicy? _retryPolicy;
    private string? _accessToken;
    /// <summary>
    /// Null means the expiry is unknown; neither the needs-refresh check nor the expired check ever
    /// fires in that case.
    /// </summary>
    private DateTimeOffset? _accessExpiresUtc;
    private string? _refreshToken;
    private Guid? _userId;
    private Guid? _orgId;
    private VelleRexEdgeMedia.VelleRexEdgeMediaClient? _mediaGrpc;
    private VelleRexEdgePermissions.VelleRexEdgePermissionsClient? _permissionsGrpc;

    public VelleRexEdgeSessionClient(Uri edgeBaseUrl, VelleRexEdgeSessionClientOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(edgeBaseUrl);
        // A relative URI is rejected because every hub, upload and gRPC path is resolved against
        // this base.
        if (!edgeBaseUrl.IsAbsoluteUri)
            throw new ArgumentException("Edge base URL must be absolute.", nameof(edgeBaseUrl));

        _edgeBaseUrl = edgeBaseUrl;
        _options = options ?? new VelleRexEdgeSessionClientOptions();
    }

    public event EventHandler<ChatEventDto>? ChatEventReceived;
    public event EventHandler<VelleRexHubState>? HubStateChanged;

    public string? AccessToken
    {
        get
        {
            lock (_gate)
                return _accessToken;
        }
    }

    public string? RefreshToken
    {
        get
        {
            lock (_gate)
                return _refreshToken;
        }
    }

    public Guid? UserId
    {
        get
        {
            lock (_gate)
                return _userId;
        }
    }

    public Guid? OrgId
    {
        get
        {
            lock (_gate)
                return _orgId;
        }
    }

    /// <summary>
    /// Only Connected counts. A hub that is Connecting or Reconnecting reports false.
    /// </summary>
    public bool IsChatConnected
    {
        get
        {
            lock (_gate)
                return _hub?.State == HubConnectionState.Connected;
        }
    }

    /// <summary>Connect with a stored refresh/access pair.</summary>
    public void SetTokens(
        string accessToken,
        string refreshToken,
        Guid? userId = null,
        Guid? orgId = null,
        DateTimeOffset? accessExpiresUtc = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(accessToken);
        ArgumentException.ThrowIfNullOrWhiteSpace(refreshToken);
        ThrowIfDisposed();

        // Tokens are stored trimmed. A null userId or orgId keeps the current value, while the
        // expiry is always overwritten, so passing null turns off refresh before expiry.
        lock (_gate)
        {
            _accessToken = accessToken.Trim();
            _refreshToken = refreshToken.Trim();
            _accessExpiresUtc = accessExpiresUtc;
            if (userId is not null)
                _userId = userId;
            if (orgId is not null)
                _orgId = orgId;
        }
    }

    /// <summary>Exchange a ValnoNor bearer for an edge token pair.</summary>
    public async Task ExchangeAsync(string valnoNorBearer, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(valnoNorBearer);
        ThrowIfDisposed();

        var grpc = EnsureGrpcClient();
        // No Authorization header is sent. The trimmed external bearer travels under its own
        // metadata key.
        var headers = new Metadata { { ValnoNorBearerMetadataKey, valnoNorBearer.Trim() } };
        StampPassive(headers);
        var reply = await grpc.ExchangeAsync(new ExchangeRequest(), headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);

        // Unlike GetSessionAsync, ApplyTokenPair sets the user id to null when the reply's id does
        // not parse.
        ApplyTokenPair(reply);
    }

    /// <summary>
    /// Rotate access + refresh tokens via the edge session service.
    /// </summary>
    public async Task RefreshAsync(CancellationToken cancellationToken = default)
    {
        // If cancelled while waiting for the semaphore, it throws without refreshing and without
        // releasing, since it never acquired the semaphore.
        await _refreshGate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            await RefreshCoreAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _refreshGate.Release();
        }
    }

    public async Task GetSessionAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        var accessToken = RequireAccessToken();
        var grpc = EnsureGrpcClient();
        var headers = new Metadata { { "Authorization", $"Bearer {accessToken}" } };
        StampPassive(headers);
        var reply = await grpc.GetSessionAsync(new GetSessionRequest(), headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);

        // Updates only the ids, never the tokens. An unparsable user id keeps the existing value,
        // and the org id is kept unless the reply holds a valid one.
        lock (_gate)
        {
            if (Guid.TryParse(reply.UserId, out var u))
                _userId = u;
            _orgId = CoalesceOrgId(reply.OrgId, _orgId);
        }
    }

    /// <summary>Connect the chat hub.</summary>
    public async Task ConnectChatAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        RequireAccessToken();

        HubConnection hub;
        HubConnection? previous;
        lock (_gate)
        {
            // A hub that is Connected or Connecting is reused. A Reconnecting or Disconnected hub
            // is replaced by a new one.
            if (_hub is { State: HubConnectionState.Connected or HubConnectionState.Connecting })
                return;

            previous = _hub;
            // Callbacks are detached before disposal so the old hub's Closed event does not raise
            // HubStateChanged for a connection already replaced.
            if (previous is not null)
                DetachHubCallbacks(previous);

            // Runs under _gate because BuildHubConnection also swaps _retryPolicy.
            hub = BuildHubConnection();
            _hub = hub;
        }

        // Dispose the previous hub outside the lock so closed callbacks cannot re-enter.
        if (previous is not null)
        {
            try
            {
                await previous.DisposeAsync().ConfigureAwait(false);
            }
            catch
            {
                // Best-effort cleanup before reconnecting with fresh access.
            }
        }

        // The event handler is registered before StartAsync so no event is missed. If StartAsync
        // throws, the unstarted hub stays in _hub as Disconnected, and the next ConnectChatAsync
        // call replaces it.
        hub.On<ChatEventDto>(ReceiveChatEventMethod, OnReceiveChatEvent);
        await hub.StartAsync(cancellationToken).ConfigureAwait(false);
    }

    public async Task DisconnectChatAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        HubConnection? hub;
        VelleRexHubRetryPolicy? retryPolicy;
        // Fields are cleared under the lock first, so concurrent callers see no hub. The retry
        // policy is then disposed before the stop.
        lock (_gate)
        {
            hub = _hub;
            _hub = null;
            retryPolicy = _retryPolicy;
            _retryPolicy = null;
        }

        retryPolicy?.Dispose();

        if (hub is null)
            return;

        try
        {
            await hub.StopAsync(cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            // Best-effort shutdown; the transport may already be gone.
        }

        // Unlike StopAsync, DisposeAsync is not wrapped, so its exceptions reach the caller.
        await hub.DisposeAsync().ConfigureAwait(false);
    }

    public Task JoinRoomAsync(Guid roomId, CancellationToken cancellationToken = default) =>
        InvokeHubAsync("JoinRoomAsync", roomId, cancellationToken);

    public Task LeaveRoomAsync(Guid roomId, CancellationToken cancellationToken = default) =>
        InvokeHubAsync("LeaveRoomAsync", roomId, cancellationToken);

    public Task PingAsync(CancellationToken cancellationToken = default)
    {
        var hub = RequireConnectedHub();
        return hub.InvokeAsync("PingAsync", cancellationToken);
    }

    public Task SendMessageAsync(Guid channelId, string body, CancellationToken cancellationToken = default) =>
        SendMessageAsync(channelId, body, fileId: null, cancellationToken);

    public Task SendMessageAsync(
        Guid channelId,
        string body,
        Guid? fileId,
        CancellationToken cancellationToken = default)
    {
        // A blank body is rejected before the hub check. A non-null fileId switches the call to
        // the hub method that carries a file.
        ArgumentException.ThrowIfNullOrWhiteSpace(body);

        var hub = RequireConnectedHub();
        if (fileId is not null)
            return hub.InvokeAsync("SendMessageWithFileAsync", channelId, body, fileId, cancellationToken);

        return hub.InvokeAsync("SendMessageAsync", channelId, body, cancellationToken);
    }

    public Task SendReplyAsync(
        Guid channelId,
        string body,
        Guid? fileId,
        Guid replyToMessageId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(body);
        // A reply needs a non-empty target id, and fileId is passed through even when it is null.
        if (replyToMessageId == Guid.Empty)
            throw new ArgumentException("replyToMessageId is required.", nameof(replyToMessageId));

        var hub = RequireConnectedHub();
        return hub.InvokeAsync("SendReplyAsync", channelId, body, fileId, replyToMessageId, cancellationToken);
    }

    public Task DeleteMessageAsync(Guid messageId, CancellationToken cancellationToken = default)
    {
        var hub = RequireConnectedHub();
        return hub.InvokeAsync("DeleteMessageAsync", messageId, cancellationToken);
    }

    /// <summary>
    /// Publish voice/presence state to the edge chat hub.
    /// Pass a null <paramref name="voiceChannelId"/> (e.g. on disconnect) to clear the voice channel.
    /// </summary>
    public Task SetVoiceStateAsync(
        Guid? voiceChannelId,
        bool muted = false,
        bool deafened = false,
        bool videoOn = false,
        bool screenSharing = false,
        CancellationToken cancellationToken = default)
    {
        // Every flag is sent on each call, so the hub always receives the complete voice state.
        var hub = RequireConnectedHub();
        return hub.InvokeAsync(
            "SetVoiceStateAsync",
            voiceChannelId,
            muted,
            deafened,
            videoOn,
            screenSharing,
            cancellationToken);
    }

    /// <summary>
    /// Presence snapshot from the chat hub. A missing <c>Rows</c> array is returned as empty.
    /// </summary>
    public async Task<PresenceSnapshotDto> GetPresenceSnapshotAsync(CancellationToken cancellationToken = default)
    {
        var payload = await RequireConnectedHub().InvokeAsync<PresenceSnapshotDto>(
            GetPresenceSnapshotMethod,
            cancellationToken).ConfigureAwait(false);

        // A null payload throws. A missing Rows array is replaced with an empty one so callers can
        // iterate it without a null check.
        if (payload is null)
            throw new InvalidOperationException($"{GetPresenceSnapshotMethod} returned no payload.");

        if (payload.Rows is null)
            payload.Rows = [];

        return payload;
    }

    public async ValueTask DisposeAsync()
    {
        // The flag is set before the lock, so a second call returns immediately. The tokens and
        // ids are cleared, so their getters return null afterwards.
        if (_disposed)
            return;
        _disposed = true;

        HttpMessageHandler? ownedHandler = null;
        GrpcChannel? channel;
        HubConnection? hub;
        VelleRexHubRetryPolicy? retryPolicy;
        lock (_gate)
        {
            hub = _hub;
            _hub = null;
            retryPolicy = _retryPolicy;
            _retryPolicy = null;
            channel = _channel;
            _channel = null;
            _grpc = null;
            _permissionsGrpc = null;
            _mediaGrpc = null;
            _accessToken = null;
            _refreshToken = null;
            _accessExpiresUtc = null;
            _userId = null;
            _orgId = null;
            // The caller's handler is disposed only when the options ask for it. The
            // NonDisposingHandler wrappers in BuildChannel keep the channel from disposing it on
            // its own.
            if (_options.DisposeHttpMessageHandler)
                ownedHandler = _options.HttpMessageHandler;
        }

        retryPolicy?.Dispose();

        if (hub is not null)
        {
            try
            {
                await hub.DisposeAsync().ConfigureAwait(false);
            }
            catch
            {
                // Best-effort shutdown; the transport may already be gone.
            }
        }

        channel?.Dispose();
        ownedHandler?.Dispose();
    }

    internal Uri ChatHubUrl()
    {
        // In passive mode the hub path is "/hubs/chat?ns_passive=1". In both modes it replaces any
        // path on the base.
        var path = _options.Passive ? ChatHubRelativePath + "?" + PassiveQuery : ChatHubRelativePath;
        return new Uri(_edgeBaseUrl, path);
    }

    /// <summary>
    /// grpc-web mode always uses the edge base in GrpcWebText mode. Native mode uses
    /// NativeGrpcBaseUrl when set. A handler not owned here is wrapped in NonDisposingHandler so
    /// disposing the channel leaves it alive. With no handler supplied, native mode lets
    /// GrpcChannel create its own.
    /// </summary>
    internal GrpcChannel BuildChannel()
    {
        if (_options.UseGrpcWeb)
        {
            var innerHandler = _options.HttpMessageHandler ?? new HttpClientHandler();
            var disposeInner = _options.HttpMessageHandler is null || _options.DisposeHttpMessageHandler;
            var wrappedInner = disposeInner ? innerHandler : new NonDisposingHandler(innerHandler);
            var webHandler = new GrpcWebHandler(GrpcWebMode.GrpcWebText, wrappedInner);
            return GrpcChannel.ForAddress(_edgeBaseUrl, new GrpcChannelOptions { HttpHandler = webHandler });
        }

        var nativeBase = _options.NativeGrpcBaseUrl ?? _edgeBaseUrl;
        if (_options.HttpMessageHandler is not null)
        {
            var nativeInner = _options.DisposeHttpMessageHandler
                ? _options.HttpMessageHandler
                : new NonDisposingHandler(_options.HttpMessageHandler);
            return GrpcChannel.ForAddress(nativeBase, new GrpcChannelOptions { HttpHandler = nativeInner });
        }

        return GrpcChannel.ForAddress(nativeBase);
    }

    /// <summary>
    /// Builds the channel and session client once. The media and permissions clients reuse this
    /// same channel.
    /// </summary>
    private VelleRexEdgeSession.VelleRexEdgeSessionClient EnsureGrpcClient()
    {
        lock (_gate)
        {
            if (_grpc is not null)
                return _grpc;

            _channel = BuildChannel();
            _grpc = new VelleRexEdgeSession.VelleRexEdgeSessionClient(_channel);
            return _grpc;
        }
    }

    /// <summary>
    /// Runs under _gate. Each hub gets its own retry policy, so StopHubRetries affects only the
    /// current hub.
    /// </summary>
    private HubConnection BuildHubConnection()
    {
        _retryPolicy?.Dispose();
        _retryPolicy = new VelleRexHubRetryPolicy();

        // Use accessTokenProvider so reconnect gets the current bearer after exchange/refresh.
        var hub = new HubConnectionBuilder()
            .WithUrl(ChatHubUrl(), options => options.AccessTokenProvider = ProvideAccessTokenAsync)
            .WithAutomaticReconnect(_retryPolicy)
            .Build();

        hub.Reconnecting += OnHubReconnecting;
        hub.Reconnected += OnHubReconnected;
        hub.Closed += OnHubClosed;
        return hub;
    }

    private async Task InvokeHubAsync(string methodName, Guid roomId, CancellationToken cancellationToken)
    {
        var hub = RequireConnectedHub();
        await hub.InvokeAsync(methodName, roomId, cancellationToken).ConfigureAwait(false);
    }

    private HubConnection RequireConnectedHub()
    {
        ThrowIfDisposed();

        lock (_gate)
        {
            // A hub that is Reconnecting is not connected for this check, so hub calls fail fast
            // instead of queueing.
            if (_hub is null || _hub.State != HubConnectionState.Connected)
                throw new InvalidOperationException("Chat hub is not connected. Call ConnectChatAsync first.");

            return _hub;
        }
    }

    private string RequireAccessToken()
    {
        lock (_gate)
        {
            // Only presence is checked; an expired token still passes here.
            if (string.IsNullOrWhiteSpace(_accessToken))
                throw new InvalidOperationException("No access token is set. Call ExchangeAsync or SetTokens first.");

            return _accessToken;
        }
    }

    private void ApplyTokenPair(TokenPairResponse pair)
    {
        lock (_gate)
        {
            // Ignored after disposal, so a refresh already in flight cannot repopulate tokens that
            // DisposeAsync cleared. A missing expiry timestamp becomes null.
            if (_disposed)
                return;

            _accessToken = pair.AccessToken;
            _refreshToken = pair.RefreshToken;
            _accessExpiresUtc = ToAccessExpiresUtc(pair.AccessExpiresUtc);
            _userId = Guid.TryParse(pair.UserId, out var userId) ? userId : null;
            _orgId = CoalesceOrgId(pair.OrgId, _orgId);
        }
    }

    /// <summary>
    /// With expiry T: at T minus 30 seconds it returns true, at T minus 90 seconds it returns
    /// false, and with a null expiry it returns false.
    /// </summary>
    internal static bool AccessTokenNeedsRefresh(DateTimeOffset? accessExpiresUtc, DateTimeOffset utcNow) =>
        accessExpiresUtc is { } exp && utcNow >= exp - AccessTokenRefreshSkew;

    /// <summary>
    /// The token counts as expired from exactly T onward; a null expiry never counts as expired.
    /// </summary>
    internal static bool AccessTokenIsExpired(DateTimeOffset? accessExpiresUtc, DateTimeOffset utcNow) =>
        accessExpiresUtc is { } exp && utcNow >= exp;

    private static DateTimeOffset? ToAccessExpiresUtc(Timestamp? accessExpiresUtc) =>
        accessExpiresUtc?.ToDateTimeOffset();

    /// <summary>
    /// An empty or unparsable wire value keeps the existing org id, so the org id is never cleared
    /// this way.
    /// </summary>
    internal static Guid? CoalesceOrgId(string? wireOrgId, Guid? existingOrgId) =>
        Guid.TryParse(wireOrgId, out var orgId) ? orgId : existingOrgId;

    private void OnReceiveChatEvent(ChatEventDto evt) => ChatEventReceived?.Invoke(this, evt);

    private void DetachHubCallbacks(HubConnection hub)
    {
        hub.Reconnecting -= OnHubReconnecting;
        hub.Reconnected -= OnHubReconnected;
        hub.Closed -= OnHubClosed;
        // Remove drops every handler registered for the event name, not just OnReceiveChatEvent.
        hub.Remove(ReceiveChatEventMethod);
    }

    private Task OnHubReconnecting(Exception? exception) =>
        RaiseHubState("Reconnecting");

    private Task OnHubReconnected(string? connectionId) =>
        RaiseHubState("Reconnected");

    private Task OnHubClosed(Exception? exception) =>
        RaiseHubState("Closed");

    /// <summary>
    /// The callback name is mapped through VelleRexHubStateMap, and the task completes
    /// synchronously once the handlers return.
    /// </summary>
    private Task RaiseHubState(string callbackName)
    {
        HubStateChanged?.Invoke(this, VelleRexHubStateMap.FromCallback(callbackName));
        return Task.CompletedTask;
    }

    /// <summary>
    /// Supplies the bearer for each hub connect, refreshing it first when it is within
    /// <see cref="AccessTokenRefreshSkew"/> of expiry.
    /// </summary>
    private async Task<string?> ProvideAccessTokenAsync()
    {
        if (_disposed)
            return null;

        // A token far from expiry, or one with an unknown expiry, is returned as-is with no
        // refresh.
        if (!CurrentAccessNeedsRefresh(DateTimeOffset.UtcNow))
            return AccessToken;

        Exception? refreshError = null;
        try
        {
            // Goes through the semaphore but passes no cancellation token, because the hub's token
            // provider takes none.
            await RefreshAsync().ConfigureAwait(false);
        }
        catch (Exception ex) when (!_disposed)
        {
            refreshError = ex;
        }

        // A failed refresh is ignored while the old token has not yet expired, and that
        // still-valid token is returned. Once the token has expired, retries stop and the original
        // exception is rethrown with its stack trace intact.
        if (refreshError is not null && CurrentAccessIsExpired(DateTimeOffset.UtcNow))
        {
            StopHubRetries();
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(refreshError).Throw();
        }

        return AccessToken;
    }

    private void StampPassive(Metadata headers)
    {
        if (_options.Passive)
            headers.Add(PassiveMetadataKey, "1");
    }

    private async Task RefreshCoreAsync(CancellationToken cancellationToken)
    {
        ThrowIfDisposed();

        string refresh;
        // The refresh token is read under the lock, and the lock is released before the network
        // call.
        lock (_gate)
            refresh = _refreshToken ?? string.Empty;

        if (string.IsNullOrWhiteSpace(refresh))
            throw new InvalidOperationException("No refresh token is set. Call ExchangeAsync or SetTokens first.");

        var grpc = EnsureGrpcClient();
        var headers = new Metadata();
        StampPassive(headers);
        // The refresh token travels in the request body, and only the passive marker goes in
        // metadata.
        var reply = await grpc.RefreshAsync(
                new RefreshRequest { RefreshToken = refresh },
                headers,
                cancellationToken: cancellationToken)
            .ConfigureAwait(false);

        ApplyTokenPair(reply);
    }

    private bool CurrentAccessNeedsRefresh(DateTimeOffset utcNow)
    {
        lock (_gate)
            return AccessTokenNeedsRefresh(_accessExpiresUtc, utcNow);
    }

    private bool CurrentAccessIsExpired(DateTimeOffset utcNow)
    {
        lock (_gate)
            return AccessTokenIsExpired(_accessExpiresUtc, utcNow);
    }

    private void StopHubRetries()
    {
        VelleRexHubRetryPolicy? retryPolicy;
        lock (_gate)
        {
            // Only the read happens under the lock. Dispose is called outside it, and the field
            // stays set until the next build or disconnect.
            retryPolicy = _retryPolicy;
        }

        retryPolicy?.Dispose();
    }

    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);

    /// <summary>
    /// Its empty Dispose override means disposing the channel or the grpc-web handler never
    /// disposes the inner handler, which this client does not own.
    /// </summary>
    private sealed class NonDisposingHandler : DelegatingHandler
    {
        public NonDisposingHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
