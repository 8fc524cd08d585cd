/*
 * Decides whether a host may run a bridge command. IsSupported first requires the command, or the
 * "*" wildcard, in the host's SupportedCommands. If the command is in the Restricted table, it
 * then checks the host's capabilities against that entry's CommandCapability; commands absent from
 * the table pass on the first check alone. For example, a mobile host advertising "*" that asks
 * for "app.update.check" passes the wildcard test but fails DesktopOnly, so the result is false.
 */
namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Required host capabilities for host-dependent bridge commands. Commands omitted here use the
/// universal baseline only (versioning, session snapshot, and required <c>init.route</c>).
/// </summary>
public static class ClientsV2CommandCapabilityRegistry
{
    /// <summary>
    /// A null OsFamilies or HostKinds set means no limit on that axis; the three presets below set
    /// only Platforms, so they filter on UiPlatform alone.
    /// </summary>
    private sealed record CommandCapability(
        IReadOnlySet<ClientsV2UiPlatform> Platforms,
        IReadOnlySet<ClientsV2OsFamily>? OsFamilies = null,
        IReadOnlySet<ClientsV2HostKind>? HostKinds = null)
    {
        public static CommandCapability DesktopOnly { get; } = new(
            Platforms: new HashSet<ClientsV2UiPlatform> { ClientsV2UiPlatform.Desktop });

        /// <summary>
        /// Desktop or Mobile; a Web host fails every command mapped to this preset.
        /// </summary>
        public static CommandCapability NativeHostOnly { get; } = new(
            Platforms: new HashSet<ClientsV2UiPlatform>
            {
                ClientsV2UiPlatform.Desktop,
                ClientsV2UiPlatform.Mobile,
            });

        public static CommandCapability MobileOnly { get; } = new(
            Platforms: new HashSet<ClientsV2UiPlatform> { ClientsV2UiPlatform.Mobile });

        /// <summary>
        /// Every configured set must contain the host's value; e.g. Mobile checked against
        /// DesktopOnly gives false at the first check.
        /// </summary>
        public bool Supports(HostCapabilitiesDto capabilities)
            => Platforms.Contains(capabilities.UiPlatform)
               && (OsFamilies is null || OsFamilies.Contains(capabilities.OsFamily))
               && (HostKinds is null || HostKinds.Contains(capabilities.HostKind));
    }

    /// <summary>
    /// Keys are matched ordinally, so lookup is case-sensitive; a command name not found here is
    /// treated as unrestricted, never as forbidden.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, CommandCapability> Restricted =
        new Dictionary<string, CommandCapability>(StringComparer.Ordinal)
        {
            ["bills.checkout.terminal.start"] = CommandCapability.DesktopOnly,
            ["settings.hardwareAcceleration.get"] = CommandCapability.DesktopOnly,
            ["settings.hardwareAcceleration.set"] = CommandCapability.DesktopOnly,
            ["settings.debugLogs.export"] = CommandCapability.DesktopOnly,
            ["settings.debugLogs.read"] = CommandCapability.NativeHostOnly,
            ["app.update.check"] = CommandCapability.DesktopOnly,
            ["app.update.apply"] = CommandCapability.DesktopOnly,
            ["app.update.cancel"] = CommandCapability.DesktopOnly,
            ["tools.clientMeter.open"] = CommandCapability.DesktopOnly,
            ["settings.subscription.save"] = CommandCapability.DesktopOnly,
            ["settings.subscription.paymentLink.open"] = CommandCapability.DesktopOnly,
            ["settings.subscription.manageStore"] = CommandCapability.MobileOnly,
            ["settings.paymentMethods.addStripe.begin"] = CommandCapability.DesktopOnly,
            ["settings.paymentMethods.addStripe.complete"] = CommandCapability.DesktopOnly,
            ["office.drive.billing.activate"] = CommandCapability.DesktopOnly,
            ["office.tasks.billing.activate"] = CommandCapability.DesktopOnly,
            ["office.vellerex.billing.activate"] = CommandCapability.DesktopOnly,
            ["native.files.import.pick"] = CommandCapability.NativeHostOnly,
            ["native.files.import.release"] = CommandCapability.NativeHostOnly,
            ["media.capture.capabilities"] = CommandCapability.NativeHostOnly,
            ["media.capture.list"] = CommandCapability.NativeHostOnly,
            ["media.capture.openPreview"] = CommandCapability.NativeHostOnly,
            ["media.capture.readPreview"] = CommandCapability.NativeHostOnly,
            ["media.capture.close"] = CommandCapability.NativeHostOnly,
            ["media.capture.encoders"] = CommandCapability.NativeHostOnly,
            ["media.capture.probeMic"] = CommandCapability.NativeHostOnly,
            ["media.native.prepare"] = CommandCapability.NativeHostOnly,
        };

    /// <summary>
    /// Both conditions must hold: a Web host listing "native.files.import.pick" is still refused,
    /// and a Desktop host that omits a command from SupportedCommands is refused even when the
    /// table would allow it.
    /// </summary>
    public static bool IsSupported(string command, HostCapabilitiesDto capabilities)
        => (capabilities.SupportedCommands.Contains("*", StringComparer.Ordinal)
            || capabilities.SupportedCommands.Contains(command, StringComparer.Ordinal))
           && (!Restricted.TryGetValue(command, out var restriction) || restriction.Supports(capabilities));
}
