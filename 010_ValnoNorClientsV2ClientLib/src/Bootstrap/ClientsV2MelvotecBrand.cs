using System.Diagnostics.CodeAnalysis;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Immutable identity bundle for one Melvotec client mode. Add a static instance here for
/// each brand and map it from <see cref="ClientsV2MelvotecMode.Brand"/>.
/// </summary>
public sealed record ClientsV2MelvotecBrand
{
    /// <summary>
    /// Identity key of this bundle; ModeValue and ResolveWindowTitle both derive from it.
    /// </summary>
    public required ClientsV2MelvotecModeId Mode { get; init; }

    /// <summary>
    /// Full display name, for example "Entity ValnoNor" for the ValnoNor brand.
    /// </summary>
    public required string ProductName { get; init; }

    public required string ShortName { get; init; }

    /// <summary>Registered URL scheme (<c>valnonor://</c>, <c>vellerexapp://</c>).</summary>
    public required string UrlScheme { get; init; }

    /// <summary>Loopback listener port of the native host.</summary>
    public required int NativeLoopbackPort { get; init; }

    /// <summary>
    /// Each brand has its own icon file names, so two installed brands keep separate desktop icons.
    /// </summary>
    public required string DesktopIcoFileName { get; init; }

    public required string DesktopPngFileName { get; init; }

    public required string MacOsBundleIconFileName { get; init; }

    /// <summary>AppData / Application Support sub-folder for native-host logs and APIBaseInfo.</summary>
    public required string AppDataFolderName { get; init; }

    /// <summary>
    /// Named-kernel-object basename for the native host's single-instance coordinator
    /// (mutex, activate event, primary pid map).
    /// </summary>
    public required string NativeHostInstanceId { get; init; }

    /// <summary>
    /// Filename for log dumps. Brand-specific so instances of different brands on the same
    /// machine do not overwrite each other's snapshot.
    /// </summary>
    public required string LogDumpFileName { get; init; }

    /// <summary>
    /// Relative path under <c>%LocalAppData%</c> to the WebView2 user-data folder for
    /// this brand. <c>null</c> keeps the WebView host's default folder.
    /// </summary>
    public string? WebViewUserDataFolderName { get; init; }

    // ── Protocol-derived URIs ──

    /// <summary>Mode token of this brand (<c>valnonor</c>, <c>vellerexapp</c>, …).</summary>
    public string ModeValue => ClientsV2MelvotecMode.ToValue(Mode);

    /// <summary>
    /// Built from NativeLoopbackPort, so ValnoNor and VelleRex get different base URLs and can run
    /// side by side.
    /// </summary>
    public string NativeLoopbackBaseUrl =>
        ClientsV2NativeLoopback.BaseUrlFor(NativeLoopbackPort);

    /// <summary>
    /// Desktop WebView OAuth return target on the brand's loopback host (ValnoNor profile
    /// on 5289, VelleRex profile on 5291).
    /// </summary>
    public string NativeMelvotecAuthReturnUrl =>
        $"{NativeLoopbackBaseUrl}/melvotec-auth-return";

    /// <summary>
    /// Mobile OAuth return target on <see cref="UrlScheme"/>. Host <c>melvotec</c> is the same
    /// for every mode.
    /// </summary>
    public string MobileMelvotecAuthReturnUrl =>
        $"{UrlScheme}://melvotec/authReturn";

    /// <summary>Native-host single-instance mutex name.</summary>
    public string NativeHostMutexName => NativeHostInstanceId;

    /// <summary>Event used by a second instance to activate the primary instance.</summary>
    public string NativeHostActivateEventName => NativeHostInstanceId + ".Activate";

    /// <summary>Name of the shared map holding the primary instance's process id.</summary>
    public string NativeHostPrimaryPidMapName => NativeHostInstanceId + ".PrimaryPid";

    /// <summary>
    /// Office and any other mode fold into ValnoNor through ToEffective, so a mode never maps to a
    /// missing brand.
    /// </summary>
    public static ClientsV2MelvotecBrand For(ClientsV2MelvotecModeId mode) =>
        ClientsV2MelvotecMode.ToEffective(mode) switch
        {
            ClientsV2MelvotecModeId.VelleRexApp => VelleRexApp,
            _ => ValnoNor,
        };

    /// <summary>
    /// The title comes from the macOS install identity for this Mode, and appMode may change it.
    /// </summary>
    public string ResolveWindowTitle(string? appMode = null) =>
        ClientsV2MacOsInstallIdentity.ResolveDisplayName(appMode, Mode);

    /// <summary>Per-brand native-host data root (logs, plugin cache, APIBaseInfo).</summary>
    public string NativeDataRoot(string localApplicationData) =>
        Path.Combine(localApplicationData, AppDataFolderName, "ClientsV2Native");

    /// <summary>
    /// Roaming profile root (<c>%AppData%\&lt;BrandFolder&gt;\ClientsV2Native</c>).
    /// Distinct from <see cref="NativeDataRoot"/> (LocalAppData).
    /// </summary>
    public string NativeRoamingRoot(string applicationData) =>
        Path.Combine(applicationData, AppDataFolderName, "ClientsV2Native");

    /// <summary>
    /// WebView2 user-data folder for this brand, or <c>null</c> when
    /// <see cref="WebViewUserDataFolderName"/> is null and the default folder is used.
    /// </summary>
    public string? WebViewUserDataFolder(string localApplicationData) =>
        WebViewUserDataFolderName is null
            ? null
            : Path.Combine(localApplicationData, WebViewUserDataFolderName);

    /// <summary>Native ValnoNor shell (<c>xsMode</c> omitted or <c>xsMode=valnonor</c>).</summary>
    public static ClientsV2MelvotecBrand ValnoNor { get; } = new()
    {
        Mode = ClientsV2MelvotecModeId.ValnoNor,
        ProductName = "Entity ValnoNor",
        ShortName = "ValnoNor",
        UrlScheme = "valnonor",
        NativeLoopbackPort = 5289,
        DesktopIcoFileName = "valnonor.ico",
        DesktopPngFileName = "valnonor.png",
        MacOsBundleIconFileName = "icon.icns",
        AppDataFolderName = "ValnoNor",
        NativeHostInstanceId = "ZalreRia.ValnoNor.ClientsV2.NativeHost",
        LogDumpFileName = "clientsv2dump.txt",
        // Null keeps the WebView host's default user-data folder.
        WebViewUserDataFolderName = null,
    };

    /// <summary>VelleRex sub-app shell (<c>xsMode=vellerexapp</c>).</summary>
    public static ClientsV2MelvotecBrand VelleRexApp { get; } = new()
    {
        Mode = ClientsV2MelvotecModeId.VelleRexApp,
        ProductName = "VelleRex",
        ShortName = "VelleRex",
        UrlScheme = "vellerexapp",
        NativeLoopbackPort = 5291,
        DesktopIcoFileName = "vellerex.ico",
        DesktopPngFileName = "vellerex.png",
        MacOsBundleIconFileName = "vellerex.icns",
        AppDataFolderName = "VelleRex",
        NativeHostInstanceId = "Melvotec.VelleRex.ClientsV2.NativeHost",
        LogDumpFileName = "vellerex_clientsv2dump.txt",
        WebViewUserDataFolderName = System.IO.Path.Combine("VelleRex", "Photino"),
    };
}
