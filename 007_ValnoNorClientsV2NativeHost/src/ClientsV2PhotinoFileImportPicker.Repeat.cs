/*
 * Turns a native path-based file picker into a list of file entries that open lazily. PickAsync
 * asks the injected picker for paths and turns a thrown exception or an empty result into an error
 * result with a user-facing message. Otherwise it builds one entry per non-blank path, holding the
 * name, a MIME type guessed from the extension, an optional length and a deferred open delegate.
 * OpenReadAsync runs only when a caller invokes that delegate, so each file is opened at that
 * point rather than during the pick.
 */
using ValnoNor.ClientsV2.ClientLib.Native;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

public sealed class ClientsV2PhotinoFileImportPicker : INativeFileImportPicker
{
    private readonly INativeFilePicker _filePicker;
    private readonly ICtLogger? _logger;

    public ClientsV2PhotinoFileImportPicker(INativeFilePicker filePicker, ICtLogger? logger = null)
    {
        _filePicker = filePicker;
        _logger = logger;
    }

    /// <summary>
    /// Always reports true, without asking the wrapped picker whether a dialog can be shown.
    /// </summary>
    public bool IsAvailable => true;

    public async Task<Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>> PickAsync(
        string title,
        bool allowMultiple,
        IReadOnlyList<(string Name, string[] Patterns)> filters,
        CancellationToken cancellationToken = default)
    {
        // Stops before any logging or dialog if the caller has already cancelled.
        cancellationToken.ThrowIfCancellationRequested();
        _logger?.LogDebugLazy(
            () => "native file import pick start",
            data: () => new Dictionary<string, object?>
            {
                ["command"] = "native.files.import.pick",
                ["via"] = "photino.native",
                ["allowMultiple"] = allowMultiple,
                ["filterCount"] = filters?.Count ?? 0
            },
            eventName: "clientsv2.native.files.import.pick.start");

        IReadOnlyList<string> paths;
        try
        {
            paths = await _filePicker
                .PickFilesAsync(title, allowMultiple, filters, cancellationToken)
                .ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // Every exception from the picker ends here, including an OperationCanceledException
            // raised for the token, so callers see an error result rather than a thrown exception.
            _logger?.LogError(ex, "native file import pick failed", new Dictionary<string, object?>
            {
                ["command"] = "native.files.import.pick",
                ["via"] = "photino.native",
                ["exceptionType"] = ex.GetType().Name
            }, "clientsv2.native.files.import.pick.failed");
            return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsError("The file picker could not be opened.");
        }

        // An empty path list counts as the user dismissing the dialog and is returned as an error,
        // not as an empty success value.
        if (paths.Count == 0)
        {
            _logger?.LogDebugLazy(
                () => "native file import pick cancelled",
                data: () => new Dictionary<string, object?>
                {
                    ["command"] = "native.files.import.pick",
                    ["via"] = "photino.native"
                },
                eventName: "clientsv2.native.files.import.pick.cancelled");
            return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsError("Native file pick was cancelled.");
        }

        var entries = new List<ClientsV2NativeFileEntry>(paths.Count);
        foreach (var path in paths)
        {
            // Blank paths are skipped, so the result can be shorter than the path list: three
            // paths with one blank give two entries, and all-blank input gives a successful empty
            // list.
            if (string.IsNullOrWhiteSpace(path))
                continue;

            // The open delegate closes over this path so that each entry later opens its own file.
            var capturedPath = path;
            var name = Path.GetFileName(path);
            long? length = null;
            try
            {
                // The length stays null when reading it throws an IOException, such as a missing
                // file; other exceptions, such as access denied, propagate out of PickAsync.
                length = new FileInfo(path).Length;
            }
            catch (IOException)
            {
            }

            entries.Add(new ClientsV2NativeFileEntry(
                name,
                GuessMime(name),
                length,
                ct => OpenReadAsync(capturedPath, name, ct),
                null));
        }

        _logger?.LogDebugLazy(
            () => "native file import pick ok",
            data: () => new Dictionary<string, object?>
            {
                ["command"] = "native.files.import.pick",
                ["via"] = "photino.native",
                ["count"] = entries.Count
            },
            eventName: "clientsv2.native.files.import.pick.ok");

        return Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsValue(entries);
    }

    /// <summary>
    /// Opens the file synchronously and wraps the stream in a completed task, so an open failure is
    /// thrown from the call itself rather than returned as a faulted task. The caller owns the
    /// returned stream and must dispose it.
    /// </summary>
    private Task<Stream> OpenReadAsync(string path, string name, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _logger?.LogDebugLazy(
            () => "native file import open start",
            data: () => new Dictionary<string, object?>
            {
                ["command"] = "native.files.import.pick",
                ["via"] = "photino.native",
                ["fileNameLength"] = name.Length
            },
            eventName: "clientsv2.native.files.import.open.start");
        try
        {
            Stream stream = File.OpenRead(path);
            // Length is read only for seekable streams, because Length throws on streams that
            // cannot seek.
            _logger?.LogDebugLazy(
                () => "native file import open ok",
                data: () => new Dictionary<string, object?>
                {
                    ["command"] = "native.files.import.pick",
                    ["via"] = "photino.native",
                    ["canSeek"] = stream.CanSeek,
                    ["length"] = stream.CanSeek ? stream.Length : (long?)null
                },
                eventName: "clientsv2.native.files.import.open.ok");
            return Task.FromResult<Stream>(stream);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "native file import open failed", new Dictionary<string, object?>
            {
                ["command"] = "native.files.import.pick",
                ["via"] = "photino.native",
                ["exceptionType"] = ex.GetType().Name
            }, "clientsv2.native.files.import.open.failed");
            // After logging, the original exception is rethrown with its stack trace to whoever
            // invoked the entry's open delegate.
            throw;
        }
    }

    /// <summary>
    /// Maps the file extension to a MIME type, ignoring case: "Scan.JPEG" yields ".JPEG" and then
    /// "image/jpeg". A name with no extension or an unlisted one falls through to
    /// application/octet-stream.
    /// </summary>
    private static string GuessMime(string fileName)
    {
        var ext = Path.GetExtension(fileName);

        if (ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
            return "application/pdf";
        if (ext.Equals(".png", StringComparison.OrdinalIgnoreCase))
            return "image/png";
        if (ext.Equals(".jpg", StringComparison.OrdinalIgnoreCase)
            || ext.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            return "image/jpeg";
        if (ext.Equals(".webp", StringComparison.OrdinalIgnoreCase))
            return "image/webp";
        if (ext.Equals(".gif", StringComparison.OrdinalIgnoreCase))
            return "image/gif";
        if (ext.Equals(".heic", StringComparison.OrdinalIgnoreCase))
            return "image/heic";
        if (ext.Equals(".heif", StringComparison.OrdinalIgnoreCase))
            return "image/heif";
        if (ext.Equals(".bmp", StringComparison.OrdinalIgnoreCase))
            return "image/bmp";

        return "application/octet-stream";
    }
}
