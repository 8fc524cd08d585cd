/*
 * Works out which app environment mode the client runs in and applies it to the shared
 * configuration once per process. ApplyFromBakedAppMode does nothing if host config was already
 * applied. In a browser WASM host it applies DEV at once. Otherwise it tries an
 * EnvData/app_mode.json file beside the app, then an embedded resource in the entry assembly, then
 * falls back to DEV. ApplyResolvedMode is the single place that writes SharedConfiguration and
 * ConfigurationProvider, and it picks the Web or Desktop platform from the same browser check.
 */
using System.Text.Json.Nodes;
using ValnoNor.ClientsV2.Updater;
using LorviZo.Config;
using PelvaVo.Data;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Same <c>app_mode.json</c> contract as Office <see cref="Program"/> (<c>EnvData/app_mode.json</c>,
/// then embedded resource). ClientsV2 has no WebView2 <c>AddressBarText</c> fallback yet.
/// </summary>
public static class ClientsV2AppEnvBootstrap
{
    public const string AppModeFileName = "app_mode.json";
    public const string AppModeRelativePath = "EnvData/" + AppModeFileName;

    public static void ApplyFromBakedAppMode()
    {
        // Config already pushed by the host takes precedence, so a baked mode never overwrites it.
        if (ClientsV2HostApiConfig.IsApplied)
        {
            return;
        }

        // WASM: never read EnvData; Angular should call ApplyHostApiConfig before bridge invoke.
        if (IsBrowserWasmHost())
        {
            Console.WriteLine(
                "Clients v2 app env: browser WASM without host config; using DEV defaults. " +
                "Angular should call ApplyHostApiConfig before bridge invoke.");
            ApplyResolvedMode((AppEnvMode.Dev, "default (DEV, no host bootstrap)"));
            return;
        }

        // GetEntryAssembly can return null; in that case only the file lookup can succeed, because
        // the embedded lookup returns false for a null assembly.
        ApplyResolvedMode(ResolveAppEnvModeFromAssemblySync(System.Reflection.Assembly.GetEntryAssembly()));
    }

    /// <summary>
    /// Unlike ApplyFromBakedAppMode, these resolvers ignore ClientsV2HostApiConfig.IsApplied and do
    /// not change configuration; they only report what the baked sources would give.
    /// </summary>
    internal static AppEnvMode ResolveAppEnvMode()
    {
        return ResolveAppEnvModeWithSource().Mode;
    }

    internal static (AppEnvMode Mode, string Source) ResolveAppEnvModeWithSource()
    {
        return ResolveAppEnvModeFromAssemblySync(System.Reflection.Assembly.GetEntryAssembly());
    }

    internal static (AppEnvMode Mode, string Source) ResolveAppEnvModeFromAssemblySync(
        System.Reflection.Assembly? entryAssembly)
    {
        try
        {
            // The file wins over the embedded copy. A file that exists but yields no mode (blank,
            // or no app_mode value) falls through to the embedded resource.
            if (TryReadAppModeJsonFile(entryAssembly, out var fileJson))
            {
                var parsed = ParseAppModeFromJson(fileJson);
                if (parsed.HasValue)
                {
                    return (parsed.Value, "EnvData/app_mode.json (file)");
                }
            }

            if (TryReadAppModeJsonEmbedded(entryAssembly, out var embeddedJson))
            {
                var parsed = ParseAppModeFromJson(embeddedJson);
                if (parsed.HasValue)
                {
                    return (parsed.Value, "EnvData/app_mode.json (embedded)");
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Clients v2 app env: using DEV (could not read {AppModeRelativePath}: {ex.Message})");
        }

        return (AppEnvMode.Dev, "default (DEV)");
    }

    /// <summary>Sync test hook: same resolution when no host config was applied.</summary>
    internal static (AppEnvMode Mode, string Source) ResolveAppEnvModeFromAssembly(
        System.Reflection.Assembly? entryAssembly)
    {
        return ResolveAppEnvModeFromAssemblySync(entryAssembly);
    }

    internal static bool IsBrowserWasmHost() =>
        System.OperatingSystem.IsBrowser();

    /// <summary>
    /// Returns null for blank input or a missing or blank app_mode property, so the caller tries
    /// the next source. Invalid JSON throws instead. Example: {"app_mode":" prod "} passes "prod"
    /// to AppModes.GetFromString.
    /// </summary>
    internal static AppEnvMode? ParseAppModeFromJson(string envFile)
    {
        if (string.IsNullOrWhiteSpace(envFile))
        {
            return null;
        }

        var node = JsonNode.Parse(envFile);
        var modeString = node?["app_mode"]?.GetValue<string>();
        if (string.IsNullOrWhiteSpace(modeString))
        {
            return null;
        }

        return AppModes.GetFromString(modeString.Trim());
    }

    private static void ApplyResolvedMode((AppEnvMode Mode, string Source) resolved)
    {
        SharedConfiguration.AppEnvMode = resolved.Mode;
        var platform = IsBrowserWasmHost() ? AppPlatform.Web : AppPlatform.Desktop;
        ConfigurationProvider.ApplyConfiguration(resolved.Mode, platform);
        Console.WriteLine(
            $"Clients v2 app env: {resolved.Mode} ({AppModes.GetFromEnum(resolved.Mode)}), " +
            $"platform: {platform}, source: {resolved.Source}, server: {ConfigurationProvider.ServerUrl}");
    }

    internal static bool TryReadAppModeJsonFile(
        System.Reflection.Assembly? entryAssembly,
        out string json)
    {
        json = string.Empty;

        var baseDir = AppContext.BaseDirectory;
        if (string.IsNullOrEmpty(baseDir))
        {
            return false;
        }

        // The relative path is built with Path.Combine, so the separator matches the OS before
        // ClientsV2BundleContentPaths.Resolve maps it under the base directory.
        var candidate = ClientsV2BundleContentPaths.Resolve(baseDir, Path.Combine("EnvData", AppModeFileName));
        if (!File.Exists(candidate))
        {
            return false;
        }

        // The file counts as found even when it is empty; ParseAppModeFromJson then returns null
        // and resolution moves on.
        json = File.ReadAllText(candidate);
        return true;
    }

    internal static bool TryReadAppModeJsonEmbedded(
        System.Reflection.Assembly? entryAssembly,
        out string json)
    {
        json = string.Empty;
        if (entryAssembly is null)
        {
            return false;
        }

        var resourceName = FindAppModeEmbeddedResourceName(entryAssembly);
        if (resourceName is null)
        {
            return false;
        }

        using var stream = entryAssembly.GetManifestResourceStream(resourceName);
        if (stream is null)
        {
            return false;
        }

        using var reader = new StreamReader(stream);
        json = reader.ReadToEnd();
        // Whitespace-only resource text counts as not found, so the caller falls through to DEV.
        return !string.IsNullOrWhiteSpace(json);
    }

    /// <summary>
    /// Returns the first manifest resource name that matches, in the order the assembly lists them.
    /// Both "App.EnvData.app_mode.json" and "App.Cfg.EnvData.Sub.app_mode.json" match. Ordinal
    /// comparison makes the match case-sensitive.
    /// </summary>
    internal static string? FindAppModeEmbeddedResourceName(System.Reflection.Assembly assembly)
    {
        foreach (var name in assembly.GetManifestResourceNames())
        {
            if (name.EndsWith($".EnvData.{AppModeFileName}", StringComparison.Ordinal)
                || (name.EndsWith($".{AppModeFileName}", StringComparison.Ordinal)
                    && name.Contains("EnvData", StringComparison.Ordinal)))
            {
                return name;
            }
        }

        return null;
    }
}
