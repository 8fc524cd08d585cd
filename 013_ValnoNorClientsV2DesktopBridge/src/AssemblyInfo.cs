using System.Reflection;

namespace ValnoNor.ClientsV2.DesktopBridge;

/// <summary>Version of the running app, as reported to the web interface in the host capabilities.</summary>
internal static class AssemblyInfo
{
    /// <summary>The entry assembly's informational version (build metadata after '+' dropped), else its assembly version.</summary>
    public static string ThisAppVer { get; } = ReadVersion(Assembly.GetEntryAssembly() ?? typeof(AssemblyInfo).Assembly);

    private static string ReadVersion(Assembly assembly)
    {
        var informational = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
        return string.IsNullOrEmpty(informational)
            ? assembly.GetName().Version?.ToString() ?? "0.0.0"
            : informational.Split('+')[0];
    }
}
