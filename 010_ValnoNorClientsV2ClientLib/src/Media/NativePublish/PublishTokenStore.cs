using System.Buffers;

namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

/// <summary>
/// Issues one-time publish tokens and consumes them when they are presented back.
/// </summary>
/// <remarks>
/// Each token is 32 random bytes, base64url-encoded. The store keeps the issued bytes with
/// their expiry, is bounded to <see cref="MaxOutstanding"/> entries, and expires unused
/// tokens after <see cref="Ttl"/> (30 s) on an injectable <see cref="TimeProvider"/>. A
/// fresh token is consumed on its first successful presentation.
/// </remarks>
public sealed class PublishTokenStore
{
    /// <summary>
    /// The cap on outstanding unconsumed tokens. An issue past it is refused rather than
    /// evicting a still-valid token.
    /// </summary>
    public const int MaxOutstanding = 16;

    /// <summary>
    /// How long an issued token stays usable; a token still unused at 30 s is pruned.
    /// </summary>
    public static readonly TimeSpan Ttl = TimeSpan.FromSeconds(30);

    /// <summary>Injectable clock so the single-use, expiry and capacity behaviour is deterministic.</summary>
    private readonly TimeProvider _time;

    /// <summary>Outstanding issues: the token bytes and their expiry.</summary>
    private readonly List<Entry> _entries = [];

    /// <summary>Every store operation enters here.</summary>
    private readonly object _gate = new();

    /// <summary>Wires the clock; defaults to the system clock.</summary>
    public PublishTokenStore(TimeProvider? time = null) => _time = time ?? TimeProvider.System;

    /// <summary>
    /// Issues one fresh publish token: 32 random bytes (crypto-random via
    /// <see cref="System.Security.Cryptography.RandomNumberGenerator"/>), base64url-
    /// encoded unpadded, recorded with a <see cref="Ttl"/> lifetime. Returns a 71009 error
    /// at the <see cref="MaxOutstanding"/> cap instead of evicting a valid token.
    /// </summary>
    public PelvaVo.Types.Result<string, string> Issue()
    {
        // The bytes are drawn and encoded before taking the lock, so the random draw never holds
        // up other store operations.
        byte[] raw = System.Security.Cryptography.RandomNumberGenerator.GetBytes(32);
        string token = System.Buffers.Text.Base64Url.EncodeToString(raw);
        lock (_gate)
        {
            DateTimeOffset now = _time.GetUtcNow();
            // Expired entries are pruned first so they do not count toward the cap; otherwise a
            // burst of stale tokens could refuse a fresh issue for up to 30 s.
            PruneExpired(now);
            if (_entries.Count >= MaxOutstanding)
            {
                return PelvaVo.Types.Result<string, string>.AsError(
                    "publish token capacity reached", NativePublishDebugCodes.TokenCapacity);
            }
            // The expiry is fixed at issue time: a token issued at 10:00:00 stays usable until
            // just before 10:00:30, and at exactly 10:00:30 it counts as expired.
            _entries.Add(new Entry(raw, now + Ttl));
        }
        return PelvaVo.Types.Result<string, string>.AsValue(token);
    }

