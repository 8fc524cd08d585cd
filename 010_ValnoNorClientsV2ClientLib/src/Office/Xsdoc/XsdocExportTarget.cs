using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.ClientsV2.ClientLib.Native;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>
/// Desktop export target opened before the byte stream is written.
/// nativePath writes to a .part file, then publishes it by renaming it over the final path;
/// browserSink writes to the host's browser file sink; nativeShare writes a temp file and hands it to the OS share.
/// Abort/release removes the .part/temp. Diagnostics are metadata-only (never path/content).
/// </summary>
internal sealed class XsdocExportTarget : IAsyncDisposable
{
    private readonly ICtLogger _logger;
    private readonly string _format, _saveMode, _correlationId;
    private readonly Stream _stream;
    private readonly string? _partPath, _finalPath;
    private readonly string? _sharePath, _shareName, _mime;
    private readonly INativeFileShareHost? _shareHost;
    private readonly IClientsV2AbortableFileSink? _abortable;
    private bool _completed, _discarded;

    private XsdocExportTarget(ICtLogger logger, string format, string saveMode, string correlationId, Stream stream, string? partPath, string? finalPath, string? sharePath, string? shareName, string? mime, INativeFileShareHost? shareHost, IClientsV2AbortableFileSink? abortable)
    {
        this._logger = logger; this._format = format; this._saveMode = saveMode; this._correlationId = correlationId; this._stream = stream;
        this._partPath = partPath; this._finalPath = finalPath; this._sharePath = sharePath; this._shareName = shareName; this._mime = mime; this._shareHost = shareHost; this._abortable = abortable;
    }

    /// <summary>The writable stream the export is written to.</summary>
    public Stream Destination => this._stream;

    /// <summary>Opens the target for the given save mode; path and file-open failures map to Result errors.</summary>
    public static Result<XsdocExportTarget, string> Open(ICtLogger logger, string correlationId, string format, string extension, string? mime, string saveMode, string? savePath, string? fileSinkId, string? fileName, IClientsV2ExportFileSinkFactory? sinkFactory, INativeFileShareHost shareHost)
    {
        // nativePath: app/temp .part source
        if (saveMode == "nativePath")
        {
            var target = AppendExtension(savePath, extension);
            // Paths are checked before being made absolute; any colon other than the drive-letter
            // position is refused as an alternate data stream.
            if (!ClientsV2OfficeDriveXsdocService.IsAllowedScriptSavePath(target, extension) || target.StartsWith("content://", StringComparison.OrdinalIgnoreCase) || HasAlternateDataStream(target))
                return Result<XsdocExportTarget, string>.AsError("The export target path is not allowed.", 1);
            // Normalised after validation so the .part sits beside the exact final file that Move
            // later replaces.
            target = Path.GetFullPath(target);
            var part = target + ".part";
            // An existing .part that is a reparse point is refused so FileMode.Create never writes
            // through a link.
            if (IsReparsePoint(part)) return Result<XsdocExportTarget, string>.AsError("The export target path is not allowed.", 1);
            try
            {
                // FileShare.None keeps other writers off the .part until CompleteAsync renames it.
                return Result<XsdocExportTarget, string>.AsValue(new XsdocExportTarget(logger, format, saveMode, correlationId, new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None), part, target, null, null, null, null, null));
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return Result<XsdocExportTarget, string>.AsError("The export file could not be saved.", 3); }
        }

        // browserSink: the host's browser file sink
        if (saveMode == "browserSink")
        {
            if (sinkFactory is null) return Result<XsdocExportTarget, string>.AsError("Browser file sink is not available on this host.", 2);
            var sink = sinkFactory.OpenBrowserSink(fileSinkId, correlationId);
            // A sink that is not abortable gets a null here, so DiscardAsync can only close its
            // stream.
            return Result<XsdocExportTarget, string>.AsValue(new XsdocExportTarget(logger, format, saveMode, correlationId, sink, null, null, null, null, null, null, sink as IClientsV2AbortableFileSink));
        }

