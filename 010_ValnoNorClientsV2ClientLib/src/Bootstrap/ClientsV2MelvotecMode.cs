using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;
using PelvaVo.Models;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Resolves the client mode (<see cref="ClientsV2MelvotecModeId"/>) from <c>melvotec_mode.json</c>.
/// </summary>
public sealed class ClientsV2MelvotecMode
{
    /// <summary>
    /// Application mode file basename.
    /// </summary>
    public const string FileName = "melvotec_mode.json";
    /// <summary>Application mode file relative path.</summary>
    public const string RelativePath = $"EnvData/{FileName}";

    /// <summary>Desktop ValnoNor mode value.</summary>
    public const string ValnoNorValue = "valnonor";
    /// <summary>VelleRex mode value.</summary>
    public const string VelleRexAppValue = "vellerexapp";
    /// <summary>Melvotec Office mode value.</summary>
    public const string XsOfficeValue = "xsoffice";

    /// <summary>
    /// Caps how much of an unknown raw value is copied into the warning text, so a long file value
    /// cannot swell the logs.
    /// </summary>
    const int MaxRawEchoLength = 64;

    /// <summary>
    /// Only the factory methods build instances, so every instance has a Source and a Warning that
    /// is null or set.
    /// </summary>
    ClientsV2MelvotecMode(ClientsV2MelvotecModeId requested, string source, string? warning)
    {
        Requested = requested;
        Source = source;
        Warning = warning;
    }

    /// <summary>
    /// Lazily resolved from <c>EnvData/melvotec_mode.json</c> on disk first, then from an embedded copy.
    /// </summary>
    public static ClientsV2MelvotecMode Current => CurrentLazy.Value;

    /// <summary>
    /// Raw requested mode.
    /// </summary>
    public ClientsV2MelvotecModeId Requested { get; }

    /// <summary>
    /// Mode after subset fallback (<see cref="ToEffective"/>).
    /// </summary>
    public ClientsV2MelvotecModeId Effective => ToEffective(Requested);

    /// <summary>Token spelling of <see cref="Requested"/> (<c>valnonor</c>, …).</summary>
    public string RequestedValue => ToValue(Requested);

    /// <summary>Token spelling of <see cref="Effective"/>.</summary>
    public string EffectiveValue => ToValue(Effective);

    /// <summary>
    /// Whether the resolved mode hosts the VelleRex sub-app brand.
    /// </summary>
    public bool IsVelleRexApp =>
        Effective is ClientsV2MelvotecModeId.VelleRexApp;

    /// <summary>Application identity bundle for native shell, OAuth defaults, and mobile redirect URIs.</summary>
    public ClientsV2MelvotecBrand Brand => ClientsV2MelvotecBrand.For(Effective);

    /// <summary>
    /// Where the mode came from (file path, embedded resource name, "error" or a default label),
    /// used for logging.
    /// </summary>
    public string Source { get; }

    /// <summary>
    /// Non-null whenever the mode fell back to ValnoNor because the value was missing, unknown,
    /// unreadable or not valid JSON.
    /// </summary>
    public string? Warning { get; }

    /// <summary>
    /// Never throws. Null, empty or whitespace gives ValnoNor with a "missing" warning, and an
    /// unknown token gives ValnoNor with an "unknown" warning.
    /// </summary>
    public static ClientsV2MelvotecMode Resolve(string? raw, string source = "value")
    {
        var normalized = raw?.Trim().ToLowerInvariant() ?? string.Empty;
        if (normalized.Length == 0)
            return new ClientsV2MelvotecMode(ClientsV2MelvotecModeId.ValnoNor, source, "xsMode missing; using valnonor");

        if (TryParse(normalized, out var parsed))
            return new ClientsV2MelvotecMode(parsed, source, null);

        // A 100-character value is cut to its first 64 characters before the JSON quoting below.
        var echo = normalized.Length > MaxRawEchoLength
            ? normalized[..MaxRawEchoLength]
            : normalized;
        // JSON serialization quotes and escapes the echo, so control characters in the file cannot
        // break the log line.
        return new ClientsV2MelvotecMode(ClientsV2MelvotecModeId.ValnoNor, source, $"Unknown xsMode {JsonSerializer.Serialize(echo)}; using valnonor");
    }

