using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Services;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Locales;

/// <summary>
/// Owns the ClientsV2 bridge locale behavior that should not be provided by generic bootstrap plumbing.
/// </summary>
public sealed class ClientsV2LocaleService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    /// <summary>
    /// Initializes the locale service with the bootstrap-owned shared service graph.
    /// </summary>
    /// <param name="bootstrap">The ClientsV2 bootstrap graph that owns locale and session state.</param>
    public ClientsV2LocaleService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    /// <summary>
    /// Restores the local client language from storage or applies the default English locale.
    /// </summary>
    public void InitializeFromStorage()
    {
        // A stored choice is applied without writing it back, because it is already in storage.
        if (_bootstrap.LocalStorage.TryGet<ClientLanguage>("LOCALE_LANG", out ClientLanguage language))
        {
            ApplyLanguage(language, false);
            return;
        }

        // With no stored value the app falls back to English, and that default is not persisted,
        // so a later explicit choice is the first thing written.
        ApplyLanguage(ClientLanguage.English, false);
    }

    /// <summary>
    /// Applies a locale selection from the browser bridge and returns the selected language.
    /// </summary>
    /// <param name="correlationId">The browser request correlation identifier.</param>
    /// <param name="payload">The bridge payload containing either a language code or language name.</param>
    /// <returns>The bridge invoke response containing the selected language.</returns>
    public BridgeInvokeResponse SetLanguage(string correlationId, JsonElement? payload)
    {
        if (!TryParseLanguage(payload, out ClientLanguage language, out string? error))
        {
            return new BridgeInvokeResponse(correlationId, false, null, error);
        }

        // Persist is true only here, for a language chosen through the bridge.
        ApplyLanguage(language, true);
        // The server mirror starts after the local apply, so its failure never changes what this
        // method returns.
        TryMirrorLanguageToServerBestEffort();

        JsonElement result = JsonSerializer.SerializeToElement(new
        {
            language = Enum.GetName(language),
            code = ToLanguageCode(language)
        }, ClientsV2BridgeJson.Options);

        return new BridgeInvokeResponse(correlationId, true, result);
    }

    /// <summary>
    /// Mirrors the bridge-selected locale to the owner. Best-effort: the local apply has
    /// already succeeded, and a signed-out client (null bearer) skips the call. Errors are
    /// logged and swallowed.
    /// </summary>
    /// <remarks>
    /// Fire-and-forget via a discarded task, so the bridge call does not wait for the
    /// owner round trip. <see cref="MirrorLanguageToServerAsync"/> catches and logs its own
    /// failures, so the discarded task never faults unobserved.
    /// </remarks>
    internal void TryMirrorLanguageToServerBestEffort()
    {
        // A signed-out client has no bearer, so no server write is started and the attempt counter
        // stays unchanged.
        if (_bootstrap.Session.Bearer is null)
        {
            return;
        }

        LocaleServerWriteAttempts++;
        // The language is read after ApplyLanguage, so it is the value just set.
        ClientLanguage language = _bootstrap.Locales.CurrentLanguage;
        _bootstrap.Logger.LogDebugLazy(() => "Mirroring locale to server.", null, () => new Dictionary<string, object>
        {
            ["language"] = language.ToString()
        }, "clientsv2.locale.sync");
        // The task is discarded on purpose; MirrorLanguageToServerAsync catches everything, so
        // there is no unobserved fault.
        _ = MirrorLanguageToServerAsync(language);
    }

    /// <summary>
    /// Test seam: an optional override for the owner locale write. Null uses the real
    /// server call.
    /// </summary>
    internal System.Func<ClientLanguage, Task>? LocaleServerWriter { get; set; }

    /// <summary>
    /// Test seam observable: how many locale server writes were started.
    /// </summary>
    internal int LocaleServerWriteAttempts { get; private set; }

    internal async Task MirrorLanguageToServerAsync(ClientLanguage language)
    {
        try
        {
            // When the test seam is set, the real server call is skipped entirely.
            if (LocaleServerWriter is not null)
            {
                await LocaleServerWriter(language).ConfigureAwait(false);
                return;
            }

            PelvaVo.Types.VoidResult<string> result = await _bootstrap.Server.SetUserLocaleAsync(language).ConfigureAwait(false);
            // A server-side error is only logged at debug level, because the local language is
            // already in effect.
            if (result.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(() => "Locale mirror to server returned an error.", null, () => new Dictionary<string, object>
                {
                    ["error"] = result.Error!
                }, "clientsv2.locale.sync.failed");
            }
        }
        catch (Exception ex)
        {
            _bootstrap.Logger.LogError(ex, "Failed to mirror locale to server.", null, "clientsv2.locale.sync.failed");
        }
    }

    /// <summary>
    /// Applies one language to both locale services and client storage.
    /// </summary>
    /// <param name="language">The language to apply.</param>
    /// <param name="persist">Whether the browser-selected locale should be persisted.</param>
    private void ApplyLanguage(ClientLanguage language, bool persist)
    {
        // Both the locale service and the session data are updated so they never disagree about
        // the current language.
        _bootstrap.Locales.CurrentLanguage = language;
        _bootstrap.Session.Data.Language = language;

        if (persist)
        {
            _bootstrap.LocalStorage.Set("LOCALE_LANG", language);
        }
    }

    /// <summary>
    /// Parses supported locale selector payload shapes.
    /// </summary>
    /// <param name="payload">The bridge payload to parse.</param>
    /// <param name="language">The parsed language when successful.</param>
    /// <param name="error">The validation error when parsing fails.</param>
    /// <returns><c>true</c> when a supported language was parsed; otherwise, <c>false</c>.</returns>
    private static bool TryParseLanguage(JsonElement? payload, out ClientLanguage language, out string? error)
    {
        language = ClientLanguage.English;
        error = null;

        if (payload is null || payload.Value.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            error = "Missing language payload.";
            return false;
        }

        // "code" wins over "language": when both are present, the name is never looked at, even if
        // the code is unsupported.
        if (payload.Value.TryGetProperty("code", out JsonElement codeElement))
        {
            string? code = codeElement.GetString();
            if (TryFromLanguageCode(code, out language))
            {
                return true;
            }

            error = $"Unsupported language code: {code ?? "(null)"}";
            return false;
        }

        if (payload.Value.TryGetProperty("language", out JsonElement languageElement))
        {
            string? name = languageElement.GetString();
            // Parsing is case-insensitive. Enum.TryParse also accepts numeric strings, so a value
            // like "1" maps to whatever member has that number.
            if (Enum.TryParse(name, true, out language))
            {
                return true;
            }

            error = $"Unsupported language name: {name ?? "(null)"}";
            return false;
        }

        error = "Expected \"code\" or \"language\" in locale.set payload.";
        return false;
    }

    /// <summary>
    /// Converts a language code into the ClientsV2 language enum.
    /// </summary>
    /// <param name="code">The language code to translate.</param>
    /// <param name="language">The supported language represented by the code.</param>
    /// <returns><c>true</c> when the language code is supported; otherwise, <c>false</c>.</returns>
    internal static bool TryFromLanguageCode(string? code, out ClientLanguage language)
    {
        // Codes are matched case-insensitively, so "FR" maps to fr; a null code falls to default
        // and returns false.
        switch (code?.ToLowerInvariant())
        {
            case "en":
                language = ClientLanguage.English;
                return true;
            case "fr":
                language = ClientLanguage.French;
                return true;
            case "es":
                language = ClientLanguage.Spanish;
                return true;
            default:
                language = ClientLanguage.English;
                return false;
        }
    }

    /// <summary>
    /// Converts the ClientsV2 language enum into its browser language code.
    /// </summary>
    /// <param name="language">The language enum to translate.</param>
    /// <returns>The browser language code.</returns>
    internal static string ToLanguageCode(ClientLanguage language)
        => language switch
        {
            ClientLanguage.French => "fr",
            ClientLanguage.Spanish => "es",
            _ => "en",
        };
}
