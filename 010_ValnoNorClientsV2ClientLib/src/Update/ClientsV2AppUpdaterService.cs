/*
 * Answers the app update bridge calls on the desktop host. Check fetches the release config JSON
 * for the app mode, platform and mode id, and compares its three-part version with the running
 * assembly. On Windows it also confirms that the versioned MSI exists before offering an update.
 * Apply downloads and starts the installer under a linked cancellation source stored in _applyCts
 * under _gate; Cancel signals that source, and a second Apply is refused while one runs. Installer
 * progress is forwarded to the progress callback.
 */
using System.Reflection;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;
using PelvaVo.Data;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Update;

/// <summary>
/// <c>app.update.check/apply/cancel</c> on the desktop host. Only the Windows x64 MSI path has an
/// installer; every other platform answers that updates are not supported here.
/// </summary>
public sealed class ClientsV2AppUpdaterService
{
    private const string UnsupportedMessage = "App updates are not supported on this platform.";

    private readonly ICtLogger _logger;
    /// <summary>
    /// Called with percent, downloaded bytes and total bytes; NewInstaller turns an unknown percent
    /// or size into 0.
    /// </summary>
    private readonly Action<double, long, long> _progress;
    private readonly HttpClient _httpClient;
    private readonly ClientsV2MelvotecModeId _xsMode;
    private readonly ClientsV2UpdatePlatform _platform;
    /// <summary>
    /// Guards _applyCts. A non-null _applyCts means an apply is running and is the source Cancel
    /// signals.
    /// </summary>
    private readonly object _gate = new();
    private CancellationTokenSource? _applyCts;

    public ClientsV2AppUpdaterService(
        ICtLogger logger,
        Action<double, long, long> progress,
        HttpClient? httpClient = null,
        ClientsV2MelvotecModeId xsMode = default,
        ClientsV2UpdatePlatform? platform = null)
    {
        _logger = logger;
        _progress = progress;
        _httpClient = httpClient ?? new HttpClient();
        _xsMode = xsMode;
        _platform = platform ?? ClientsV2UpdatePlatformResolver.ResolveCurrent();
    }

    private static string AppMode => AppModes.GetFromEnum(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// Falls back to this library's assembly when there is no entry assembly, and to 0.0.0 when no
    /// version is set.
    /// </summary>
    private static Version CurrentVersion =>
        (Assembly.GetEntryAssembly() ?? typeof(ClientsV2AppUpdaterService).Assembly).GetName().Version ?? new Version(0, 0, 0);

    /// <summary>
    /// Reads the release config for this platform and mode and compares its version with the
    /// running one. On Windows the versioned MSI must also exist before an update is offered.
    /// </summary>
    public async Task<BridgeInvokeResponse> CheckAsync(string correlationId, CancellationToken cancellationToken)
    {
        var current = CurrentVersion;
        if (_platform != ClientsV2UpdatePlatform.WindowsX64Msi)
        {
            return Ok(correlationId, new
            {
                supported = false,
                updateAvailable = false,
                currentVersion = current.ToString(),
                message = UnsupportedMessage,
            });
        }

        string json;
        try
        {
            // Network failures and timeouts become a plain failure response. If the caller's own
            // token was cancelled, the filter does not match and the exception propagates.
            json = await _httpClient.GetStringAsync(ClientsV2UpdateUrlManager.ConfigJsonUrl(AppMode, _platform, _xsMode), cancellationToken)
                .ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException && !cancellationToken.IsCancellationRequested)
        {
            _logger.LogError(ex, "app update config fetch failed", null, "clientsv2.update.check.failed");
            return Fail(correlationId, "Could not check for updates.");
        }

        var config = ClientsV2UpdateConfig.TryParse(json);
        // A missing config, or a latest version that does not parse as three parts, fails instead
        // of reporting no update.
        if (config is null || !ClientsV2VersionCompare.TryParseThreePart(config.LatestVersion, out var latest))
            return Fail(correlationId, "The update information is not valid.");

        var available = ClientsV2VersionCompare.ShouldUpdate(current, latest);
        if (available)
        {
            // If the MSI check fails, the response says no update is available rather than
            // reporting an error.
            var msi = await NewInstaller().CheckVersionedMsiExistsAsync(AppMode, config.LatestVersion).ConfigureAwait(false);
            available = msi.IsSuccess;
        }

        return Ok(correlationId, new
        {
            supported = true,
            updateAvailable = available,
            currentVersion = current.ToString(),
            latestVersion = config.LatestVersion,
        });
    }

    /// <summary>Downloads and starts the installer; one apply at a time, stopped by Cancel.</summary>
    public async Task<BridgeInvokeResponse> ApplyAsync(string correlationId, CancellationToken cancellationToken)
    {
        if (_platform != ClientsV2UpdatePlatform.WindowsX64Msi)
            return new BridgeInvokeResponse(correlationId, false, null, UnsupportedMessage, ClientsV2BridgeErrorCodes.CapabilityUnsupported);

        // Linked to the caller's token, so either the caller or Cancel can stop the install.
        var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        lock (_gate)
        {
            if (_applyCts is not null)
            {
                // This source was never stored, so it is disposed here before refusing the second
                // apply.
                cts.Dispose();
                return Fail(correlationId, "An update is already in progress.");
            }

            _applyCts = cts;
        }

        try
        {
            IClientsV2NativeInstaller installer = NewInstaller();
            var result = await installer.DownloadAndInstallLatestAsync(AppMode, cts.Token).ConfigureAwait(false);
            return result.IsError ? Fail(correlationId, result.Error) : Ok(correlationId, new { started = true });
        }
        catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
        {
            // Reached only when Cancel stopped the install. A cancellation by the caller is not
            // caught and propagates.
            return Fail(correlationId, "cancelled");
        }
        finally
        {
            // Cleared under the lock before the source is disposed. Cancel, which also takes the
            // lock, then never signals a disposed source, and a new apply can start.
            lock (_gate)
                _applyCts = null;
            cts.Dispose();
        }
    }

    public BridgeInvokeResponse Cancel(string correlationId)
    {
        var cancelled = false;
        lock (_gate)
        {
            if (_applyCts is not null)
            {
                _applyCts.Cancel();
                cancelled = true;
            }
        }

        // cancelled is true only when an apply was running at the moment of the call.
        return Ok(correlationId, new { cancelled });
    }

    /// <summary>
    /// Builds a new installer for each call on the shared HTTP client, reordering its progress
    /// arguments for the callback.
    /// </summary>
    private ClientsV2NativeMsiInstaller NewInstaller() =>
        new(_logger, _httpClient, (size, downloaded, percent) => _progress(percent ?? 0, downloaded, size ?? 0), _xsMode);

    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error);
}