    /// <summary>
    /// A root that is not an object, or an xsMode that is missing or not a string, is treated like
    /// a missing value rather than an error.
    /// </summary>
    public static ClientsV2MelvotecMode FromJson(string? json, string source = "json")
    {
        if (string.IsNullOrWhiteSpace(json))
            return Resolve(null, source);
        try
        {
            using var doc = JsonDocument.Parse(json);
            var raw = doc.RootElement.ValueKind == JsonValueKind.Object
                && doc.RootElement.TryGetProperty("xsMode", out var modeElement)
                && modeElement.ValueKind == JsonValueKind.String
                    ? modeElement.GetString()
                    : null;
            return Resolve(raw, source);
        }
        catch (JsonException)
        {
            // Parse errors are caught here so startup goes on as ValnoNor instead of failing.
            return new ClientsV2MelvotecMode(ClientsV2MelvotecModeId.ValnoNor, source, $"{FileName} is not valid JSON; using valnonor");
        }
    }

    /// <summary>
    /// Token dispatch: <c>valnonor</c> | <c>vellerexapp</c> | <c>xsoffice</c> (trimmed, case-insensitive).
    /// </summary>
    public static bool TryParse(string? raw, out ClientsV2MelvotecModeId mode)
    {
        // Trims and lowercases a second time so callers other than Resolve can pass raw input.
        switch (raw?.Trim().ToLowerInvariant())
        {
            case ValnoNorValue:
                mode = ClientsV2MelvotecModeId.ValnoNor;
                return true;
            case VelleRexAppValue:
                mode = ClientsV2MelvotecModeId.VelleRexApp;
                return true;
            case XsOfficeValue:
                mode = ClientsV2MelvotecModeId.XsOffice;
                return true;
            default:
                // default is only a placeholder, and callers must check the false result.
                mode = default;
                return false;
        }
    }

    /// <summary>
    /// Reverses TryParse for the known ids, and any other id is spelled as valnonor.
    /// </summary>
    public static string ToValue(ClientsV2MelvotecModeId mode) => mode switch
    {
        ClientsV2MelvotecModeId.VelleRexApp => VelleRexAppValue,
        ClientsV2MelvotecModeId.XsOffice => XsOfficeValue,
        _ => ValnoNorValue,
    };

    /// <summary>
    /// Mode after subset fallback: VelleRexApp stays, every other mode runs as ValnoNor.
    /// </summary>
    public static ClientsV2MelvotecModeId ToEffective(ClientsV2MelvotecModeId mode) => mode switch
    {
        ClientsV2MelvotecModeId.VelleRexApp => ClientsV2MelvotecModeId.VelleRexApp,
        _ => ClientsV2MelvotecModeId.ValnoNor,
    };

    /// <summary>
    /// Uses the requested mode instead of the effective one, so Office keeps its own OAuth client
    /// even though it runs under the ValnoNor brand.
    /// </summary>
    public static OAuthClient ToOAuthClient(ClientsV2MelvotecModeId mode) => mode switch
    {
        ClientsV2MelvotecModeId.VelleRexApp => OAuthClient.VelleRexApp,
        ClientsV2MelvotecModeId.XsOffice => OAuthClient.MelvotecOffice,
        _ => OAuthClient.ValnoNor,
    };

    /// <summary>
    /// Goes by Requested, not Effective, so an xsoffice file still signs in as Office.
    /// </summary>
    public OAuthClient ToOAuthClient() => ToOAuthClient(Requested);

