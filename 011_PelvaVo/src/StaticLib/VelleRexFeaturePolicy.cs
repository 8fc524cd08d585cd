namespace PelvaVo.StaticLib;

/// <summary>
/// Mode-aware gate for the <c>vellerex</c> popups.
/// </summary>
public static class VelleRexFeaturePolicy {
    /// <summary>Dev (<see cref="AppEnvMode.Dev"/>), test and prod (<see cref="AppEnvMode.Test"/>, <see cref="AppEnvMode.Prod"/>) builds may show <c>vellerex</c> popups.</summary>
    public static bool IsEnabledFor(AppEnvMode mode) {
        // Any mode outside these three is refused.
        return mode is AppEnvMode.Dev or AppEnvMode.Test or AppEnvMode.Prod;
    }
}
