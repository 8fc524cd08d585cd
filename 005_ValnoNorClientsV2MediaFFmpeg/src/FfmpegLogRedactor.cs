/*
 * Masks window titles in FFmpeg screen-capture log lines; only lines mentioning gdigrab or dshow
 * are changed. In those lines, the text between "Found window " and ", capturing" is replaced with
 * <redacted>, and so are the first double-quoted and first single-quoted title values. Matching is
 * ordinal, and only the first occurrence of each pattern is changed.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static class FfmpegLogRedactor
{
    public static string Redact(string text)
    {
        if (text.IndexOf("gdigrab", StringComparison.Ordinal) < 0 &&
            text.IndexOf("dshow", StringComparison.Ordinal) < 0)
        {
            return text;
        }

        var output = RedactFoundWindow(text);
        output = RedactQuoted(output, "title=\"");
        output = RedactQuoted(output, "title='");
        return output;
    }

    private static string RedactFoundWindow(string text)
    {
        var marker = text.IndexOf("Found window ", StringComparison.Ordinal);
        if (marker < 0)
        {
            return text;
        }

        const string prefix = "Found window ";
        var start = marker + prefix.Length;
        var end = text.IndexOf(", capturing", start, StringComparison.Ordinal);
        // A missing end marker (-1) or an empty window name leaves the line unchanged.
        if (end <= start)
        {
            return text;
        }

        return text.Substring(0, start) + "<redacted>" + text.Substring(end);
    }

    private static string RedactQuoted(string text, string prefix)
    {
        var marker = text.IndexOf(prefix, StringComparison.Ordinal);
        if (marker < 0)
        {
            return text;
        }

        // The closing quote is the prefix's last character, so double- and single-quoted titles
        // are handled by separate calls.
        var quote = prefix[^1];
        var start = marker + prefix.Length;
        var end = text.IndexOf(quote, start);
        // IndexOf gives -1 when no closing quote follows. An empty title still gets the marker, so
        // title="" becomes title="<redacted>".
        if (end < start)
        {
            return text;
        }

        return text.Substring(0, start) + "<redacted>" + text.Substring(end);
    }
}
