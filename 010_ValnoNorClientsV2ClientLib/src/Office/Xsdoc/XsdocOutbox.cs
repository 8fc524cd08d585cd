using System.Text;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Types;
using ValnoNor.Office.Xsdoc.Validation;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>
/// Client-owned autosave pipeline for the trusted viewer. Every edit snapshot diffs the
/// <i>last server-acknowledged</i> source (not the previous snapshot — the block may coalesce) into
/// exactly one <see cref="XsdocTextDelta"/>, sent as one batch carrying the expected version.
/// Retries re-send the identical batch (server dedupes by client batch id). A new batch is allowed
/// only after the prior one is acknowledged. On acknowledgement the server document becomes the new
/// base. Offline retries back off 1,2,5,10,30s; terminal rejections read-only it. Diffed inserts are
/// byte-capped at a safety net (256 KB by default), cut back ({begin,end} boundary first, '\n'
/// fallback) to the first cut whose applied source still validates, else at the byte cap itself.
/// </summary>
internal sealed class XsdocOutbox : IDisposable
{
    // Marker the inserts are cut on.
    private const string SectionEnd = "\\end{xssection}\n";

    // Bounds on the repair search: the first viable candidate is almost always the nearest
    // section end, so scanning the whole document source would be O(N × scan) with no gain.
    private const int MaxSectionCandidates = 32;
    private const int MaxLineCandidates = 8;

    private readonly Func<XsdocOutboxBatch, CancellationToken, Task<XsdocOutboxReply>> _send;
    private readonly Func<TimeSpan, CancellationToken, Task> _delay;
    private readonly Action<string>? _onStatus;
    private readonly Func<string, bool> _isValid;
    private readonly int _maxInsertBytes;
    private readonly CancellationTokenSource _cts = new();
    private readonly object _gate = new();
    private string _ackedSource;
    private long _ackedVersion;
    private string _pending;
    private string? _lastError;
    private string _status = XsdocOutboxStatus.Saved;
    private bool _running;
    private bool _disposed;
    private Task _pump = Task.CompletedTask;

    internal static readonly TimeSpan[] BackoffSchedule =
        [TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(5),
         TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(30)];

    /// <param name="maxInsertBytes">
    /// Diffed-insert safety net (256 KB by default, never below 16 bytes). The cut keeps surrogate
    /// pairs together and the candidate cuts are validated.</param>
    /// <param name="isValid">Test seam: cut candidates are checked with the same validator as the relay.</param>
    public XsdocOutbox(
        string ackedSource,
        long ackedVersion,
        Func<XsdocOutboxBatch, CancellationToken, Task<XsdocOutboxReply>> send,
        Func<TimeSpan, CancellationToken, Task>? delay = null,
        Action<string>? onStatus = null,
        int maxInsertBytes = 262_144,
        Func<string, bool>? isValid = null)
    {
        // The default validator is the same source validation the document format uses, so a cut
        // is accepted only when the whole applied source passes it.
        _isValid = isValid ?? (source => XsdocValidator.ValidateSource(source).IsValid);
        _ackedSource = ackedSource;
        _ackedVersion = ackedVersion;
        _pending = ackedSource;
        _send = send;
        _delay = delay ?? Task.Delay;
        _onStatus = onStatus;
        // The cap has a floor of 16 bytes so a tiny or negative cap still leaves room for a small
        // prefix. It is also enough to hold any one UTF-8 char.
        _maxInsertBytes = Math.Max(16, maxInsertBytes);
    }

    public string Status { get { lock (_gate) return _status; } }

    public long AckedVersion { get { lock (_gate) return _ackedVersion; } }

    /// <summary>Last server-acknowledged source — the diff base for the next save.</summary>
    public string AckedSource { get { lock (_gate) return _ackedSource; } }

    public string? LastError { get { lock (_gate) return _lastError; } }

    /// <summary>True while unacknowledged edits exist.</summary>
    public bool HasUnsavedChanges
    {
        // Ordinal comparison is used because any char-level edit counts as unsaved.
        get { lock (_gate) return !string.Equals(_pending, _ackedSource, StringComparison.Ordinal); }
    }

    /// <summary>Records the newest snapshot and kicks the pump (no-op once read-only/disposed).</summary>
    public void Submit(string source)
    {
        lock (_gate)
        {
            if (_disposed || XsdocOutboxStatus.IsTerminal(_status))
            {
                return;
            }

            _pending = source;
            // At most one pump runs at a time. A running pump picks up the new _pending on its
            // next diff.
            if (!_running)
            {
                _running = true;
                _pump = Task.Run(PumpAsync);
            }
        }
    }

    /// <summary>
    /// This returns the current pump task. A Submit that starts a new pump afterward is not covered
    /// by the returned task.
    /// </summary>
    public Task WhenIdleAsync() { lock (_gate) return _pump; }

