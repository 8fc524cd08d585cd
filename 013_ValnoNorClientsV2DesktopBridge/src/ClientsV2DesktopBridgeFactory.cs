/*
 * Builds the bridge invoker for a native host, plus the capability record that host reports.
 * Create fills in defaults for omitted host services and starts encoder-availability probing. It
 * builds one FFmpeg video source, shared by the media-capture bridge and the invoker, and passes
 * factories that choose bill and CV generators on each call. Those factories read the bootstrap
 * back from the finished invoker, so they work only once Create has returned.
 * CreateDesktopCapabilities derives the OS family, UI platform, command allow-list and loopback
 * port from the running OS, host kind and environment mode.
 */
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Auth;
using ValnoNor.ClientsV2.ClientLib.BusinessCosts;
using ValnoNor.ClientsV2.ClientLib.Bills;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;
using ValnoNor.ClientsV2.DesktopBridge.Bills;
using ValnoNor.ClientsV2.DesktopBridge.Tools;
using ValnoNor.ClientsV2.Media.Capture;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Config;
using ValnoNorPdfGenerator.Services;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using System.Runtime.Versioning;

namespace ValnoNor.ClientsV2.DesktopBridge;

/// <summary>Wires <see cref="ClientsV2BridgeInvoke"/> for Avalonia, Android, and iOS hosts (native loopback transport).</summary>
public static class ClientsV2DesktopBridgeFactory
{
    public static ClientsV2BridgeInvoke Create(
        ICtLogger? hostLogger = null,
        ICtLocalStorageService? localStorage = null,
        INativeFilePicker? filePicker = null,
        Func<string, bool>? openPath = null,
        Func<string, bool>? openClientMeter = null,
        bool enableAppUpdater = false,
        INativeFileImportPicker? fileImportPicker = null,
        HostCapabilitiesDto? hostCapabilities = null)
    {
        ClientsV2HttpBootstrap.EnsureHttp2UnencryptedSupport();
        // Declared before construction so the generator lambdas below can capture it; they
        // dereference it only when invoked, and by then it holds the finished invoker.
        ClientsV2BridgeInvoke bridgeRef = null!;
        var logger = hostLogger ?? new ClientsV2NativeCtLogger();
        // Unlike the other services, no default is created here; the argument is passed through as
        // given, null or not.
        var localStore = localStorage!;
        var picker = filePicker ?? new UnsupportedNativeFilePicker();
        // Created lazily by the bill factory on the first native-browser request and then reused
        // by every later one, because ??= assigns only while it is null.
        CtPdfService? pdfService = null;
        // Without explicit capabilities the host counts as Maui, which makes
        // CreateDesktopCapabilities report the default loopback port.
        var hostCaps = hostCapabilities
                       ?? CreateDesktopCapabilities(ClientsV2HostKind.Maui);
        var desktopMediaEncoderFactory = new DesktopMediaEncoderFactory(logger);
        var encoderAvailability = new VideoEncoderAvailabilityService(logger);
        // The same availability service feeds the encoder factory here and, through an adapter,
        // the capture bridge below.
        desktopMediaEncoderFactory.UseAvailability(encoderAvailability);
        encoderAvailability.Start();
        // Its catalog goes to the capture bridge and the source itself to the invoker as
        // nativeVideo, so both share one catalog instance.
        var videoOnlyCoreSource = new FfmpegNativeVideoSource(
            logger, desktopMediaEncoderFactory, new FfmpegCaptureCatalog(logger));
        var desktopMediaCapture = new DesktopMediaCaptureBridge(
            videoOnlyCoreSource.Catalog,
            BridgeBinaryArtifacts.Instance,
            logger,
            new VideoEncoderAvailabilityAdapter(encoderAvailability));
        bridgeRef = new ClientsV2BridgeInvoke(
            logger, localStore, new ClientsV2HostUrlLauncher(), picker, openPath, openClientMeter, enableAppUpdater,
            viaTag =>
            {
                // The bootstrap is read when a generator is requested, not when Create runs.
                var b = bridgeRef.GetBootstrap();
                // Tags that use the native OS browser get local PDF rendering with the shared
                // service; any other tag gets a generator bound to the bootstrap server.
                return ClientsV2HostUrlLauncher.UsesNativeOsBrowser(viaTag)
                    ? new NativeLocalBillDocumentGenerator(b,
                        pdfService ??= new CtPdfService(b.Locales, logger),
                        logger)
                    : new RemoteBillDocumentGenerator(b.Server);
            },
            viaTag =>
            {
                var b = bridgeRef.GetBootstrap();
                // CVs can be generated only for native-browser tags; any other tag gets the
                // unsupported generator.
                return ClientsV2HostUrlLauncher.UsesNativeOsBrowser(viaTag)
                    ? new NativeLocalCvDocumentGenerator(b, logger)
                    : new UnsupportedCvDocumentGenerator();
            },
            BridgeBinaryArtifacts.Instance,
            hostCapabilities: hostCaps,
            exportFileSinkFactory: new BridgeExportFileSinkFactory(ClientsV2UiEventHub.Default),
            fileImportPicker: fileImportPicker,
            mediaCapture: desktopMediaCapture,
            nativeVideo: videoOnlyCoreSource);
        return bridgeRef;
    }

