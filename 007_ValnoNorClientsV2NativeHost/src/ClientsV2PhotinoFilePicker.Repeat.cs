/*
 * Shows native open and save file dialogs and returns the picked paths, or an empty list or null
 * in place of an exception. Each call checks the token, resolves the window and logs a start
 * event. With no window it logs an empty result and returns at once. The dialog runs inside the
 * window's InvokeAsync, and any exception is logged and turned into the empty result. Saving picks
 * a dialog per platform: the Windows and macOS helpers get the original filters, and other systems
 * get Photino's ShowSaveFile with the projected array.
 */
using System.Diagnostics;
using System.Linq;
using ValnoNor.ClientsV2.ClientLib.Native;
using PelvaVo.Types;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Native host file picker using Photino dialogs (GTK / WebKit on Linux).
/// </summary>
/// <param name="windowAccessor">Lazily resolves <see cref="PhotinoWindow"/> after webview init.</param>
/// <param name="logger">Host-side diagnostics for picker invokes.</param>
public sealed class ClientsV2PhotinoFilePicker(
    Func<PhotinoWindow?> windowAccessor,
    ICtLogger? logger = null) : INativeFilePicker
{
    /// <inheritdoc />
    public async Task<IReadOnlyList<string>> PickFilesAsync(
        string title,
        bool allowMultiple,
        IReadOnlyList<(string Label, string[] Extensions)>? filters = null,
        CancellationToken cancellationToken = default)
    {
        // Cancellation is honoured only before the dialog opens, because the token is not passed
        // on or checked again.
        cancellationToken.ThrowIfCancellationRequested();

        // The accessor is called on every pick rather than cached, so later calls see a window
        // that appears after webview setup.
        var window = windowAccessor();
        var haveWindow = window is not null;
        var filterCount = filters?.Count ?? 0;

        logger?.LogDebug("photino open file dialog start", data: new Dictionary<string, object?>
        {
            ["command"] = "native.files.pick",
            ["allowMultiple"] = allowMultiple,
            ["filterCount"] = filterCount,
            ["windowAvailable"] = haveWindow
        }, source: "clientsv2.photino.openfile.start");

        // With no window there is no dialog. The caller gets an empty list, and the result log
        // records a zero count and zero duration so start and result events stay paired.
        if (!haveWindow)
        {
            logger?.LogDebug("photino open file dialog result", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.pick",
                ["count"] = 0,
                ["durationMs"] = 0
            }, source: "clientsv2.photino.openfile.result");

            return [];
        }

        // Projects each filter into a (label, extensions) tuple array for ShowOpenFile; a null
        // filter list stays null.
        var photinoFilters = filters?
            .Select(f => (f.Label, f.Extensions))
            .ToArray();

        var started = Stopwatch.GetTimestamp();

        try
        {
            // A null from ShowOpenFile becomes an empty array, so paths.Count below works and
            // callers never receive null.
            var paths = await window!.InvokeAsync<IReadOnlyList<string>>(() =>
                    window.ShowOpenFile(title, null, allowMultiple, photinoFilters)
                    ?? Array.Empty<string>())
                .ConfigureAwait(false);

            logger?.LogDebug("photino open file dialog result", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.pick",
                ["via"] = "photino.native",
                ["count"] = paths.Count,
                ["durationMs"] = ElapsedMilliseconds(started)
            }, source: "clientsv2.photino.openfile.result");

            return paths;
        }
        catch (Exception ex)
        {
            logger?.LogError(ex, "photino open file dialog failed", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.pick",
                ["via"] = "photino.native",
                ["exceptionType"] = ex.GetType().Name
            }, source: "clientsv2.photino.openfile.error");

            // A failed dialog looks to the caller the same as picking nothing; only the error log
            // tells them apart.
            return [];
        }
    }

    /// <inheritdoc />
    public async Task<string?> PickSaveFileAsync(
        string title,
        string suggestedFileName,
        IReadOnlyList<(string Label, string[] Extensions)>? filters = null,
        CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var window = windowAccessor();
        var haveWindow = window is not null;
        // Computed before the window check, so the start log always carries the default path, even
        // when no dialog is shown.
        var defaultPath = ClientsV2NativeSavePath.BuildDefaultSavePath(suggestedFileName);
        var filterCount = filters?.Count ?? 0;

        logger?.LogDebug("photino save file dialog start", data: new Dictionary<string, object?>
        {
            ["command"] = "native.files.savePick",
            ["defaultPathBuilt"] = defaultPath,
            ["filterCount"] = filterCount,
            ["windowAvailable"] = haveWindow
        }, source: "clientsv2.photino.savefile.start");

        if (!haveWindow)
        {
            logger?.LogDebug("photino save file dialog result", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.savePick",
                ["hasPath"] = false,
                ["durationMs"] = 0
            }, source: "clientsv2.photino.savefile.result");

            return null;
        }

        var photinoFilters = filters?
            .Select(f => (f.Label, f.Extensions))
            .ToArray();

        var started = Stopwatch.GetTimestamp();
        // Resolved outside the try, so the success log and the error log name the same backend.
        var dialogVia = ResolveSaveDialogVia();

        try
        {
            var path = await window!.InvokeAsync(() =>
                {
                    // The platform checks run inside the invoked delegate. The Windows and macOS
                    // helpers receive the untouched filter list and the default path.
                    if (OperatingSystem.IsWindows())
                        return NativeHostWindowsSaveFileDialog.TryShow(window, title, defaultPath, filters);

                    if (OperatingSystem.IsMacOS())
                        return NativeHostMacOSSaveFileDialog.TryShow(window, title, defaultPath, filters);

                    return window.ShowSaveFile(title, defaultPath, photinoFilters);
                })
                .ConfigureAwait(false);

            // Null, empty and whitespace-only results all count as no selection and are returned
            // as null.
            var hasPath = !string.IsNullOrWhiteSpace(path);

            logger?.LogDebug("photino save file dialog result", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.savePick",
                ["via"] = dialogVia,
                ["hasPath"] = hasPath,
                ["durationMs"] = ElapsedMilliseconds(started)
            }, source: "clientsv2.photino.savefile.result");

            return hasPath ? path : null;
        }
        catch (Exception ex)
        {
            logger?.LogError(ex, "photino save file dialog failed", data: new Dictionary<string, object?>
            {
                ["command"] = "native.files.savePick",
                ["via"] = dialogVia,
                ["exceptionType"] = ex.GetType().Name
            }, source: "clientsv2.photino.savefile.error");

            return null;
        }
    }

    /// <summary>
    /// Labels the save backend for logs only. It uses the same order as the dialog choice (Windows,
    /// then macOS, then Photino), so the label matches the branch taken.
    /// </summary>
    private static string ResolveSaveDialogVia()
    {
        if (OperatingSystem.IsWindows())
            return "win32.comdlg";

        if (OperatingSystem.IsMacOS())
            return "macos.nssavepanel";

        return "photino.native";
    }

    /// <summary>
    /// Converts timestamp ticks to milliseconds with Stopwatch.Frequency. For example, 25,000 ticks
    /// at 10,000,000 per second gives 1000 × 25,000 / 10,000,000 = 2.5 ms.
    /// </summary>
    private static double ElapsedMilliseconds(long startedTimestamp)
    {
        var elapsedTicks = Stopwatch.GetTimestamp() - startedTimestamp;
        return 1000.0 * elapsedTicks / Stopwatch.Frequency;
    }
}
