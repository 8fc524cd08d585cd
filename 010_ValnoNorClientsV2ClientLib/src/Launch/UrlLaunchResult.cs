namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>
/// Describes the action to take for a URL launch request.
/// </summary>
/// <param name="Action">The requested launch action.</param>
/// <param name="Url">The absolute URL associated with the launch action.</param>
public sealed record UrlLaunchResult(UrlLaunchAction Action, string Url);
