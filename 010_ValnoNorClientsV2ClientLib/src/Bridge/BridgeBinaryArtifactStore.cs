/*
 * Keeps byte arrays with their MIME type in memory under random ids, holding at most 16 entries of
 * up to 100 MiB each. Store evicts entries once the cap is reached, then adds the new one. TryTake
 * returns an entry and removes it, TryGet returns it and leaves it in place, and Release discards
 * it. A concurrent dictionary lets callers on different threads share one store.
 */
using System.Collections.Concurrent;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

public sealed class BridgeBinaryArtifactStore
{
    public const int MaxEntryCount = 16;
    public const int MaxBytesPerArtifact = 100 * 1024 * 1024;

    private readonly ConcurrentDictionary<string, ArtifactEntry> _entries = new();

    public string Store(byte[] bytes, string mimeType)
    {
        ArgumentException.ThrowIfNullOrEmpty(mimeType);
        if (bytes.Length > MaxBytesPerArtifact)
        {
            throw new ArgumentException($"Artifact exceeds maximum size of {MaxBytesPerArtifact} bytes.", nameof(bytes));
        }

        // Each pass removes the first key it can, until the count drops below the cap. Which entry
        // goes depends on the dictionary's enumeration order, not on its age. The IsEmpty check
        // ends the loop if other threads have already emptied the store.
        while (_entries.Count >= MaxEntryCount && !_entries.IsEmpty)
        {
            foreach (var evict in _entries.Keys)
            {
                if (_entries.TryRemove(evict, out _))
                {
                    break;
                }
            }
        }

        // The "N" format gives 32 hex digits with no hyphens, and that string is the only handle
        // callers get back.
        var id = Guid.NewGuid().ToString("N");
        _entries[id] = new ArtifactEntry(bytes, mimeType);
        return id;
    }

    public ArtifactEntry? TryTake(string artifactId)
    {
        if (string.IsNullOrWhiteSpace(artifactId))
        {
            return null;
        }

        return _entries.TryRemove(artifactId, out var entry) ? entry : null;
    }

    public ArtifactEntry? TryGet(string artifactId)
    {
        if (string.IsNullOrWhiteSpace(artifactId))
        {
            return null;
        }

        return _entries.TryGetValue(artifactId, out var entry) ? entry : null;
    }

    public bool Release(string artifactId) =>
        !string.IsNullOrWhiteSpace(artifactId) && _entries.TryRemove(artifactId, out _);

    public sealed record ArtifactEntry(byte[] Bytes, string MimeType);
}
