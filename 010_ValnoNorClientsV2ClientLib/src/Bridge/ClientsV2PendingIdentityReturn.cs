namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>
/// Tracks a fresh WebView2 sign-in round-trip (Identity → host → ClientsV2) so we only
/// converge ignition when explicitly requested — not on every cached session restart.
/// </summary>
public sealed class ClientsV2PendingIdentityReturn
{
    public static ClientsV2PendingIdentityReturn Default { get; } = new();

    /// <summary>Marker max age — covers a normal OAuth/MSAL round-trip plus session priming.</summary>
    public static readonly TimeSpan Ttl = TimeSpan.FromMinutes(30);

    private readonly TimeProvider _timeProvider;
    private readonly object _gate = new();
    private DateTimeOffset? _markedAt;

    public ClientsV2PendingIdentityReturn(TimeProvider? timeProvider = null)
    {
        _timeProvider = timeProvider ?? TimeProvider.System;
    }

    public void Mark()
    {
        Mark(_timeProvider.GetUtcNow());
    }

    /// <summary>
    /// A later Mark overwrites the earlier one and restarts the TTL window.
    /// </summary>
    public void Mark(DateTimeOffset now)
    {
        lock (_gate)
        {
            _markedAt = now;
        }
    }

    /// <summary>Returns true at most once per <see cref="Mark"/> and clears the marker.</summary>
    public bool TryConsume()
    {
        return TryConsume(_timeProvider.GetUtcNow());
    }

    /// <summary>Returns true at most once per <see cref="Mark"/> and clears the marker.</summary>
    public bool TryConsume(DateTimeOffset now)
    {
        lock (_gate)
        {
            // The marker is cleared even when expired, so a stale mark cannot be consumed later.
            var markedAt = _markedAt;
            _markedAt = null;
            // A mark exactly 30 minutes old still counts; 30 minutes and one tick does not.
            return markedAt is { } value && now - value <= Ttl;
        }
    }
}
