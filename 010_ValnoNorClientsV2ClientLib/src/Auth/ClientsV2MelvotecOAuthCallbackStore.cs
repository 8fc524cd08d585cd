using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>
/// Persists the Melvotec OAuth callback (<c>sat</c> + <c>state</c>) across app restarts.
/// The WebView may be destroyed before the web app can process the deep link;
/// the stored callback is consumed when a pending login is resumed.
/// </summary>
internal static class ClientsV2MelvotecOAuthCallbackStore
{
    internal const string StorageKey = "CT-CLIENTSV2-MELVOTEC-OAUTH-CALLBACK";

    internal static bool TryLoad(ICtLocalStorageService storage, out string sat, out string state)
    {
        sat = string.Empty;
        state = string.Empty;
        var raw = storage.Get(StorageKey);
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        // Malformed JSON throws from Deserialize and is not caught here. Both sat and state must
        // be non-blank.
        var record = JsonSerializer.Deserialize<CallbackRecord>(raw, ClientsV2BridgeJson.Options);
        if (record is null || string.IsNullOrWhiteSpace(record.Sat) || string.IsNullOrWhiteSpace(record.State))
        {
            return false;
        }

        sat = record.Sat;
        state = record.State;
        return true;
    }

    internal static void Clear(ICtLocalStorageService storage)
    {
        // Clearing writes null under the key and does not check whether a value was there.
        storage.Set(StorageKey, null);
    }

    /// <summary>
    /// The callback is removed only after a successful load. An invalid record stays in storage.
    /// </summary>
    internal static bool TryConsume(ICtLocalStorageService storage, out string sat, out string state)
    {
        if (!TryLoad(storage, out sat, out state))
        {
            return false;
        }

        Clear(storage);
        return true;
    }

    /// <summary>
    /// Property names go through ClientsV2BridgeJson.Options, so stored JSON must match its naming
    /// policy.
    /// </summary>
    private sealed record CallbackRecord(string Sat, string State);
}
