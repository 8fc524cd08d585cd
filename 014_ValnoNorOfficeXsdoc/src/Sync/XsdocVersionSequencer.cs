/*
 * Offer and AdvanceTo both move Head and then call Drain, which discards buffered versions at or
 * below Head and releases the run that now follows Head. Gap reports the missing range and when it
 * opened.
 */
namespace ValnoNor.Office.Xsdoc.Sync;

public readonly record struct XsdocVersionGap(long From, long To, DateTimeOffset Since);

/// Delivers versions contiguously, buffering ahead-of-order events until the gap fills.
public sealed class XsdocEventSequencer<T> {
    readonly SortedDictionary<long, T> _buffer = new();
    readonly int _maxBuffered;
    DateTimeOffset? _gapSince;

    public XsdocEventSequencer(long headVersion, int maxBuffered = 1024) {
        Head = headVersion;
        // A cap below 1 is raised to 1.
        _maxBuffered = Math.Max(1, maxBuffered);
    }

    public long Head { get; private set; }

    public int BufferedCount => _buffer.Count;

    public XsdocVersionGap? Gap => _buffer.Count > 0 && _gapSince is { } since
        ? new(Head + 1, FirstBuffered() - 1, since)
        : null;

    public IReadOnlyList<T> Offer(long version, T item, DateTimeOffset now) {
        if (version <= Head) return [];
        // A duplicate future version keeps its first item; once the buffer passes the cap, the
        // highest versions are evicted first.
        if (version > Head + 1) {
            _buffer.TryAdd(version, item);
            _gapSince ??= now;
            while (_buffer.Count > _maxBuffered) _buffer.Remove(_buffer.Keys.Last());
            return [];
        }
        var ready = new List<T> { item };
        Head = version;
        Drain(ready);
        return ready;
    }

    /// Adopt a snapshot's head, release every buffered event the gap no longer shadows.
    public IReadOnlyList<T> AdvanceTo(long headVersion, DateTimeOffset now) {
        // Head never moves backward; if events stay buffered after draining, the gap timer
        // restarts at now.
        if (headVersion > Head) Head = headVersion;
        var ready = new List<T>();
        Drain(ready);
        if (_buffer.Count > 0) _gapSince = now;
        return ready;
    }

    void Drain(List<T> ready) {
        // AdvanceTo can jump past buffered keys, and leaving them in place would make Gap's range
        // inverted.
        foreach (var stale in _buffer.Keys.Where(v => v <= Head).ToList()) _buffer.Remove(stale);
        // Example: Head is 5 with 7 and 8 buffered; offering 6 yields 6, 7, 8 and leaves Head at
        // 8.
        while (_buffer.Remove(Head + 1, out T? next)) {
            ready.Add(next);
            Head++;
        }
        if (_buffer.Count == 0) _gapSince = null;
    }

    long FirstBuffered() {
        foreach (var key in _buffer.Keys) return key;
        return Head + 1;
    }
}
