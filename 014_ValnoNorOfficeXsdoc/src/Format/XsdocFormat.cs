using System.Globalization;
using System.Text;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// Envelope mechanics from <c>format.md</c> §3: reading requires understanding
/// one version (<c>% !xsdoc v1</c>), writing stamps the newest version.
/// </summary>
public static class XsdocFormat
{
    /// <summary>The version this implementation writes and understands.</summary>
    public const int CurrentVersion = 1;

    /// <summary>The exact opening header a writer stamps.</summary>
    public const string HeaderV1 = "% !xsdoc v1";

    /// <summary>Prefix shared by every version's header; used to detect a future
    /// version so a newer file is rejected rather than misread (format.md §3).</summary>
    public const string HeaderPrefix = "% !xsdoc v";

    /// <summary>Media type served with authenticated source reads (format.md §4).</summary>
    public const string ContentType = "text/x-xsdoc";

    /// <summary>The only extension the server will serve as source (format.md §4).</summary>
    public const string FileExtension = ".xsdoc";

    /// <summary>API_CONTRACT.md §8.12: decoded source size ceiling.</summary>
    public const int MaxSourceBytes = 1_048_576;

    /// <summary>API_CONTRACT.md §8.7/8.8: image slots per document.</summary>
    public const int MaxImages = 200;

    /// <summary>format.md §5 Limits: container depth from the document root.</summary>
    public const int MaxNestingDepth = 32;

    /// <summary>format.md §5 Limits: aggregate UTF-8 text per op batch (256 KiB).</summary>
    public const int MaxOpBatchInsertBytes = 262_144;

    /// <summary>format.md §5 Limits: a leaf's inline JSON payload (32 KiB, §6
    /// forwarding tolerance permits larger — this is the editor's send limit).</summary>
    public const int MaxInlineEventOpsBytes = 32_768;

    /// <summary>format.md §5 Identity: an image id.</summary>
    public const int MaxFileIdLength = 64;

    /// <summary>The metadata prefix, distinct from the envelope header. Written
    /// after the version header, before the Source Header Comment, and NOT part
    /// of the source text or layout sha256 (format.md §3.3) — read back per
    /// the `node-contracts.md` reader contract (reject unknown, round-trip
    /// known).</summary>
    public const string MetaPrefix = "% !xsdoc-meta ";

    /// <summary>The only metadata version this implementation knows.</summary>
    public const int MetaVersion = 1;

    /// <summary>format.md §5: the whole metadata line, prefix through the
    /// newline — the distinct line cap; a longer line is invalid wherever it
    /// appears rather than skipped (format.md §3.3).</summary>
    public const int MaxMetaLineBytes = 4_096;

    /// <summary>format.md §5: the `fonts` array's cap.</summary>
    public const int MaxMetaFonts = 32;

    /// <summary>
    /// The version named by a <c>% !xsdoc v&lt;n&gt;\n</c> header on its own
    /// line, or null if the text does not open with one (format.md §3.1).
    /// </summary>
    public static int? TryGetVersion(string source)
    {
        if (!source.StartsWith(HeaderPrefix, StringComparison.Ordinal)) return null;

        int i = HeaderPrefix.Length;
        int start = i;
        while (i < source.Length && i - start < 6 && source[i] is >= '0' and <= '9') i++;

        // No digits is rejected. The digits must end the text or be followed directly by "\n". A
        // seventh digit or any other character returns null rather than a truncated version.
        if (i == start || (i < source.Length && source[i] != '\n')) return null;

        return int.Parse(source.AsSpan(start, i - start), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True only for a supported version's exact header line. Version digits
    /// are capped at six, so <see cref="TryGetVersion"/> never throws here.
    /// </summary>
    public static bool HasSupportedHeader(string source)
        => TryGetVersion(source) == CurrentVersion;

    /// <summary>format.md §4: the editor's `.xsdoc` binding is ASCII
    /// case-insensitive.</summary>
    public static bool IsXsdocFileName(string? fileName)
        => fileName is not null && fileName.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase);

    /// <summary>UTF-8 byte length — the unit both size limits count in.</summary>
    public static int Utf8ByteCount(string text)
        => Encoding.UTF8.GetByteCount(text);

    /// <summary>
    /// Content acceptance (format.md §3.2, API_CONTRACT.md §8.12): strip one
    /// leading BOM, fold <c>\r\n</c> and lone <c>\r</c> to <c>\n</c>. The only
    /// normalization; <see cref="HasSupportedHeader"/> still requires the
    /// literal header on a BOM-less, LF-only result.
    /// </summary>
    public static string NormalizeUpload(string text)
    {
        // Removes only the first BOM; a second U+FEFF stays in the text.
        int start = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0; // strip one BOM
        // With no CR present this returns without copying, or with only the BOM sliced off.
        if (text.IndexOf('\r', start) < 0)
            return start == 0 ? text : text[start..];

        var sb = new StringBuilder(text.Length);
        for (int i = start; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\r')
            {
                sb.Append('\n');
                // A CRLF pair becomes a single "\n". "\r\r\n" becomes two newlines, since the
                // first CR stands alone.
                if (i + 1 < text.Length && text[i + 1] == '\n') i++;
                continue;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Strict UTF-8 decode with the acceptance normalization;
    /// null for malformed bytes.
    /// </summary>
    public static string? TryDecode(ReadOnlySpan<byte> bytes)
    {
        try
        {
            // throwOnInvalidBytes makes malformed input throw DecoderFallbackException instead of
            // substituting U+FFFD. GetString keeps a leading BOM as U+FEFF, and NormalizeUpload
            // then strips it.
            string text = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false, throwOnInvalidBytes: true)
                .GetString(bytes);
            return NormalizeUpload(text);
        }
        catch (DecoderFallbackException)
        {
            return null;
        }
    }

    /// <summary>The only text encoding the document format uses: UTF-8 without a BOM.</summary>
    public static byte[] Encode(string source) => new UTF8Encoding(encoderShouldEmitUTF8Identifier: false).GetBytes(source);
}