    /// <param name="appEnvMode">Defaults to <see cref="ConfigurationProvider.AppEnvMode"/>.</param>
    /// <param name="xsMode">Phone only: which XG device kind this process emulates. Determines the loopback port.
    /// Ignored on desktop hosts (capabilities will report a null <c>nativeBridgePort</c>).</param>
    [SupportedOSPlatform("windows")]
    [SupportedOSPlatform("linux")]
    [SupportedOSPlatform("macos")]
    [SupportedOSPlatform("android")]
    [SupportedOSPlatform("ios")]
    public static HostCapabilitiesDto CreateDesktopCapabilities(
        ClientsV2HostKind hostKind,
        AppEnvMode? appEnvMode = null,
        ClientsV2MelvotecModeId? xsMode = null)
    {
        // An explicit mode wins; otherwise the configured application mode is used.
        var env = appEnvMode ?? ConfigurationProvider.AppEnvMode;
        // Android and iOS are tested before the desktop systems, and a platform matching none of
        // the five reports Unknown.
        var os = OperatingSystem.IsAndroid() ? ClientsV2OsFamily.Android
            : OperatingSystem.IsIOS() ? ClientsV2OsFamily.iOS
            : OperatingSystem.IsWindows() ? ClientsV2OsFamily.Windows
            : OperatingSystem.IsMacOS() ? ClientsV2OsFamily.macOS
            : OperatingSystem.IsLinux() ? ClientsV2OsFamily.Linux
            : ClientsV2OsFamily.Unknown;
        // Only Android and iOS count as Mobile; every other OS, including Unknown, is Desktop.
        var platform = OperatingSystem.IsAndroid() || OperatingSystem.IsIOS()
            ? ClientsV2UiPlatform.Mobile
            : ClientsV2UiPlatform.Desktop;
        // The command allow-list depends only on the environment mode, not on the OS or host kind.
        var allowlist = DesktopBridgeCommandAllowList.For(env);
        var transport = ClientsV2ArtifactTransport.Http;
        var captureMode = ClientsV2MediaCaptureMode.Native;
        // null xsMode → default port (Native); supplied xsMode → matching kind port.
        int? nativeBridgePort = hostKind != ClientsV2HostKind.Maui
            ? null
            : !xsMode.HasValue ? ClientsV2NativeLoopback.Port : ClientsV2NativeLoopback.PortFor(xsMode.Value);
        // Only mobile systems get the native permission prompt policy; desktops get None.
        var notificationPermission = OperatingSystem.IsAndroid() || OperatingSystem.IsIOS()
            ? NotificationPermissionPromptPolicy.NativeMobile
            : NotificationPermissionPromptPolicy.None;
        // Apart from the derived values, the false and true flags and the restrictedOnly education
        // policy are the same for every host kind and OS.
        return new HostCapabilitiesDto(
            platform,
            os,
            hostKind,
            AssemblyInfo.ThisAppVer,
            false,
            allowlist,
            transport,
            captureMode,
            nativeBridgePort,
            true,
            NotificationPermissionEducationPolicy.restrictedOnly,
            notificationPermission);
    }
}
