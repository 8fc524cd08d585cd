namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>
/// Returns an external-open action for hosts that cannot launch native OS browsers directly.
/// </summary>
public sealed class DeferOpenExternalUrlLauncher : IUrlLauncher
{
    /// <summary>
    /// Returns an open-external result for the browser bridge to handle.
    /// </summary>
    /// <param name="url">The absolute URL the browser bridge should open externally.</param>
    /// <param name="hostViaTag">The host identity tag used for the launch request.</param>
    /// <param name="cancellationToken">A token used to cancel the launch request before work begins.</param>
    /// <returns>A task that resolves with an open-external action result.</returns>
    public Task<UrlLaunchResult> LaunchAsync(string url, string hostViaTag, CancellationToken cancellationToken = default)
    {
        // Nothing is launched here; the URL goes back unvalidated for the browser bridge to open.
        cancellationToken.ThrowIfCancellationRequested();
        // The host tag is not used by this launcher.
        _ = hostViaTag;
        return Task.FromResult(new UrlLaunchResult(UrlLaunchAction.OpenExternal, url));
    }
}
