/*
 * Turns a suggested file name into a bare, sanitized file name and joins it to the user's
 * Documents folder, falling back to "export.bin" when nothing usable remains.
 */
namespace ValnoNor.ClientsV2.ClientLib.Native;

public static class ClientsV2NativeSavePath
{
    /// <summary>
    /// Default folder for blob.save when no save picker is wired (shell-guard / tests).
    /// </summary>
    public static string BuildDefaultSavePath(string suggestedFileName)
    {
        string fileName = SanitizeFileName(suggestedFileName);
        if (string.IsNullOrWhiteSpace(fileName))
        {
            fileName = "export.bin";
        }

        string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        return Path.Combine(documents, fileName);
    }

    public static string SanitizeFileName(string fileName)
    {
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return string.Empty;
        }

        // Both slash kinds become the platform separator, so Path.GetFileName strips any directory
        // part on any OS, for example "../x\y.txt" gives "y.txt".
        string normalized = fileName
            .Replace('/', Path.DirectorySeparatorChar)
            .Replace('\\', Path.DirectorySeparatorChar);

        string leaf = Path.GetFileName(normalized);
        // A name such as "a/.." leaves ".." as the leaf, which is rejected along with blank
        // leaves.
        if (string.IsNullOrWhiteSpace(leaf) || leaf is "." or "..")
        {
            return string.Empty;
        }

        // Invalid characters depend on the platform, and each one becomes '_'.
        foreach (char invalid in Path.GetInvalidFileNameChars())
        {
            leaf = leaf.Replace(invalid, '_');
        }

        return leaf;
    }
}
