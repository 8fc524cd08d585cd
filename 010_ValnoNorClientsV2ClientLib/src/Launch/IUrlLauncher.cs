namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>Opens external URLs or navigates the web host.</summary>
public interface IUrlLauncher
{
    Task<UrlLaunchResult> LaunchAsync(string url, string hostViaTag,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Navigate keeps the web host in place; the other two values hand the address to the outside.
/// </summary>
public enum UrlLaunchAction
{
    Navigate = 0,
    ExternalLaunched = 1,
    /// <summary>
    /// Takes the value 2, following ExternalLaunched.
    /// </summary>
    OpenExternal
}
