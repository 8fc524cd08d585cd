/*
 * Adapts a path-returning native file picker into an import picker whose entries carry a name, a
 * guessed MIME type, a size and a deferred stream opener. PickAsync asks the wrapped
 * INativeFilePicker for paths. It turns a thrown exception into an error result and an empty path
 * list into a cancellation error, then builds one entry per non-blank path. No file is opened
 * during the pick: each entry holds a closure that calls OpenReadAsync with its own path only when
 * the consumer asks for content. GuessMime maps a short list of document and image extensions onto
 * MIME types by extension alone.
 */
using System.IO;
using ValnoNor.ClientsV2.ClientLib.Native;
using PelvaVo.Types;
using PelvaVo.Extensions;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Photino file picker wrapped as an import picker.
/// </summary>
public sealed class ClientsV2PhotinoFileImportPicker : INativeFileImportPicker
{
    /// <summary>
    /// Source of raw paths; any exception it throws is caught in PickAsync and returned as an error
    /// result rather than rethrown.
    /// </summary>
    private readonly INativeFilePicker _filePicker;
    private readonly ICtLogger? _logger;

    public ClientsV2PhotinoFileImportPicker(INativeFilePicker filePicker, ICtLogger? logger = null)
    {
	_filePicker = filePicker;
	_logger = logger;
    }

    /// <summary>
    /// Always true; when the wrapped picker yields no paths for any reason, PickAsync reports a
    /// cancellation instead.
    /// </summary>
    public bool IsAvailable => true;

    public async Task<Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>> PickAsync(
	    string title,
	    bool allowMultiple,
	    IReadOnlyList<(string Name, string[] Extensions)>? filters,
	    CancellationToken cancellationToken = default)
    {
	// Cancellation is checked once here, before the dialog; after this point the token is only
	// passed on to the wrapped picker and to each entry's opener.
	cancellationToken.ThrowIfCancellationRequested();
	_logger?.LogDebugLazy(() => "native file import pick start", (object[]?)null, () => new Dictionary<string, object?>
	{
	    ["command"] = "native.files.import.pick",
	    ["via"] = "photino.native",
	    ["allowMultiple"] = allowMultiple,
	    ["filterCount"] = filters?.Count ?? 0
	}, "clientsv2.native.files.import.pick.start");
	IReadOnlyList<string> paths;
	try
	{
	    paths = await _filePicker.PickFilesAsync(title, allowMultiple, filters, cancellationToken).ConfigureAwait(false);
	}
	catch (Exception ex)
	{
	    _logger?.LogError(ex, "native file import pick failed", new Dictionary<string, object?>
	    {
		["command"] = "native.files.import.pick",
		["via"] = "photino.native",
		["exceptionType"] = ex.GetType().Name
	    }, "clientsv2.native.files.import.pick.failed");
	    return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsError("The file picker could not be opened.");
	}
	// An empty list is read as a cancelled pick and, like a thrown exception, returned as an error
	// result, but with its own message.
	if (paths.Count == 0)
	{
	    _logger?.LogDebugLazy(() => "native file import pick cancelled", (object[]?)null, () => new Dictionary<string, object?>
	    {
		["command"] = "native.files.import.pick",
		["via"] = "photino.native"
	    }, "clientsv2.native.files.import.pick.cancelled");
	    return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsError("Native file pick was cancelled.");
	}

	// Capacity matches the path count, but blank paths are skipped below, so the result may hold
	// fewer entries; the logged count is of entries, not paths.
	var entries = new List<ClientsV2NativeFileEntry>(paths.Count);
	foreach (var rawPath in paths)
	{
	    if (string.IsNullOrWhiteSpace(rawPath))
	    {
		continue;
	    }

	    var name = Path.GetFileName(rawPath);
	    // The size stays null when the length cannot be read; an IOException, including a missing
	    // file, keeps the entry in the list with no size.
	    long? len = null;
	    try
	    {
		len = new FileInfo(rawPath).Length;
	    }
	    catch (IOException)
	    {
	    }

	    // Copies the loop variable for the closure, so each entry's opener keeps its own path.
	    var capturedPath = rawPath;
	    entries.Add(new ClientsV2NativeFileEntry(name, GuessMime(name), len, ct => OpenReadAsync(capturedPath, name, ct)));
	}

	_logger?.LogDebugLazy(() => "native file import pick ok", (object[]?)null, () => new Dictionary<string, object?>
	{
	    ["command"] = "native.files.import.pick",
	    ["via"] = "photino.native",
	    ["count"] = entries.Count
	}, "clientsv2.native.files.import.pick.ok");
	// Success can carry an empty list if every path was blank, since only the raw path count is
	// checked above.
	return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsValue((IReadOnlyList<ClientsV2NativeFileEntry>)entries);
    }

    /// <summary>
    /// Called on demand from an entry's opener, not during the pick. It opens the file
    /// synchronously and wraps the stream in a completed task, so the caller owns and must dispose
    /// the stream. Open failures are logged and rethrown, unlike pick failures.
    /// </summary>
    private Task<Stream> OpenReadAsync(string path, string name, CancellationToken cancellationToken)
    {
	cancellationToken.ThrowIfCancellationRequested();
	// Logs only the length of the name, not the name itself.
	_logger?.LogDebugLazy(() => "native file import open start", (object[]?)null, () => new Dictionary<string, object?>
	{
	    ["command"] = "native.files.import.pick",
	    ["via"] = "photino.native",
	    ["fileNameLength"] = name.Length
	}, "clientsv2.native.files.import.open.start");
	try
	{
	    Stream stream = File.OpenRead(path);
	    _logger?.LogDebugLazy(() => "native file import open ok", (object[]?)null, () => new Dictionary<string, object?>
	    {
		["command"] = "native.files.import.pick",
		["via"] = "photino.native",
		["canSeek"] = stream.CanSeek,
		["length"] = stream.CanSeek ? stream.Length : null
	    }, "clientsv2.native.files.import.open.ok");
	    return Task.FromResult(stream);
	}
	catch (Exception ex)
	{
	    _logger?.LogError(ex, "native file import open failed", new Dictionary<string, object?>
	    {
		["command"] = "native.files.import.pick",
		["via"] = "photino.native",
		["exceptionType"] = ex.GetType().Name
	    }, "clientsv2.native.files.import.open.failed");
	    throw;
	}
    }

    /// <summary>
    /// Chooses by extension only, compared case-insensitively; e.g. "Scan.JPEG" yields image/jpeg,
    /// while an unlisted or missing extension such as "notes" falls through to
    /// application/octet-stream.
    /// </summary>
    private static string GuessMime(string fileName)
    {
	var ext = Path.GetExtension(fileName);
	if (ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
	{
	    return "application/pdf";
	}

	if (ext.Equals(".png", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/png";
	}

	if (ext.Equals(".jpg", StringComparison.OrdinalIgnoreCase) || ext.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/jpeg";
	}

	if (ext.Equals(".webp", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/webp";
	}

	if (ext.Equals(".gif", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/gif";
	}

	if (ext.Equals(".heic", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/heic";
	}

	if (ext.Equals(".heif", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/heif";
	}

	if (ext.Equals(".bmp", StringComparison.OrdinalIgnoreCase))
	{
	    return "image/bmp";
	}

	return "application/octet-stream";
    }
}
