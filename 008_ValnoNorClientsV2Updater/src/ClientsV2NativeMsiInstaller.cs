/*
 * Downloads the latest Windows MSI for an app mode and starts its installation, and separately
 * probes whether a given version's MSI exists with an HTTP HEAD request. Both URLs come from
 * ClientsV2UpdateUrlManager using the `_xsMode` fixed at construction. The update path deletes any
 * leftover temp MSI, downloads through BlobDownloadService while forwarding progress, writes a
 * PowerShell script to the temp folder, and starts PowerShell on that script without waiting for
 * it. Failures are logged and returned as a VoidResult carrying the exception message, while
 * cancellation is rethrown to the caller.
 */
using System.Diagnostics;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Updater;

/// <summary>
/// Windows path: HEAD-check versioned MSI, download <c>*_latest_{MODE}.msi</c>, then run <c>msiexec</c> via PowerShell.
/// </summary>
public sealed class ClientsV2NativeMsiInstaller : IClientsV2NativeInstaller
{
    private readonly ICtLogger _logger;
    private readonly HttpClient _httpClient;
    private readonly Action<long?, long, double?>? _progress;
    private readonly ClientsV2MelvotecModeId _xsMode;

    public ClientsV2NativeMsiInstaller(
        ICtLogger logger,
        HttpClient? httpClient = null,
        Action<long?, long, double?>? progress = null,
        ClientsV2MelvotecModeId xsMode = default)
    {
        _logger = logger;
        // When no client is passed in, each installer instance creates its own HttpClient.
        _httpClient = httpClient ?? new HttpClient();
        _progress = progress;
        _xsMode = xsMode;
    }

    /// <summary>Returns success if the MSI URL for this version responds to <c>HEAD</c> with success.</summary>
    public async Task<VoidResult<string>> CheckVersionedMsiExistsAsync(string appMode, string version)
    {
        try
        {
            var url = ClientsV2UpdateUrlManager.VersionedMsiUrl(appMode, version, _xsMode);
            using var request = new HttpRequestMessage(HttpMethod.Head, url);
            using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                return VoidResult<string>.Success;
            }

            // For a non-success status, the error text is whatever the response content reads as,
            // not the status code.
            return new VoidResult<string>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "clients_v2 MSI HEAD check failed");
            // Network and URL errors become an error result, so callers do not need their own
            // try/catch around the probe.
            return new VoidResult<string>(ex.Message);
        }
    }

    public async Task<VoidResult<string>> DownloadAndInstallLatestAsync(string appMode, CancellationToken cancellationToken = default)
    {
        try
        {
            _logger.LogDebug("Starting clients_v2 Windows MSI update", null, null, "clientsv2.update.windows.apply");

            var url = ClientsV2UpdateUrlManager.LatestMsiUrl(appMode, _xsMode);
            var filePath = Path.Combine(Path.GetTempPath(), ClientsV2UpdateUrlManager.MsiTempFileName(_xsMode));
            // The temp name is fixed per mode, for example "valnonor_win_x64_msi_v2_pack.msi", so
            // a file left by an earlier run is removed before the download starts.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            using var downloader = new BlobDownloadService(url, filePath);
            if (_progress != null)
            {
                // The download service's (size, total, percent) arguments are passed through
                // unchanged to the callback given at construction.
                downloader.ProgressChanged += (size, total, percent) => _progress(size, total, percent);
            }

            await downloader.DownloadAsync(cancellationToken).ConfigureAwait(false);

            // The path is placed inside a PowerShell single-quoted string, where a quote must be
            // doubled; a path containing a'b becomes a''b.
            var msiPathEsc = filePath.Replace("'", "''", StringComparison.Ordinal);
            // The script defines a block that waits a second, runs msiexec /i on the MSI, and
            // waits again. Start-Process then runs that block in a second PowerShell, so msiexec
            // runs under a process separate from the one started below.
            var updateBlock = @"$updateBlock = {
  Start-Sleep -Seconds 1
  msiexec.exe /i '" + msiPathEsc + @"'
  Start-Sleep -Seconds 1
}
Start-Process -FilePath ""powershell.exe"" -ArgumentList ""-NoLogo"",""-ExecutionPolicy"",""Bypass"",""-Command"",$updateBlock";

            var ps1File = Path.Combine(Path.GetTempPath(),
                $"{ClientsV2UpdateUrlManager.UpdateScriptTempFilePrefix(_xsMode)}{Guid.NewGuid():N}.ps1");
            // The download is already finished at this point, so writing the script is
            // deliberately not cancellable.
            await File.WriteAllTextAsync(ps1File, updateBlock, CancellationToken.None).ConfigureAwait(false);

            var psi = new ProcessStartInfo("powershell.exe")
            {
                CreateNoWindow = true
            };
            psi.ArgumentList.Add("-NoLogo");
            psi.ArgumentList.Add("-ExecutionPolicy");
            psi.ArgumentList.Add("Bypass");
            psi.ArgumentList.Add("-File");
            psi.ArgumentList.Add(ps1File);
            // The started process is not awaited, so Success means only that PowerShell was
            // launched, not that msiexec finished or succeeded.
            Process.Start(psi);

            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException)
        {
            // This rethrow comes before the general catch so that cancellation reaches the caller
            // instead of being turned into an error result.
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "clients_v2 Windows MSI update failed");
            return new VoidResult<string>(ex.Message);
        }
    }
}