        // nativeShare: temp file handed to the OS share on completion
        if (!shareHost.IsAvailable) return Result<XsdocExportTarget, string>.AsError("Native file share is not available on this host.", 2);
        var shareName = ShareName(fileName, extension);
        var sharePath = shareHost.CreateTempFilePath(shareName);
        try
        {
            return Result<XsdocExportTarget, string>.AsValue(new XsdocExportTarget(logger, format, saveMode, correlationId, new FileStream(sharePath, FileMode.Create, FileAccess.Write, FileShare.None), null, null, sharePath, shareName, mime, shareHost, null));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return Result<XsdocExportTarget, string>.AsError("The export file could not be saved.", 3); }
    }

    /// <summary>Flushes and publishes. For nativePath: the .part is renamed over the final path. For share: the temp file is handed to the share host; a failed handoff removes it and reports an error.</summary>
    public async Task<VoidResult<string>> CompleteAsync(CancellationToken cancellationToken)
    {
        // Captured before flush and dispose, since Position is unreadable once the stream is
        // closed; non-seekable sinks log 0 bytes.
        var bytes = this._stream.CanSeek ? this._stream.Position : 0L;
        try
        {
            await this._stream.FlushAsync(cancellationToken).ConfigureAwait(false);
            // File streams must be closed before the rename or handoff, or the file is still
            // locked; browser sinks stay open until DisposeAsync.
            if (this._finalPath != null || this._sharePath != null) await this._stream.DisposeAsync().ConfigureAwait(false);
            // Overwrite is true, so an existing final file is replaced in one move.
            if (this._finalPath != null) File.Move(this._partPath!, this._finalPath, true);
            else if (this._shareHost != null)
            {
                var handoff = await this._shareHost.ShareFileAsync(this._sharePath!, this._mime!, this._shareName!, cancellationToken).ConfigureAwait(false);
                // Marked discarded so a later DisposeAsync does not try to clean up or dispose
                // again.
                if (handoff.IsError) { DeleteQuiet(_sharePath); this._discarded = true; this.Log("clientsv2.office.xsdoc.export.failed", bytes, "XSDOC_EXPORT_SAVE_FAILED"); return new VoidResult<string>("The export file could not be saved.", 3); }
            }
            // Set only after publishing succeeded; until then DisposeAsync removes the leftover
            // file.
            this._completed = true;
            this.Log("clientsv2.office.xsdoc.export.saved", bytes, null);
            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException) { await this.DiscardAsync().ConfigureAwait(false); throw; }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { await this.DiscardAsync().ConfigureAwait(false); this.Log("clientsv2.office.xsdoc.export.failed", bytes, "XSDOC_EXPORT_SAVE_FAILED"); return new VoidResult<string>("The export file could not be saved.", 3); }
    }

    /// <summary>Aborts the operation and removes the .part/temp file (adapter abort/release path).</summary>
    public async Task DiscardAsync()
    {
        // Idempotent: repeated calls and calls after a successful completion do nothing.
        if (this._discarded || this._completed) return;
        this._discarded = true;
        // best-effort sink abort
        this._abortable?.Abort();
        // best-effort stream close, swallowed non-fatally
        try { await this._stream.DisposeAsync().ConfigureAwait(false); } catch (Exception ex) when (ex is IOException or ObjectDisposedException) { }
        // Deletes whichever of the two paths this mode set; the other is null and skipped.
        DeleteQuiet(_partPath); DeleteQuiet(_sharePath);
    }

    /// <summary>If the caller drops the target without CompleteAsync (cancel/abort), the .part/temp is removed.</summary>
    public async ValueTask DisposeAsync()
    {
        // An unfinished target is always discarded, which also closes its stream.
        if (!this._completed) { await this.DiscardAsync().ConfigureAwait(false); return; }
        // nativePath and nativeShare streams were already closed by CompleteAsync.
        if (this._finalPath != null || this._sharePath != null) return;
        // best-effort dispose
        try { await this._stream.DisposeAsync().ConfigureAwait(false); } catch (ObjectDisposedException) { }
    }

    // metadata only: never path or content.
    private void Log(string eventName, long bytes, string? errorCode) => this._logger.LogDebugLazy(() => $"xsdoc export {eventName}", null, () => new()
    {
        ["correlationId"] = this._correlationId,
        ["format"] = this._format,
        ["saveMode"] = this._saveMode,
        ["bytes"] = bytes,
        ["pathLength"] = (this._finalPath ?? this._sharePath)?.Length ?? 0,
        ["errorCode"] = errorCode
    }, eventName);

    // appends the extension when the path does not already end with it.
    private static string AppendExtension(string? path, string extension) => !string.Equals(Path.GetExtension(path!), extension, StringComparison.OrdinalIgnoreCase) ? path + extension : path!;
    /// <summary>
    /// Index 1 is allowed as a drive-letter colon, e.g. "C:\x" passes but "C:\x:s" or "x:y" does
    /// not.
    /// </summary>
    private static bool HasAlternateDataStream(string path) { for (var colon = path.IndexOf(':'); colon >= 0; colon = path.IndexOf(':', colon + 1)) if (colon != 1) return true; return false; }
    /// <summary>
    /// A missing path or unreadable attributes count as not a reparse point.
    /// </summary>
    private static bool IsReparsePoint(string path) { try { return File.GetAttributes(path).HasFlag(FileAttributes.ReparsePoint); } catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return false; } }
    /// <summary>
    /// Keeps only the file-name part and replaces invalid characters, e.g. " a/b.txt " with ".pdf"
    /// gives "b.pdf"; blank, "." or ".." become "document".
    /// </summary>
    private static string ShareName(string? fileName, string extension) { var n = string.IsNullOrWhiteSpace(fileName) ? "document" : Path.GetFileName(fileName.Trim()); foreach (var c in Path.GetInvalidFileNameChars()) n = n.Replace(c, '_'); if (string.IsNullOrWhiteSpace(n) || n == "." || n == "..") n = "document"; return !string.Equals(Path.GetExtension(n), extension, StringComparison.OrdinalIgnoreCase) ? Path.GetFileNameWithoutExtension(n) + extension : n; }
    private static void DeleteQuiet(string? path) { if (string.IsNullOrEmpty(path)) return; // best-effort temp cleanup
    try { File.Delete(path); } catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { } }
}