    /// <summary>A host-driven read-only verdict (e.g. cluster rejection from the relay).</summary>
    public void MarkReadOnly(string? message = null) => Stop(XsdocOutboxStatus.ReadOnly, message);

    public void Dispose()
    {
        lock (_gate)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }

        // Cancel is called outside the lock so the callbacks the token triggers can't deadlock on
        // _gate. It wakes both a pending send and a backoff delay.
        try { _cts.Cancel(); } catch (ObjectDisposedException) { }
    }

    /// <summary>
    /// Trims a diffed insert that busts the byte cap. Candidates all end within the cap — section
    /// end markers first (a cut just past or just before one), lines second. The first candidate
    /// whose applied source still validates is sent with its actual insert; when none does, the
    /// insert is cut at the byte cap itself.
    /// </summary>
    internal static XsdocTextDelta LimitInsert(
        XsdocTextDelta op,
        int maxBytes,
        string baseSource,
        Func<string, bool> isValid)
    {
        var insert = op.Insert;
        // Inserts within the cap go out unchanged, and no validation is done for them.
        if (Encoding.UTF8.GetByteCount(insert) <= maxBytes)
        {
            return op;
        }

        var cap = ByteCappedLength(insert, maxBytes);
        foreach (var at in CutCandidates(insert, cap))
        {
            var limited = new XsdocTextDelta(op.From, op.To, insert[..at]);
            var applied = XsdocTextDelta.Apply(baseSource, limited);
            if (applied.IsSuccess && isValid(applied.Value))
            {
                return limited;
            }
        }

        // None of the candidates validated, so fall back to the largest prefix that fits the
        // budget. This prefix never splits a surrogate pair, but the result may not validate.
        return new XsdocTextDelta(op.From, op.To, insert[..cap]);
    }

    /// <summary>
    /// Lazy cut candidates, best first and bounded: around each section end marker at or before the
    /// cap (nearest first, up to <see cref="MaxSectionCandidates"/>), then line endings at or before
    /// it, up to <see cref="MaxLineCandidates"/>. "At or before the cap" is what keeps every
    /// candidate inside the byte budget.
    /// </summary>
    private static IEnumerable<int> CutCandidates(string insert, int cap)
    {
        var seen = new HashSet<int>();
        var tried = 0;
        for (var start = cap; tried < MaxSectionCandidates && start > 0;)
        {
            // LastIndexOf takes the last char index to inspect, so cap-1 looks only at markers
            // that start before the cap. The forward check below still keeps the marker's end
            // within the cap.
            var from = Math.Min(start, insert.Length) - 1;
            var end = from >= 0 ? insert.LastIndexOf(SectionEnd, from, StringComparison.Ordinal) : -1;
            if (end < 0)
            {
                break;
            }

            // The cut just past the marker comes first when it stays within the cap, then the one
            // just before it.
            var forward = end + SectionEnd.Length;
            if (forward <= cap && seen.Add(forward))
            {
                yield return forward;
                tried++;
            }

            // A cut at 0 would send an empty insert, so a marker at the very start is only used
            // via its forward cut.
            if (end > 0 && seen.Add(end))
            {
                yield return end;
                tried++;
            }

            // Resume the search before this marker so the next hit is the next one back, nearest
            // first.
            start = end;
        }

        var lines = 0;
        for (var before = cap; lines < MaxLineCandidates && before > 0;)
        {
            var at = insert.LastIndexOf('\n', before - 1);
            if (at < 0)
            {
                break;
            }

            // Cut after the '\n' so the newline stays in the prefix. A forward cut past a section
            // end also ends in '\n', so seen drops the duplicate.
            if (seen.Add(at + 1))
            {
                yield return at + 1;
                lines++;
            }

            before = at;
        }
    }

    /// <summary>Largest prefix length whose UTF-8 encoding fits <paramref name="maxBytes"/> (never split a surrogate pair).</summary>
    private static int ByteCappedLength(string insert, int maxBytes)
    {
        var bytes = 0;
        var i = 0;
        while (i < insert.Length)
        {
            bool pair = char.IsHighSurrogate(insert[i]) && i + 1 < insert.Length && char.IsLowSurrogate(insert[i + 1]);
            // These are the UTF-8 sizes per char: ASCII is 1 byte, below 0x800 is 2, other BMP
            // chars are 3, and a valid surrogate pair is 4. Example: with maxBytes 5, "aé😀" fits
            // "aé" (3 bytes), and the pair would make 7, so the result is 2.
            int size = pair ? 4 : insert[i] < 0x80 ? 1 : insert[i] < 0x800 ? 2 : 3;
            if (bytes + size > maxBytes)
            {
                break;
            }

            bytes += size;
            i += pair ? 2 : 1;
        }

        return i;
    }

    private async Task PumpAsync()
    {
        XsdocOutboxBatch? inflight = null;
        var attempt = 0;
        while (true)
        {
            XsdocOutboxReply reply;

            if (inflight is null)
            {
                string baseSourceSnapshot;
                long snapshotVersion;

                // Only a transition into "saved" is reported.
                bool statusSnapshot = false;
                XsdocTextDelta? diff;
                lock (_gate)
                {
                    // Once disposed or terminal, the pump exits without sending, even if edits are
                    // still pending.
                    if (_disposed || XsdocOutboxStatus.IsTerminal(_status))
                    {
                        _running = false;
                        return;
                    }

                    baseSourceSnapshot = _ackedSource;
                    snapshotVersion = _ackedVersion;
                    // The diff is always taken against the acknowledged source, not the previous
                    // snapshot. Several Submit calls made while a batch is in flight collapse into
                    // one delta here. Only the newest _pending counts.
                    diff = XsdocTextDelta.Diff(_ackedSource, _pending);
                    if (diff is null)
                    {
                        _running = false;
                        _lastError = null;
                        // A callback happens only on a real transition into Saved, and it is
                        // raised after the lock is released.
                        statusSnapshot = _status != XsdocOutboxStatus.Saved;
                        _status = XsdocOutboxStatus.Saved;
                    }
                }

                if (diff is null)
                {
                    if (statusSnapshot)
                    {
                        _onStatus?.Invoke(XsdocOutboxStatus.Saved);
                    }

                    return;
                }

                // A batch id is made only when a new batch is built. Retries loop with inflight
                // still set, so they re-send the same id and version, which lets the server dedupe
                // them.
                inflight = new XsdocOutboxBatch(
                    snapshotVersion,
                    Guid.NewGuid().ToString("N"),
                    LimitInsert(diff, _maxInsertBytes, baseSourceSnapshot, _isValid));

                // Saving is reported only for a fresh batch. Retries of the same batch keep the
                // Offline status set by the backoff path.
                if (attempt == 0)
                {
                    SetStatus(XsdocOutboxStatus.Saving, null);
                }
            }

            try
            {
                reply = await _send(inflight!, _cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested)
            {
                EndRun();
                return;
            }

            if (reply.Kind == XsdocOutboxReplyKind.Acked)
            {
                // Apply the possibly trimmed op, not the full diff, so the new base matches what
                // the server stored. Any cut-off tail shows up again in the next Diff and goes out
                // as a further batch.
                var acked = XsdocTextDelta.Apply(AckedSource, inflight!.Op);
                if (!acked.IsSuccess)
                {
                    // The server acknowledged a document our base cannot reproduce — never write
                    // a corrupt base; go read-only instead.
                    Stop(XsdocOutboxStatus.Conflict, acked.Error?.Message);
                    return;
                }

                lock (_gate)
                {
                    _ackedSource = acked.Value;
                    _ackedVersion = reply.Version;
                }

                inflight = null;
                attempt = 0;
                continue;
            }

            if (reply.Kind == XsdocOutboxReplyKind.Retry)
            {
                SetStatus(XsdocOutboxStatus.Offline, reply.Message);
                try
                {
                    // attempt is clamped to the last slot. Attempt 0 waits 1s, attempt 3 waits
                    // 10s, and attempt 4 and every later one wait 30s.
                    await _delay(BackoffSchedule[Math.Min(attempt, BackoffSchedule.Length - 1)], _cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    EndRun();
                    return;
                }

                attempt++;
                continue;
            }

            Stop(StatusForRejection(reply.ErrorCode), reply.Message);
            return;
        }
    }

    /// <summary>Rejections the client can act on get their own status; everything else is generic read-only.</summary>
    private static string StatusForRejection(string? code) => code switch
    {
        XsdocErrorCodes.VersionConflict => XsdocOutboxStatus.Conflict,
        XsdocErrorCodes.Invalid => XsdocOutboxStatus.Invalid,
        XsdocErrorCodes.TooLarge => XsdocOutboxStatus.TooLarge,
        _ => XsdocOutboxStatus.ReadOnly,
    };

    private void EndRun()
    {
        lock (_gate)
        {
            _running = false;
        }
    }

    private void Stop(string status, string? message)
        => SetStatus(status, message, endRun: true);

    private void SetStatus(string status, string? message, bool endRun = false)
    {
        lock (_gate)
        {
            if (endRun)
            {
                _running = false;
            }

            // Terminal states stick — a later reply must not flip the gate back.
            if (XsdocOutboxStatus.IsTerminal(_status) && status != _status)
            {
                return;
            }

            _lastError = message;
            // Repeating the current status only refreshes the message and raises no callback.
            if (_status == status)
            {
                return;
            }

            _status = status;
        }

        // The host callback runs outside the lock so the host may call back into this object
        // without deadlocking.
        _onStatus?.Invoke(status);
    }
}
