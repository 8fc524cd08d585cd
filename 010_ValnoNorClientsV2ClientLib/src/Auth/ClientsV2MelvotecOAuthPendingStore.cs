/*
 * Saves and loads one pending OAuth login record, made of a session id, OAuth state and an
 * optional completion secret. It is stored as JSON under a single storage key. Save overwrites
 * that key, TryLoad reads and checks it, and Clear writes null to it.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>Persists OAuth session state across app restarts (embedded WebView may be destroyed).</summary>
internal static class ClientsV2MelvotecOAuthPendingStore
{
    internal const string StorageKey = "CT-CLIENTSV2-MELVOTEC-OAUTH-PENDING";

    /// <summary>
    /// Leaving out completionSecret stores a null secret, which TryLoad reports as an empty string.
    /// </summary>
    internal static void Save(ICtLocalStorageService storage, Guid sessionId, string oauthState, string? completionSecret = null)
    {
        var record = new PendingRecord(sessionId, oauthState, completionSecret);
        var json = JsonSerializer.Serialize(record, ClientsV2BridgeJson.Options);
        storage.Set(StorageKey, json);
    }

    /// <summary>
    /// Loads the same record but discards the completion secret.
    /// </summary>
    internal static bool TryLoad(ICtLocalStorageService storage, out Guid sessionId, out string oauthState)
    {
        return TryLoad(storage, out sessionId, out oauthState, out _);
    }

    internal static bool TryLoad(ICtLocalStorageService storage, out Guid sessionId, out string oauthState, out string completionSecret)
    {
        sessionId = Guid.Empty;
        oauthState = string.Empty;
        completionSecret = string.Empty;
        var raw = storage.Get(StorageKey);
        // Empty or whitespace-only storage counts as no pending login.
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        // Malformed JSON is not caught here, so the JsonException from JsonSerializer reaches the
        // caller.
        var record = JsonSerializer.Deserialize<PendingRecord>(raw, ClientsV2BridgeJson.Options);
        // A record needs a non-empty session id and non-blank state. Otherwise it is rejected, and
        // the out values stay empty.
        if (record is null || record.SessionId == Guid.Empty || string.IsNullOrWhiteSpace(record.State))
        {
            return false;
        }

        sessionId = record.SessionId;
        oauthState = record.State;
        // A record saved without a secret still loads, giving an empty string rather than null.
        completionSecret = record.CompletionSecret ?? string.Empty;
        return true;
    }

    internal static void Clear(ICtLocalStorageService storage)
    {
        storage.Set(StorageKey, null);
    }

    private sealed record PendingRecord(Guid SessionId, string State, string? CompletionSecret = null);
}