    /// <summary>
    /// The warning is logged before the info line, and both carry the same requested, effective and
    /// source properties.
    /// </summary>
    public void Log(ICtLogger logger)
    {
        var properties = new Dictionary<string, object?>
        {
            ["requested"] = RequestedValue,
            ["effective"] = EffectiveValue,
            ["source"] = Source,
        };
        if (Warning is not null)
            logger.LogWarning(Warning, data: properties, eventName: "clientsv2.xsmode.unrecognized");
        logger.LogInfo("Melvotec client mode resolved", data: properties, eventName: "clientsv2.xsmode.resolved");
    }

    /// <summary>
    /// Reads <c>EnvData/melvotec_mode.json</c> for <paramref name="appBaseDirectory"/> from disk,
    /// without the embedded fallback.
    /// </summary>
    public static ClientsV2MelvotecMode ReadFromDirectory(string appBaseDirectory) =>
        ResolveFromHost(appBaseDirectory, null, []);

    /// <summary>
    /// Resolved once per process on first use, and later file changes are ignored. The browser has
    /// no app directory, so it goes straight to the embedded resources.
    /// </summary>
    static readonly Lazy<ClientsV2MelvotecMode> CurrentLazy =
        new(() => ResolveFromHost(
            OperatingSystem.IsBrowser() ? null : AppContext.BaseDirectory,
            System.Reflection.Assembly.GetEntryAssembly(),
            AppDomain.CurrentDomain.GetAssemblies()));

    /// <summary>
    /// Order: the file on disk first, then the entry assembly's embedded copy, then other loaded
    /// assemblies, then the ValnoNor default. The first match wins.
    /// </summary>
    internal static ClientsV2MelvotecMode ResolveFromHost(
        string? appBaseDirectory,
        System.Reflection.Assembly? entryAssembly,
        IEnumerable<System.Reflection.Assembly>? loadedAssemblies)
    {
        try
        {
            if (!string.IsNullOrEmpty(appBaseDirectory))
            {
                // The path is resolved through the bundle content helper rather than combined
                // directly.
                var path = ClientsV2BundleContentPaths.Resolve(appBaseDirectory, RelativePath);
                if (File.Exists(path))
                    return FromJson(File.ReadAllText(path), $"{RelativePath} (file)");
            }

            // The entry assembly goes first and is taken out of the loaded list so it is not
            // probed twice.
            var candidates = entryAssembly is null
                ? loadedAssemblies ?? []
                : (loadedAssemblies ?? []).Where(a => a != entryAssembly).Prepend(entryAssembly);
            foreach (var assembly in candidates)
            {
                if (TryReadEmbedded(assembly, out var json, out var resourceName))
                    return FromJson(json, $"{resourceName} (embedded)");
            }
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or NotSupportedException)
        {
            // Only IO, access and unsupported-path errors are turned into a ValnoNor fallback,
            // and other exceptions still propagate.
            return new ClientsV2MelvotecMode(
                ClientsV2MelvotecModeId.ValnoNor,
                "error",
                $"Could not read {RelativePath} ({ex.GetType().Name}); using {ValnoNorValue}");
        }

        return Resolve(null, $"default (no {FileName})");
    }

    static bool TryReadEmbedded(
        System.Reflection.Assembly assembly,
        out string json,
        out string resourceName)
    {
        json = string.Empty;
        resourceName = string.Empty;
        // Dynamic assemblies are skipped because their manifest resources cannot be read.
        if (assembly.IsDynamic)
            return false;
        // Matched by suffix because the resource name has the assembly's root namespace in front
        // of it. The first match wins if there are several.
        var name = assembly.GetManifestResourceNames()
            .FirstOrDefault(candidate => candidate.EndsWith($".EnvData.{FileName}", StringComparison.Ordinal));
        if (name is null)
            return false;
        using var stream = assembly.GetManifestResourceStream(name);
        if (stream is null)
            return false;
        using var reader = new StreamReader(stream);
        json = reader.ReadToEnd();
        resourceName = name;
        return true;
    }
}
