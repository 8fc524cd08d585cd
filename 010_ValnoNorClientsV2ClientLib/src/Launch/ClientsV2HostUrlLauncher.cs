namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>
/// Selects URL launch behavior by host.
/// </summary>
public sealed class ClientsV2HostUrlLauncher : IUrlLauncher
{
    private readonly NativeOsUrlLauncher _nativeOs = new();
    private readonly DeferNavigateUrlLauncher _deferNavigate = new();

    /// <summary>
    /// Opens or defers URL launch according to the current ClientsV2 host identity.
    /// </summary>
    /// <param name="url">The absolute URL to launch or navigate to.</param>
    /// <param name="hostViaTag">The host identity tag used to choose platform launch behavior.</param>
    /// <param name="cancellationToken">A token used to cancel the launch request before work begins.</param>
    /// <returns>A task that resolves when the selected launch path has accepted the URL.</returns>
    public Task<UrlLaunchResult> LaunchAsync(string url, string hostViaTag, CancellationToken cancellationToken = default)
    {
        // Cancellation is checked before any validation, so a cancelled token throws even when the
        // URL is empty.
        cancellationToken.ThrowIfCancellationRequested();

        // Only whitespace is checked here; the full URL checks happen in NativeOsUrlLauncher.
        if (string.IsNullOrWhiteSpace(url))
        {
            throw new ArgumentException("URL is required.", nameof(url));
        }

        // Hosts not matched by the native check get a Navigate result, never OpenExternal.
        return UsesNativeOsBrowser(hostViaTag)
            ? _nativeOs.LaunchAsync(url, hostViaTag, cancellationToken)
            : _deferNavigate.LaunchAsync(url, hostViaTag, cancellationToken);
    }

    /// <summary>
    /// Determines whether the requested host should use the native operating-system browser.
    /// </summary>
    /// <param name="hostViaTag">The host identity tag to inspect.</param>
    /// <returns><see langword="true"/> for Photino or native ClientsV2 hosts; otherwise, <see langword="false"/>.</returns>
    public static bool UsesNativeOsBrowser(string hostViaTag)
        => hostViaTag.Contains("photino", StringComparison.OrdinalIgnoreCase)
            || hostViaTag.Contains("native", StringComparison.OrdinalIgnoreCase);
}
