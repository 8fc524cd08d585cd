/*
 * Keeps one pending bookings OAuth login, a provider and state pair, as JSON under a single fixed
 * storage key. Save overwrites any earlier record, the two load methods read it back so a returned
 * state can be matched to the provider that started it, and Clear removes it by setting the key to
 * null.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Persists an in-flight bookings OAuth login (provider and state) in local storage.
/// </summary>
internal static class ClientsV2BookingsOAuthPendingStore
{
    internal const string StorageKey = "CT-CLIENTSV2-BOOKINGS-OAUTH-PENDING";

    internal static void Save(ICtLocalStorageService storage, string provider, string state)
    {
        string json = JsonSerializer.Serialize(new PendingRecord(provider, state), ClientsV2BridgeJson.Options);
        storage.Set(StorageKey, json);
    }

    /// <summary>
    /// Returns false, with both outputs left empty, when nothing is stored or when either field is
    /// blank, so a half-filled record is never reported.
    /// </summary>
    internal static bool TryLoad(ICtLocalStorageService storage, out string provider, out string state)
    {
        provider = string.Empty;
        state = string.Empty;
        string json = storage.Get(StorageKey);
        if (string.IsNullOrWhiteSpace(json))
        {
            return false;
        }

        var rec = JsonSerializer.Deserialize<PendingRecord>(json, ClientsV2BridgeJson.Options);
        if (rec is null || string.IsNullOrWhiteSpace(rec.Provider) || string.IsNullOrWhiteSpace(rec.State))
        {
            return false;
        }

        provider = rec.Provider;
        state = rec.State;
        return true;
    }

    internal static bool TryLoadProviderForState(ICtLocalStorageService storage, string state, out string provider)
    {
        provider = string.Empty;
        if (!TryLoad(storage, out string p, out string stored))
        {
            return false;
        }

        // The comparison is ordinal and case-sensitive: a stored "abc" against an incoming "ABC"
        // gives false and an empty provider.
        if (!string.Equals(stored, state, StringComparison.Ordinal))
        {
            return false;
        }

        provider = p;
        return true;
    }

    internal static void Clear(ICtLocalStorageService storage)
    {
        storage.Set(StorageKey, null);
    }

    private sealed record PendingRecord(string Provider, string State);
}
