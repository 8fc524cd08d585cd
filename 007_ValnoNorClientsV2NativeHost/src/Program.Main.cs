/*
 * Runs the desktop host. On Windows it first sets the app identity and repairs shortcuts. It then
 * either hands the arguments to an already running instance and exits, or takes the primary role
 * and opens a Photino window on the bundled or configured UI. Page messages go through a bridge
 * that is built before the window exists, and the reply is sent to the window that asked. UI hub
 * events are pushed to whichever window is current. The static _window field is read lazily by the
 * activation listener, file picker, OAuth loopback and push subscriber. It is null before the
 * window is configured and after it closes.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.Storage;
using ValnoNor.ClientsV2.DesktopBridge;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Config;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

internal static class Program
{
    /// <summary>
    /// Used only for pushed hub events; bridge replies are serialized with default options, so the
    /// two kinds of message differ in property casing.
    /// </summary>
    private static readonly JsonSerializerOptions PushJsonOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
    };

    private static ClientsV2BridgeInvoke? _photinoBridge;
    private static PhotinoWindow? _window;
    /// <summary>
    /// 0 until the hub subscription exists, then 1; it is changed only through Interlocked so the
    /// subscription is made once.
    /// </summary>
    private static int _pushWired;

    /// <summary>
    /// Throws if read before RunPrimaryHost assigns the bridge.
    /// </summary>
    private static ClientsV2BridgeInvoke PhotinoBridge =>
        _photinoBridge ?? throw new InvalidOperationException("Photino bridge is not initialized.");

    [STAThread]
    private static void Main(string[] args)
    {
        if (OperatingSystem.IsWindows())
        {
            NativeHostPhotinoPlatformWindows.EnsureProcessAppUserModelId();
            NativeHostWindowsShortcutRepair.RepairStaleShortcuts(NativeHostLogging.Instance.AsCtLogger);
        }

        // A secondary instance signals the primary and returns here, before the console tee is
        // installed or any window is created.
        if (NativeHostSingleInstance.TrySignalRunningInstanceAndExit(
                args,
                NativeHostLogging.Instance.AsCtLogger))
        {
            return;
        }

        var hostLogging = NativeHostLogging.Instance;
        NativeHostConsoleTee.Install(hostLogging);

        // The using keeps the primary claim for the whole life of RunPrimaryHost; null means
        // another process already holds it.
        using var singleInstance = NativeHostSingleInstance.TryAcquirePrimary(hostLogging.AsCtLogger);
        if (singleInstance is null)
        {
            return;
        }

        RunPrimaryHost(hostLogging, singleInstance);
    }

    private static void RunPrimaryHost(
        NativeHostLogging hostLogging,
        NativeHostSingleInstance singleInstance)
    {
        // The lambda reads _window when an activation arrives, so it gets null before the window
        // is assigned and after it closes.
        singleInstance.StartActivationListener(
            () => _window,
            hostLogging.AsCtLogger);

        var melvotecMode = ClientsV2MelvotecMode.Current;
        melvotecMode.Log(hostLogging.AsCtLogger);

        // bundledUiHost may be null; loadUri and meterBaseUri come back either way, and the
        // finally block disposes the server once the window has closed.
        var bundledUiHost = NativeHostBundledUiServer.TryStartForPackagedUi(
            hostLogging.AsCtLogger,
            out var loadUri,
            out var meterBaseUri);
        try
        {
        // Assigned before the window can deliver messages, because HandlePhotinoWebMessageAsync
        // reads PhotinoBridge for every request.
        _photinoBridge = CreatePhotinoBridge(hostLogging.AsCtLogger, meterBaseUri);
        FfmpegRuntimeReport.Emit(hostLogging.AsCtLogger);
        // Safe to wire before the window exists: the subscriber drops messages while _window is
        // null.
        EnsureNativePushWired();
        using var oauthLoopback = new ClientsV2NativeOAuthLoopback(
            PhotinoBridge,
            () => _window,
            hostLogging.AsCtLogger,
            packagedUi: bundledUiHost?.BaseUri);
        oauthLoopback.Start();

        hostLogging.Logger.LogInfo(
            "Photino host starting",
            data: new Dictionary<string, object?>
            {
                ["hostKind"] = "photino",
                ["loadUri"] = loadUri.ToString(),
                ["logDumpPath"] = ClientsV2NativeCtLogger.LogDumpPath,
                ["pid"] = Environment.ProcessId,
                ["grantBrowserPermissions"] = true,
                ["xsMode"] = melvotecMode.EffectiveValue,
                ["loopbackPort"] = ClientsV2NativeLoopback.Port,
            },
            eventName: "clientsv2.host.start");

        var windowTitle = melvotecMode.Brand.ResolveWindowTitle(null);
        var photinoRoot = new PhotinoWindow(null);
        // Only on Windows is a WebView data folder under LocalApplicationData set; other systems
        // keep Photino's default.
        var webViewUserDirectory = OperatingSystem.IsWindows()
            ? melvotecMode.Brand.WebViewUserDataFolder(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
            : null;
        if (webViewUserDirectory is not null)
            photinoRoot.SetTemporaryFilesPath(webViewUserDirectory);

        // The 1100x780 centred size is the restored size; SetMaximized(true) makes the window open
        // maximized.
        var configured = NativeHostWindowIcons.ApplyWindowIcon(
            photinoRoot
            .SetTitle(windowTitle)
            .SetUseOsDefaultSize(false)
            .SetSize(new System.Drawing.Size(1100, 780))
            .Center()
            .SetResizable(true)
            .SetMaximized(true));

        NativeHostPhotinoPlatform.ConfigureForCurrentOs(configured);
        NativeHostWebViewPermissions.Apply(configured);
        // Published after configuration and before the handler and Load, so the lambdas above can
        // reach the window as soon as the page runs.
        _window = configured;

        configured.RegisterWebMessageReceivedHandler(OnWebMessageReceived);

        configured.Load(loadUri);
        NativeHostPhotinoForeground.TryBringToForeground(
            configured,
            hostLogging.AsCtLogger,
            "clientsv2.host.start.foreground",
            new Dictionary<string, object?>
            {
                ["hostKind"] = "photino",
                ["pid"] = Environment.ProcessId,
            });
        // Blocks until the user closes the window; clearing _window afterwards makes pushes and
        // pickers see no window.
        configured.WaitForClose();
        _window = null;
        }
        finally
        {
            bundledUiHost?.Dispose();
        }
    }

    private static ClientsV2BridgeInvoke CreatePhotinoBridge(
        ICtLogger hostLogger,
        Uri? meterBaseUrl)
    {
        // Runs before the factory call, whose arguments read ConfigurationProvider.AppEnvMode.
        ClientsV2AppEnvBootstrap.ApplyFromBakedAppMode();

        // One picker instance serves both the plain file picker and the import picker.
        var picker = new ClientsV2PhotinoFilePicker(() => _window, hostLogger);
        return ClientsV2DesktopBridgeFactory.Create(
            hostLogger: hostLogger,
            localStorage: ClientsV2NativeLocalStorage.CreateDefault(),
            filePicker: picker,
            openPath: ClientsV2NativeHostShell.OpenPathWithShell,
            openClientMeter: route => ClientsV2NativeHostShell.OpenClientMeter(
                route,
                () => _window,
                meterBaseUrl),
            enableAppUpdater: true,
            fileImportPicker: new ClientsV2PhotinoFileImportPicker(picker, hostLogger),
            hostCapabilities: ClientsV2DesktopBridgeFactory.CreateDesktopCapabilities(
                hostKind: ClientsV2HostKind.Photino,
                appEnvMode: ConfigurationProvider.AppEnvMode));
    }

    private static void EnsureNativePushWired()
    {
        // CompareExchange returns the old value, so only the first caller sees 0 and subscribes.
        if (Interlocked.CompareExchange(ref _pushWired, 1, 0) != 0)
            return;

        ClientsV2UiEventHub.Default.Subscribe(msg =>
        {
            // Copied to a local so a close between the null check and the send cannot change the
            // target.
            var win = _window;
            if (win is null)
                return;

            var wire = JsonSerializer.Serialize(msg, PushJsonOptions);
            // Fire-and-forget: the continuation runs only when the send faults, and it logs the
            // base exception without retrying.
            _ = win.SendWebMessageAsync(wire).ContinueWith(
                task => NativeHostLogging.Instance.Logger.LogError(
                    task.Exception?.GetBaseException(),
                    "Photino bridge push failed",
                    eventName: "clientsv2.photino.bridge.push.failed"),
                CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted,
                TaskScheduler.Default);
        });
    }

    private static void OnWebMessageReceived(object? sender, string message)
    {
        // Messages whose sender is not a PhotinoWindow are ignored, because the reply must go back
        // to a window.
        if (sender is not PhotinoWindow window)
            return;

        // The returned task is discarded; HandlePhotinoWebMessageAsync catches handler errors
        // itself, but a failing reply send is not caught.
        PhotinoMessageDispatcher.Dispatch(message, text => _ = HandlePhotinoWebMessageAsync(window, text));
    }

    private static async Task HandlePhotinoWebMessageAsync(
        PhotinoWindow window,
        string message)
    {
        var logger = NativeHostLogging.Instance.Logger;
        BridgeInvokeResponse response;

        try
        {
            // Deserialize yields null for a JSON null literal, while malformed JSON throws and
            // goes to the catch; both failure replies carry no correlation id.
            var request = JsonSerializer.Deserialize<BridgeInvokeRequest>(message);
            if (request is null)
            {
                logger.LogError(
                    null,
                    "Invalid bridge JSON from Photino web message",
                    eventName: "clientsv2.host.bridge.parse");
                response = new BridgeInvokeResponse(
                    CorrelationId: null,
                    Ok: false,
                    Payload: null,
                    Error: "Invalid JSON",
                    ErrorCode: null);
            }
            else
            {
                // Only the two save commands get this extra debug entry; every command is still
                // handled below.
                if (IsSaveRelatedBridgeCommand(request.Command))
                {
                    logger.LogDebug(
                        "photino save bridge message received",
                        data: new Dictionary<string, object?>
                        {
                            ["command"] = request.Command,
                            ["correlationId"] = request.CorrelationId,
                            ["via"] = "photino.message",
                        },
                        eventName: "clientsv2.host.bridge.message.save");
                }

                response = await PhotinoBridge.HandleAsync(request, "photino.message").ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            logger.LogError(
                ex,
                "Photino web message bridge failure",
                eventName: "clientsv2.host.bridge.handler");
            response = new BridgeInvokeResponse(
                CorrelationId: null,
                Ok: false,
                Payload: null,
                Error: ex.Message,
                ErrorCode: null);
        }

        var json = JsonSerializer.Serialize(response);
        await window.SendWebMessageAsync(json).ConfigureAwait(false);
    }

    /// <summary>
    /// Exact, case-sensitive match on the two command strings.
    /// </summary>
    private static bool IsSaveRelatedBridgeCommand(string command) =>
        command is "native.files.savePick" or "bills.pdf.save";
}
