/*
 * Shows open and save dialogs on a Photino window fetched through an accessor at call time, and
 * returns plain paths. Both methods check the token once and log a start event. When the accessor
 * yields no window, they return an empty list or null without showing a dialog. The dialog call
 * runs inside window.Invoke, with its result written into a local captured by the delegate, and
 * the method returns an already-completed task. Save dialogs use a Windows or macOS helper by
 * operating system and fall back to Photino's own dialog elsewhere. ResolveSaveDialogVia names
 * that choice for logging, and any exception is logged and turned into an empty or null result.
 */
using System.Diagnostics;
using Photino.ValnoNor;
using ValnoNor.ClientsV2.ClientLib.Native;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

public sealed class ClientsV2PhotinoFilePicker : INativeFilePicker
{
    /// <summary>
    /// Called again on every pick, so a window created or closed after construction is seen; a null
    /// result means no dialog can be shown.
    /// </summary>
    private readonly Func<PhotinoWindow?> _windowAccessor;
    private readonly ICtLogger? _logger;

    public ClientsV2PhotinoFilePicker(Func<PhotinoWindow?> windowAccessor, ICtLogger? logger = null)
    {
	_windowAccessor = windowAccessor;
	_logger = logger;
    }

    public Task<IReadOnlyList<string>> PickFilesAsync(
	    string title,
	    bool allowMultiple,
	    IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
	    CancellationToken cancellationToken = default)
    {
	cancellationToken.ThrowIfCancellationRequested();
	var window = _windowAccessor();
	var windowAvailable = window is not null;
	var filterCount = filters?.Count ?? 0;
	_logger?.LogDebug("photino open file dialog start", null, new Dictionary<string, object?>
	{
	    ["command"] = "native.files.pick",
	    ["allowMultiple"] = allowMultiple,
	    ["filterCount"] = filterCount,
	    ["windowAvailable"] = windowAvailable
	}, "clientsv2.photino.openfile.start");
	if (window is null)
	{
	    _logger?.LogDebug("photino open file dialog result", null, new Dictionary<string, object?>
	    {
		["command"] = "native.files.pick",
		["count"] = 0,
		["durationMs"] = 0L
	    }, "clientsv2.photino.openfile.result");
	    return Task.FromResult<IReadOnlyList<string>>(Array.Empty<string>());
	}

	// Copies the filters into an array of tuples for Photino; stays null when no filters were
	// passed.
	var photinoFilters = filters?.Select(f => (f.Item1, f.Item2)).ToArray();
	// Raw Stopwatch ticks; ElapsedMilliseconds converts the difference, so the logged duration
	// spans the whole Invoke call.
	var started = Stopwatch.GetTimestamp();
	try
	{
	    // Starts empty so the result is an empty list if the delegate does not assign it; a null
	    // from ShowOpenFile is also mapped to empty inside the delegate.
	    IReadOnlyList<string> resultPaths = Array.Empty<string>();
	    window.Invoke(() =>
	    {
		var paths = window.ShowOpenFile(title, null, allowMultiple, photinoFilters);
		resultPaths = paths ?? Array.Empty<string>();
	    });

	    _logger?.LogDebug("photino open file dialog result", null, new Dictionary<string, object?>
	    {
		["command"] = "native.files.pick",
		["via"] = "photino.native",
		["count"] = resultPaths.Count,
		["durationMs"] = ElapsedMilliseconds(started)
	    }, "clientsv2.photino.openfile.result");
	    return Task.FromResult<IReadOnlyList<string>>(resultPaths);
	}
	catch (Exception ex)
	{
	    _logger?.LogError(ex, "photino open file dialog failed", new Dictionary<string, object?>
	    {
		["command"] = "native.files.pick",
		["via"] = "photino.native",
		["exceptionType"] = ex.GetType().Name
	    }, "clientsv2.photino.openfile.error");
	    return Task.FromResult<IReadOnlyList<string>>(Array.Empty<string>());
	}
    }

    public Task<string?> PickSaveFileAsync(
	    string title,
	    string? suggestedFileName,
	    IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
	    CancellationToken cancellationToken = default)
    {
	cancellationToken.ThrowIfCancellationRequested();
	var window = _windowAccessor();
	var windowAvailable = window is not null;
	// Built before the window check so the start log records it even when no dialog follows.
	var defaultPath = ClientsV2NativeSavePath.BuildDefaultSavePath(suggestedFileName);
	var filterCount = filters?.Count ?? 0;
	_logger?.LogDebug("photino save file dialog start", null, new Dictionary<string, object?>
	{
	    ["command"] = "native.files.savePick",
	    ["defaultPathBuilt"] = defaultPath,
	    ["filterCount"] = filterCount,
	    ["windowAvailable"] = windowAvailable
	}, "clientsv2.photino.savefile.start");
	if (window is null)
	{
	    _logger?.LogDebug("photino save file dialog result", null, new Dictionary<string, object?>
	    {
		["command"] = "native.files.savePick",
		["hasPath"] = false,
		["durationMs"] = 0L
	    }, "clientsv2.photino.savefile.result");
	    return Task.FromResult<string?>(null);
	}

	var photinoFilters = filters?.Select(f => (f.Item1, f.Item2)).ToArray();
	var started = Stopwatch.GetTimestamp();
	// Resolved outside the try so both the result log and the error log can name it; it uses the
	// same OS checks as the delegate below.
	var via = ResolveSaveDialogVia();
	try
	{
	    string? path = null;
	    window.Invoke(() =>
	    {
		// The Windows and macOS helpers receive the original filters, while the Photino fallback
		// gets the converted array.
		path = OperatingSystem.IsWindows()
			? NativeHostWindowsSaveFileDialog.TryShow(window, title, defaultPath, filters)
			: OperatingSystem.IsMacOS()
				? NativeHostMacOSSaveFileDialog.TryShow(window, title, defaultPath, filters)
				: window.ShowSaveFile(title, defaultPath, photinoFilters);
	    });

	    // A blank or whitespace path counts as no choice, so callers only ever receive null or a
	    // non-blank path.
	    var hasPath = !string.IsNullOrWhiteSpace(path);
	    _logger?.LogDebug("photino save file dialog result", null, new Dictionary<string, object?>
	    {
		["command"] = "native.files.savePick",
		["via"] = via,
		["hasPath"] = hasPath,
		["durationMs"] = ElapsedMilliseconds(started)
	    }, "clientsv2.photino.savefile.result");
	    return Task.FromResult<string?>(hasPath ? path : null);
	}
	catch (Exception ex)
	{
	    _logger?.LogError(ex, "photino save file dialog failed", new Dictionary<string, object?>
	    {
		["command"] = "native.files.savePick",
		["via"] = via,
		["exceptionType"] = ex.GetType().Name
	    }, "clientsv2.photino.savefile.error");
	    return Task.FromResult<string?>(null);
	}
    }

    private static string ResolveSaveDialogVia()
    {
	if (OperatingSystem.IsWindows())
	{
	    return "win32.comdlg";
	}

	if (OperatingSystem.IsMacOS())
	{
	    return "macos.nssavepanel";
	}

	return "photino.native";
    }

    /// <summary>
    /// Converts ticks with Stopwatch.Frequency; e.g. 2,500,000 ticks at a frequency of 10,000,000
    /// per second gives 250 ms.
    /// </summary>
    private static double ElapsedMilliseconds(long started) => (Stopwatch.GetTimestamp() - started) * 1000.0 / Stopwatch.Frequency;
}