    /// <summary>
    /// Consumes a presented token: decodes it and compares it with every outstanding
    /// entry. An undecodable, empty or too-long presentation matches nothing. A fresh
    /// match is removed and Valued true; an expired match fails as expired. Expired
    /// entries are pruned on every call. Typed errors distinguish rejected (71005) and
    /// expired (71006).
    /// </summary>
    public PelvaVo.Types.Result<bool, string> TryConsume(string token)
    {
        // Decoding into a fixed 32-byte buffer keeps every later comparison the same length as the
        // stored tokens.
        Span<byte> decoded = stackalloc byte[32];
        // The candidate stays all zeros when the decode fails, so the loop below still does one
        // comparison per entry.
        byte[] candidateBytes = new byte[32];
        bool wellFormed = TryDecode(token, decoded);
        if (wellFormed)
        {
            decoded.CopyTo(candidateBytes);
        }

        Entry? consumed = null;
        bool wasExpired = false;
        lock (_gate)
        {
            DateTimeOffset now = _time.GetUtcNow();
            // The loop never breaks early, so the work done depends on the entry count and not on
            // where a match sits.
            for (int i = 0; i < _entries.Count; i++)
            {
                // Compare against every entry in constant time; a malformed presentation
                // matches nothing.
                bool match = System.Security.Cryptography.CryptographicOperations.FixedTimeEquals(candidateBytes, _entries[i].Bytes);
                // This ANDs in the well-formed flag, so the zero-filled candidate from a failed
                // decode can never count as a match.
                match &= wellFormed;
                if (match)
                {
                    // The last matched entry wins the report.
                    consumed = _entries[i];
                    // Expiry is read here, before pruning, so an expired match can still be
                    // reported as expired and not as rejected.
                    wasExpired = now >= _entries[i].ExpiresAt;
                }
            }
            // Pruning runs after the match scan; if it ran before, an expired token would vanish
            // first and come back as rejected (71005) instead of expired (71006).
            PruneExpired(now);
            if (wellFormed && consumed is not null && !wasExpired)
            {
                // Only a fresh match is removed, which makes the token single-use; an expired
                // match is already gone after pruning.
                _entries.Remove(consumed);
            }
        }

        // A null token, an undecodable token, or an unknown token all give the same rejected
        // error.
        if (!wellFormed || consumed is null)
        {
            return PelvaVo.Types.Result<bool, string>.AsError("token rejected", NativePublishDebugCodes.TokenRejected);
        }
        if (wasExpired)
        {
            return PelvaVo.Types.Result<bool, string>.AsError("token expired", NativePublishDebugCodes.TokenExpired);
        }
        return PelvaVo.Types.Result<bool, string>.AsValue(true);
    }

    /// <summary>Drops every expired entry. Must be called with the gate held.</summary>
    private void PruneExpired(DateTimeOffset now)
    {
        // This is an in-place compaction that keeps issue order and does a single RemoveRange at
        // the end, with no allocation.
        int write = 0;
        for (int read = 0; read < _entries.Count; read++)
        {
            if (now >= _entries[read].ExpiresAt)
            {
                continue; // expired: drop it
            }
            if (write != read)
            {
                _entries[write] = _entries[read];
            }
            write++;
        }
        if (write < _entries.Count)
        {
            _entries.RemoveRange(write, _entries.Count - write);
        }
    }

    /// <summary>
    /// Strict, bounded decode of a presented token: rejects empty/overlong input and any
    /// input that does not decode completely to exactly 32 bytes. Any failure returns false
    /// without throwing.
    /// </summary>
    private static bool TryDecode(string? token, Span<byte> destination)
    {
        // 32 bytes unpadded is 43 chars; anything past the cap is not even attempted.
        if (string.IsNullOrEmpty(token) || token.Length > 128)
        {
            // A length over 128 is refused before decoding; a valid token is 43 characters.
            return false;
        }
        OperationStatus status = System.Buffers.Text.Base64Url.DecodeFromChars(
            token.AsSpan(), destination, out int charsConsumed, out int bytesWritten);
        // All three checks are needed: Done alone would accept a shorter token, and the
        // charsConsumed check rejects trailing input that was not consumed.
        return status == OperationStatus.Done
            && charsConsumed == token.Length
            && bytesWritten == destination.Length;
    }

    /// <summary>A bounded outstanding issue: the token bytes plus their expiry.</summary>
    private sealed class Entry
    {
        /// <summary>Captures the token bytes and their expiry.</summary>
        public Entry(byte[] bytes, DateTimeOffset expiresAt)
        {
            Bytes = bytes;
            ExpiresAt = expiresAt;
        }

        /// <summary>The issued token bytes.</summary>
        public byte[] Bytes { get; }

        /// <summary>The instant the token stops being usable.</summary>
        public DateTimeOffset ExpiresAt { get; }
    }
}
