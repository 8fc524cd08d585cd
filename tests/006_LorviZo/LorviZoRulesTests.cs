/*
 * Covers client rules: message pipe delivery, logout on unauthenticated gRPC errors, and the
 * client date service's time-zone handling. The date tests change the TZ variable and the static
 * server URL and ConfigurationProvider, so they sit in a collection with parallelization disabled.
 * They build a real server and date service around an in-memory storage. InZoneAsync sets the
 * zone, runs a check and restores TZ in a finally block.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using LorviZo.Config;
using LorviZo.Models;
using LorviZo.Net;
using LorviZo.Net.MessagePipe;
using LorviZo.Services;
using LorviZo.Services.Interceptors;
using PelvaVo.Models;
using PelvaVo.Services;
using ValnoNor.ClientsV2.ClientLib;

namespace ValnoNor.Tests.LorviZo;

/* Changes the process time zone (TZ) and the static server URL: runs alone, after the parallel tests. */
[CollectionDefinition("LorviZoProcessState", DisableParallelization = true)]
public sealed class LorviZoProcessStateCollection;

public sealed class LorviZoRulesTests
{
    [Fact]
    public async Task MessagePipe_DeliversToRegisteredHandlers_UntilUnregistered()
    {
        // Fresh pipe per test, so no handlers are left over from other tests.
        var pipe = new CtMessagePipe();
        int loggedOut = 0, loggedIn = 0;
        // Only the LoggedOut handle is kept in the handle set. The LoggedIn registration's handle
        // is discarded, so that handler stays registered.
        CtPipeHandles handles = [pipe.Register<LoggedOutMsg>(_ => { loggedOut++; return Task.CompletedTask; })];
        pipe.Register<LoggedInMsg>(_ => { loggedIn++; return Task.CompletedTask; });

        // Order matters: one LoggedOut is delivered, then the handler is unregistered, so the
        // second LoggedOut reaches nobody while LoggedIn still arrives. Both counters end at 1.
        await pipe.SignalAsync(new LoggedOutMsg());
        pipe.Unregister(handles);
        await pipe.SignalAsync(new LoggedOutMsg());
        await pipe.SignalAsync(new LoggedInMsg());

        loggedOut.Should().Be(1);
        loggedIn.Should().Be(1);
    }

    [Fact]
    public void ErrorInterceptor_RaisesUnauthorizedAsLogout_AndRethrows()
    {
        var events = new CtSharedEventsService();
        bool loggedOut = false;
        events.OnLoggedOut += (_, _) => loggedOut = true;
        // A unary method descriptor is needed only to build the interceptor context; its names and
        // string marshallers are otherwise unused.
        var method = new Method<string, string>(MethodType.Unary, "svc", "m",
            Marshallers.StringMarshaller, Marshallers.StringMarshaller);

        // The continuation throws Unauthenticated immediately. The interceptor must both fire
        // OnLoggedOut and let the same exception reach the caller.
        Action call = () => new ErrorHandlingInterceptor().AsyncUnaryCall("req",
            new ClientInterceptorContext<string, string>(method, null, new CallOptions()),
            (_, _) => throw new RpcException(new Status(StatusCode.Unauthenticated, "expired")));

        call.Should().Throw<RpcException>();
        loggedOut.Should().BeTrue();
    }

    /// <summary>
    /// Dictionary-backed storage for SessionDataService. Typed values are stored as JSON, and file
    /// operations throw NotSupportedException.
    /// </summary>
    internal sealed class MemoryStorage : ICtLocalStorageService
    {
        public Dictionary<string, string> Values { get; } = new();
        public void Set(string key, string value) => Values[key] = value;
        public void Set<T>(string key, T value) => Values[key] = System.Text.Json.JsonSerializer.Serialize(value);
        public string? Get(string key) => Values.GetValueOrDefault(key);
        public bool TryGet(string key, out string value) => Values.TryGetValue(key, out value!);
        public bool TryGet<T>(string key, out T value)
        {
            // A missing key yields default(T) and false. A present key is deserialized from its
            // stored JSON.
            value = Values.TryGetValue(key, out var json) ? System.Text.Json.JsonSerializer.Deserialize<T>(json)! : default!;
            return Values.ContainsKey(key);
        }
        public Task<Guid> SaveFile(Stream stream) => throw new NotSupportedException();
        public Task<FileStream> GetFile(Guid id) => throw new NotSupportedException();
    }
}

[Collection("LorviZoProcessState")]
public sealed class ClientDateServiceTests
{
    [Fact]
    public async Task StartOfDay_IsClientZoneMidnightInUtc()
    {
        // Before ConfigureAsync the service has no zone and returns an error. After it, the day
        // starts at local midnight in Paris, which at UTC+1 is 23:00 UTC on the previous day.
        await InZoneAsync("Europe/Paris", async dates =>
        {
            dates.GetStartOfDayAsUtc(2024, 3, 2).IsError.Should().BeTrue();
            await dates.ConfigureAsync();

            dates.GetStartOfDayAsUtc(2024, 3, 2).Value.Should().Be(new DateTime(2024, 3, 1, 23, 0, 0, DateTimeKind.Utc));
        });
    }

    [Fact]
    public async Task CurrentOffset_OutsideDaylightSaving_IsTheZonesOwnOffset()
    {
        // Tokyo keeps no daylight saving, so its offset is +09:00 all year.
        await InZoneAsync("Asia/Tokyo", async dates =>
        {
            await dates.ConfigureAsync();

            dates.GetCurrentOffset().Value.Should().Be(TimeSpan.FromHours(9));
        });
    }

    /// <summary>Runs <paramref name="check"/> on a date service with the machine's zone set to <paramref name="tz"/>.</summary>
    private static async Task InZoneAsync(string tz, Func<ClientDateService, Task> check)
    {
        // The old value is kept so the finally block can restore it, or clear it again if it was
        // unset.
        string? oldTz = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", tz);
        // TimeZoneInfo caches the local zone; clearing the cache makes the new TZ take effect for
        // this run.
        TimeZoneInfo.ClearCachedData();
        try
        {
            // Nothing listens here: the server's zone cannot be read, so the service falls back to
            // the machine's zone.
            ConfigurationProvider.SetServerUrl("http://127.0.0.1:9");
            // A selected namespace is set so the session has one, and storage is in memory.
            var sessionData = new SessionDataService(new LorviZoRulesTests.MemoryStorage())
            {
                SelectedNamespace = new Namespace { MetaOrgId = Guid.NewGuid(), OwnerUserId = Guid.NewGuid(), DisplayName = "ns" }
            };
            // The process-wide provider now answers every service request with this session data,
            // or null for types it does not implement.
            SharedServiceProvider.Provider = new OneService(sessionData);
            var locales = new LocaleService();
            var logger = ClientsV2NoOpCtLogger.Instance;
            var events = new CtSharedEventsService();
            var server = new ServerService(new ServiceHandler(locales, new ServiceHandlerConfiguration()), locales,
                sessionData, events, new ClientCacheService(), logger);
            // The check receives a date service wired to the unreachable server, so its zone can
            // come only from the machine fallback.
            await check(new ClientDateService(server, locales, events, logger));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", oldTz);
            TimeZoneInfo.ClearCachedData();
        }
    }

    /// <summary>
    /// Answers every GetService&lt;T&gt; with the one wrapped object cast to T; the `as` cast gives
    /// null for other types.
    /// </summary>
    private sealed class OneService(object service) : ISharedServiceProvider
    {
        public T GetService<T>() where T : class => (service as T)!;
    }
}
