namespace ValnoNor.ClientsV2.Updater;

/// <summary>
/// Resolves bundled content (EnvData/, Assets/, templates) beside the executable. In a macOS app
/// bundle the executable sits in Contents/MacOS and the content in Contents/Resources, so that
/// location wins whenever the file exists there.
/// </summary>
public static class ClientsV2BundleContentPaths
{
    public static string Resolve(string baseDirectory, string relativePath)
    {
        var baseFull = Path.GetFullPath(baseDirectory);
        var macBundleResource = Path.GetFullPath(Path.Combine(baseFull, "..", "Resources", relativePath));
        if (File.Exists(macBundleResource))
        {
            return macBundleResource;
        }

        return Path.Combine(baseFull, relativePath);
    }
}
