/*
 * Sends analytics events through one stream handle that the server service creates.
 * InitializeAsync must succeed before any push; until then PushEventAsync returns the locale's
 * network error. Events pushed with requireAuth are refused with the not-logged-in message when
 * the session holds no bearer. PushEventDefer runs the push on the thread pool and discards its
 * result, so the caller never sees a failure.
 */
using LorviZo.Net.MessagePipe;
using Google.Protobuf.WellKnownTypes;
using PelvaVo.Types;
using PelvaVo.Services;
using PelvaVo.ResourceRepositories;
using ValnoNor.Proto;
using PelvaVo.Extensions;

#pragma warning disable CS0618

namespace LorviZo.Services;

public class AnalyticsService : IAsyncDisposable
{
    private readonly ServerService _server;
    private readonly EntityLocales _locales;
    private readonly SessionDataService _sessionData;
    
    
    private AnalyticsStreamHandle? _streamHandle;

    public AnalyticsService(ServerService server, LocaleService locales, SessionDataService sessionData)
    {
        _server = server;
        _locales = locales.Repo;
        _sessionData = sessionData;
    }

    public async Task<VoidResult<string>> InitializeAsync()
    {
        var streamRes = await _server.CreateAnalyticsStreamHandle();
        if (streamRes.IsError) return new VoidResult<string>(streamRes.Error);
        _streamHandle = streamRes.Value;
        return VoidResult<string>.Success;
    }

    public async Task<VoidResult<string>> PushEventAsync(string eventCode, Dictionary<string, object?>? data = null,
        bool requireAuth = false)
    {
        // The auth check runs first, so a logged-out caller gets NotLoggedIn even when the stream
        // is also missing.
        if (_sessionData.Bearer == null && requireAuth)
            return new VoidResult<string>(_locales.NotLoggedIn);

        if (_streamHandle == null)
            return new VoidResult<string>(_locales.NetworkError);
        
        return await _streamHandle.PushEventAsync(eventCode, data);
    }

    public void PushEventDefer(string eventCode, Dictionary<string, object?>? data = null,
        bool requireAuth = false)
    {
        _ = Task.Run(() => PushEventAsync(eventCode, data, requireAuth));
    }
    
    public async ValueTask DisposeAsync()
    {
        // Disposing before InitializeAsync succeeded does nothing.
        if (_streamHandle != null)
            await _streamHandle.DisposeAsync();
    }
}
