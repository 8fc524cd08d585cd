using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// File-dialog filters: each pairs a label with its <c>*.ext</c> patterns. The web UI may send
/// <c>filters: [{ name, extensions: ["pdf", ...] }]</c>; no filters means any file.
/// </summary>
public static class ClientsV2NativeFileFilters
{
    /// <summary>
    /// Every caller shares these pattern arrays.
    /// </summary>
    public static readonly IReadOnlyList<(string Name, string[] Extensions)> PdfSaveFilters =
        [("PDF document", ["*.pdf"])];

    public static readonly IReadOnlyList<(string Name, string[] Extensions)> DocxSaveFilters =
        [("Word document", ["*.docx"])];

    public static IReadOnlyList<(string Name, string[] Extensions)> ResolveImportFilters(JsonElement? payload) =>
        ReadFilters(payload);

    public static IReadOnlyList<(string Name, string[] Extensions)> ResolveSaveFilters(JsonElement? payload) =>
        ReadFilters(payload);

    /// <summary>
    /// A payload that is not an object, or has no filters array, yields an empty list, which means
    /// any file.
    /// </summary>
    private static List<(string Name, string[] Extensions)> ReadFilters(JsonElement? payload)
    {
        var filters = new List<(string Name, string[] Extensions)>();
        if (payload is not { ValueKind: JsonValueKind.Object } p
            || !p.TryGetProperty("filters", out var list)
            || list.ValueKind != JsonValueKind.Array)
        {
            return filters;
        }

        foreach (var filter in list.EnumerateArray())
        {
            if (filter.ValueKind != JsonValueKind.Object
                || !filter.TryGetProperty("extensions", out var exts)
                || exts.ValueKind != JsonValueKind.Array)
            {
                continue;
            }

            // Each extension is trimmed and given a "*." prefix, so "pdf" and ".pdf" both become
            // "*.pdf". Non-string and blank entries are dropped.
            var patterns = exts.EnumerateArray()
                .Where(e => e.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(e.GetString()))
                .Select(e => e.GetString()!.Trim())
                .Select(e => e.StartsWith("*.", StringComparison.Ordinal) ? e : "*." + e.TrimStart('.'))
                .ToArray();
            // A filter with no usable extension is left out rather than added with no patterns.
            if (patterns.Length == 0)
            {
                continue;
            }

            // Without a string name, the label is the joined patterns, e.g. "*.png, *.jpg".
            var name = filter.TryGetProperty("name", out var n) && n.ValueKind == JsonValueKind.String
                ? n.GetString()!
                : string.Join(", ", patterns);
            filters.Add((name, patterns));
        }

        return filters;
    }
}
