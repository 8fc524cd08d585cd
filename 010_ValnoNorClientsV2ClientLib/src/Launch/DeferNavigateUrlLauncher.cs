namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>
/// Returns a navigation action for the host shell instead of launching a native browser.
/// </summary>
public sealed class DeferNavigateUrlLauncher : IUrlLauncher
{
    /// <summary>
    /// Returns a navigate result for the host shell.
    /// </summary>
    /// <param name="url">The absolute URL the host shell should navigate to.</param>
    /// <param name="hostViaTag">The host identity tag used for the launch request.</param>
    /// <param name="cancellationToken">A token used to cancel the launch request before work begins.</param>
    /// <returns>A task that resolves with a navigate-action result.</returns>
    public Task<UrlLaunchResult> LaunchAsync(string url, string hostViaTag, CancellationToken cancellationToken = default)
    {
        // The URL is passed through unvalidated; the host shell does the actual navigation.
        cancellationToken.ThrowIfCancellationRequested();
        // The host tag is discarded so this launcher keeps the shared interface signature.
        _ = hostViaTag;
        return Task.FromResult(new UrlLaunchResult(UrlLaunchAction.Navigate, url));
    }
}
