/*
 * Normalizes file names for sharing: one method appends an extension unless it is already there,
 * the other strips directories, replaces invalid characters and falls back to a default name with
 * ".zip".
 */
namespace ValnoNor.ClientsV2.ClientLib.Native;

public static class ClientsV2ShareFileName
{
    public static string EnsureExtension(string? fileName, string extension)
    {
        // Null or blank input is returned as given, without trimming or an extension.
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return fileName!;
        }

        string trimmed = fileName.Trim();
        // The comparison ignores case, so "a.ZIP" with ".zip" stays "a.ZIP".
        if (!trimmed.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
        {
            return trimmed + extension;
        }

        return trimmed;
    }

    public static string Sanitize(string? fileName, string defaultName)
    {
        // Only the last path segment of the trimmed name is kept.
        string baseName = string.IsNullOrWhiteSpace(fileName)
            ? defaultName
            : Path.GetFileName(fileName.Trim());

        foreach (char invalid in Path.GetInvalidFileNameChars())
        {
            baseName = baseName.Replace(invalid, '_');
        }

        // This check runs after replacement, so a name left as "." or ".." falls back to
        // defaultName.
        if (string.IsNullOrWhiteSpace(baseName) || baseName == "." || baseName == "..")
        {
            baseName = defaultName;
        }

        // Any name without an extension, defaultName included, gets ".zip" appended.
        if (string.IsNullOrEmpty(Path.GetExtension(baseName)))
        {
            baseName += ".zip";
        }

        return baseName;
    }
}
