using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Storage;
using ValnoNor.ClientsV2.DesktopBridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.ClientLib;
using PelvaVo.StaticLib;

namespace ValnoNor.Tests.Support;

/// <summary>
/// The back-end stand-in started in this process on free loopback ports, and the bridge built the way the
/// program builds it (007 CreatePhotinoBridge), with its local storage in a private temporary folder. The
/// client is pointed at the stand-in through the bridge's own <c>host.api.apply</c>, as the web UI does.
/// Use as <c>IClassFixture&lt;BackendFixture&gt;</c>; <see cref="SignInAsync"/> registers, signs in and
/// onboards one account (profile, organisation, namespace) once.
/// </summary>
public sealed class BackendFixture : IAsyncLifetime
{
    private readonly string _dataDir = Directory.CreateTempSubdirectory("valnonor-tests-").FullName;
    private int _next;

    public StandInServer.StandInServer Server { get; private set; } = null!;
    public ClientsV2BridgeInvoke Bridge { get; private set; } = null!;
    public StandInServer.Backend Backend => Server.Backend;
    public string Email { get; } = $"u{Guid.NewGuid():N}"[..12] + "@example.test";
    public string Username => Email.Split('@')[0];
    public string Password { get; } = "Secret-Pass-1";
    public bool SignedIn { get; private set; }
    /// <summary>The client's JSONL log (bridge failures with their stack traces).</summary>
    public string LogPath => Path.Combine(_dataDir, "client.log.jsonl");

    public async Task InitializeAsync()
    {
        Server = await StandInServer.StandInServer.StartAsync();
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataDir);
        try
        {
            Bridge = ClientsV2DesktopBridgeFactory.Create(
                hostLogger: new ClientsV2NativeCtLogger(LogPath),
                localStorage: ClientsV2NativeLocalStorage.CreateDefault(),
                hostCapabilities: ClientsV2DesktopBridgeFactory.CreateDesktopCapabilities(ClientsV2HostKind.Photino, AppEnvMode.Dev));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
        }
        var applied = await SendAsync("host.api.apply", new { appMode = "DEV", serverUrl = Server.MainGrpcUrl, officeServerUrl = Server.OfficeGrpcUrl });
        if (!applied.Ok)
            throw new InvalidOperationException($"host.api.apply failed: {applied.Error}");
    }

    /// <summary>Sends one bridge request as the window would, serialised and parsed like a web message.</summary>
    public Task<BridgeInvokeResponse> SendAsync(string command, object? payload = null)
    {
        var line = JsonSerializer.Serialize(new { command, correlationId = $"t{Interlocked.Increment(ref _next)}", payload });
        var request = JsonSerializer.Deserialize<BridgeInvokeRequest>(line)!;
        return Bridge.HandleAsync(request, "photino.message");
    }

    /// <summary>The one-time code the stand-in last mailed to this account.</summary>
    public string LastCode() => Backend.Outbox.Last(m => m.To == Email).Code;

    /// <summary>Register, login, 2FA with the mailed code, then onboarding through init.* so org calls work.</summary>
    public async Task SignInAsync()
    {
        if (SignedIn)
            return;
        Expect(await SendAsync("auth.legacy.register", new { username = Username, email = Email, password = Password }));
        var login = Expect(await SendAsync("auth.legacy.login", new { login = Email, password = Password }));
        Expect(await SendAsync("auth.legacy.login2Fa", new { otpId = login.Payload!.Value.GetProperty("otpId").GetString(), code = LastCode() }));
        // Onboarding: each init.* step answers the next route, as the UI follows it.
        var route = Expect(await SendAsync("init.run")).Payload!.Value.GetProperty("routeId").GetString();
        for (var step = 0; route is not ("home" or "subscription"); step++)
        {
            var next = route switch
            {
                "profile" => await SendAsync("init.profile.create", new { firstName = "Ada", lastName = "Test" }),
                "metaOrg" => await SendAsync("init.metaOrg.create"),
                "namespace" => await SendAsync("init.namespace.create", new { name = "Main" }),
                "timezone" => await SendAsync("init.timezone.set", new { timezoneId = "Europe/Oslo" }),
                _ => throw new InvalidOperationException($"onboarding stopped at route '{route}'"),
            };
            route = step < 8 ? Expect(next).Payload!.Value.GetProperty("routeId").GetString() : throw new InvalidOperationException($"onboarding loops at '{route}'");
        }
        Expect(await SendAsync("auth.session.check"));
        SignedIn = true;
    }

    public static BridgeInvokeResponse Expect(BridgeInvokeResponse response) =>
        response.Ok ? response : throw new InvalidOperationException($"bridge call failed: {response.Error} ({response.ErrorCode})");

    public async Task DisposeAsync()
    {
        await Server.DisposeAsync();
    }
}
