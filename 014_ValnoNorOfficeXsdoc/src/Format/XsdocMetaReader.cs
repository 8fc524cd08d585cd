/*
 * Parses and writes the small JSON metadata object that records which fonts a document uses: a
 * version "v" and a "fonts" array whose entries carry an "id", weights "w" and styles "s". TryRead
 * limits the input size, encodes it to pooled UTF-8 bytes and drives one Utf8JsonReader through
 * ReadRoot, ReadFonts, ReadFont, ReadWeights and ReadStyles. Each of these takes the same reader
 * by ref, so it resumes exactly where its caller stopped. Each returns a small outcome struct
 * holding either a value or an XsdocMetaError, and most errors end the parse at once. Write builds
 * the same shape by string concatenation, without validating or sorting.
 */
using System.Buffers;
using System.Text;
using System.Text.Json;

namespace ValnoNor.Office.Xsdoc.Format;

public static class XsdocMetaReader
{
    /// <summary>
    /// Carries either a parsed meta or an error. Fail stores null in Meta despite its non-nullable
    /// type, so callers check Error before reading Meta. The four private outcome structs below
    /// follow the same pattern.
    /// </summary>
    internal readonly struct XsdocOutcomeMeta
    {
        private XsdocOutcomeMeta(XsdocMeta meta, XsdocMetaError? error)
        {
            Meta = meta;
            Error = error;
        }

        public XsdocMeta Meta { get; }
        public XsdocMetaError? Error { get; }

        public static XsdocOutcomeMeta Ok(XsdocMeta meta) => new(meta, null);

        public static XsdocOutcomeMeta Fail(XsdocMetaError error) => new(null!, error);
    }

    /// <summary>
    /// Returns Ok with the parsed meta or Fail with the first error found. Syntax errors the reader
    /// raises as JsonException all become Malformed.
    /// </summary>
    internal static XsdocOutcomeMeta TryRead(ReadOnlySpan<char> json)
    {
        var byteCount = Encoding.UTF8.GetByteCount(json);
        // Inputs over 4096 UTF-8 bytes are rejected as Malformed before any parsing, so an
        // oversize document reports Malformed even if it also contains an unknown key.
        if (byteCount > 4096)
        {
            return XsdocOutcomeMeta.Fail(XsdocMetaError.Malformed);
        }

        // Rent may return a larger array than requested, which is why the reader below sees only
        // the first written bytes.
        var bytes = ArrayPool<byte>.Shared.Rent(byteCount);
        try
        {
            var written = Encoding.UTF8.GetBytes(json, bytes);
            // MaxDepth 4 matches the deepest legal nesting: root object, fonts array, font object,
            // then a weights or styles array. Comments and trailing commas make the reader throw,
            // and the catch maps that to Malformed.
            var options = new JsonReaderOptions
            {
                MaxDepth = 4,
                CommentHandling = JsonCommentHandling.Disallow,
                AllowTrailingCommas = false,
            };
            var reader = new Utf8JsonReader(bytes.AsSpan(0, written), options);
            return ReadRoot(ref reader);
        }
        catch (JsonException)
        {
            return XsdocOutcomeMeta.Fail(XsdocMetaError.Malformed);
        }
        finally
        {
            // Runs on every exit path, including early Fail returns and uncaught exceptions, so
            // the rented array is handed back to the pool.
            ArrayPool<byte>.Shared.Return(bytes);
        }
    }

    /// <summary>
    /// Emits fonts, weights and styles in the order given, with no sorting, deduplication or
    /// checking; the write tests expect [700,400] to come out unchanged. The reader sorts these
    /// lists when it reads them, so a written list may read back in a different order.
    /// </summary>
    public static string Write(IReadOnlyList<XsdocFontUse> fonts)
    {
        var sb = new StringBuilder();
        // The version comes from XsdocFormat.MetaVersion, the same constant ReadRoot demands, so
        // the emitted "v" matches what TryRead accepts.
        sb.Append("{\"v\":").Append(XsdocFormat.MetaVersion).Append(",\"fonts\":[");
        for (var i = 0; i < fonts.Count; i++)
        {
            // A comma goes before every element except the first, so there is never a trailing
            // comma, which the reader would reject.
            if (i > 0)
            {
                sb.Append(',');
            }

            var font = fonts[i];
            sb.Append("{\"id\":\"").Append(font.Id).Append("\",\"w\":[");
            for (var w = 0; w < font.Weights.Count; w++)
            {
                if (w > 0)
                {
                    sb.Append(',');
                }

                sb.Append(font.Weights[w]);
            }

            sb.Append("],\"s\":[");
            for (var s = 0; s < font.Styles.Count; s++)
            {
                if (s > 0)
                {
                    sb.Append(',');
                }

                sb.Append('"').Append(font.Styles[s]).Append('"');
            }

            sb.Append("]}");
        }

        sb.Append("]}");
        return sb.ToString();
    }

    /// <summary>
    /// Starts with the reader before the first token. Keys may come in any order and each is
    /// accepted only once. Any other key fails with UnknownKey, and if either key is absent at the
    /// closing brace the result is MissingKey.
    /// </summary>
    private static XsdocOutcomeMeta ReadRoot(ref Utf8JsonReader reader)
    {
        if (!reader.Read() || reader.TokenType != JsonTokenType.StartObject)
        {
            return XsdocOutcomeMeta.Fail(XsdocMetaError.Malformed);
        }

        var sawV = false;
        var version = 0;
        List<XsdocFontUse>? fonts = null;

        while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
        {
            if (reader.TokenType != JsonTokenType.PropertyName)
            {
                return XsdocOutcomeMeta.Fail(XsdocMetaError.Malformed);
            }

            var name = reader.GetString();
            // The switch only checks for repeats and unknown names; the value itself is read after
            // it.
            switch (name)
            {
                case "v":
                    if (sawV)
                    {
                        return XsdocOutcomeMeta.Fail(XsdocMetaError.DuplicateKey);
                    }

                    break;
                case "fonts":
                    // fonts becomes non-null only after a successful ReadFonts, so it also serves
                    // as the seen-flag for this key.
                    if (fonts is not null)
                    {
                        return XsdocOutcomeMeta.Fail(XsdocMetaError.DuplicateKey);
                    }

                    break;
                default:
                    return XsdocOutcomeMeta.Fail(XsdocMetaError.UnknownKey);
            }

            // ReadFonts consumes the value tokens itself, so the loop continues straight to the
            // next property.
            if (name is "fonts")
            {
                var fontsResult = ReadFonts(ref reader);
                if (fontsResult.Error is { } fontsError)
                {
                    return XsdocOutcomeMeta.Fail(fontsError);
                }

                fonts = fontsResult.Fonts;
                continue;
            }

            // Only "v" reaches here. A string, a fraction such as 1.5, or a number beyond Int32
            // fails either the type check or TryGetInt32, giving InvalidValue.
            if (!reader.Read() || reader.TokenType != JsonTokenType.Number || !reader.TryGetInt32(out version))
            {
                return XsdocOutcomeMeta.Fail(XsdocMetaError.InvalidValue);
            }

            // A well-formed number other than MetaVersion, such as 2, is InvalidValue rather than
            // Malformed.
            if (version != XsdocFormat.MetaVersion)
            {
                return XsdocOutcomeMeta.Fail(XsdocMetaError.InvalidValue);
            }

            sawV = true;
        }

        if (!sawV || fonts is null)
        {
            return XsdocOutcomeMeta.Fail(XsdocMetaError.MissingKey);
        }

        // Any token after the root object's closing brace is Malformed.
        if (reader.Read())
        {
            return XsdocOutcomeMeta.Fail(XsdocMetaError.Malformed);
        }

        // fonts may be empty; "{"v":1,"fonts":[]}" is a valid meta.
        return XsdocOutcomeMeta.Ok(new XsdocMeta(version, fonts!));
    }

    private readonly struct XsdocOutcomeFonts
    {
        private XsdocOutcomeFonts(List<XsdocFontUse> fonts, XsdocMetaError? error)
        {
            Fonts = fonts;
            Error = error;
        }

        public List<XsdocFontUse> Fonts { get; }
        public XsdocMetaError? Error { get; }

        public static XsdocOutcomeFonts Ok(List<XsdocFontUse> fonts) => new(fonts, null);

        public static XsdocOutcomeFonts Fail(XsdocMetaError error) => new(null!, error);
    }

    /// <summary>
    /// Entered just before the fonts value. Each element must be an object, which ReadFont parses;
    /// an empty array succeeds with an empty list.
    /// </summary>
    private static XsdocOutcomeFonts ReadFonts(ref Utf8JsonReader reader)
    {
        if (!reader.Read() || reader.TokenType != JsonTokenType.StartArray)
        {
            return XsdocOutcomeFonts.Fail(XsdocMetaError.InvalidValue);
        }

        var list = new List<XsdocFontUse>();
        var ids = new HashSet<string>(StringComparer.Ordinal);
        var duplicate = false;

        while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
        {
            // Checked before each element, so the array may hold exactly MaxMetaFonts entries and
            // the next element fails.
            if (list.Count == XsdocFormat.MaxMetaFonts)
            {
                return XsdocOutcomeFonts.Fail(XsdocMetaError.TooManyFonts);
            }

            if (reader.TokenType != JsonTokenType.StartObject)
            {
                return XsdocOutcomeFonts.Fail(XsdocMetaError.InvalidValue);
            }

            // ReadFont starts on the object's StartObject token and returns with the reader on its
            // EndObject, so the next Read moves on to the following element.
            var result = ReadFont(ref reader);
            if (result.Error is { } error)
            {
                return XsdocOutcomeFonts.Fail(error);
            }

            // Ordinal comparison. Ids have already been restricted to lowercase, so no case
            // folding is needed. A repeat is reported after the array, so the count check wins.
            duplicate |= !ids.Add(result.Font.Id);

            list.Add(result.Font);
        }

        // For example, two "lato" entries give DuplicateId, but a later element with a bad weight
        // is reported first, because element errors return from inside the loop.
        return duplicate ? XsdocOutcomeFonts.Fail(XsdocMetaError.DuplicateId) : XsdocOutcomeFonts.Ok(list);
    }

    private readonly struct XsdocOutcomeFont
    {
        private XsdocOutcomeFont(XsdocFontUse font, XsdocMetaError? error)
        {
            Font = font;
            Error = error;
        }

        public XsdocFontUse Font { get; }
        public XsdocMetaError? Error { get; }

        public static XsdocOutcomeFont Ok(XsdocFontUse font) => new(font, null);

        public static XsdocOutcomeFont Fail(XsdocMetaError error) => new(null!, error);
    }

    /// <summary>
    /// Reads one font object's properties in any order. id, w and s must each appear exactly once,
    /// and any other name fails with UnknownKey.
    /// </summary>
    private static XsdocOutcomeFont ReadFont(ref Utf8JsonReader reader)
    {
        string? id = null;
        List<int>? weights = null;
        List<string>? styles = null;

        while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
        {
            if (reader.TokenType != JsonTokenType.PropertyName)
            {
                return XsdocOutcomeFont.Fail(XsdocMetaError.Malformed);
            }

            var name = reader.GetString();
            switch (name)
            {
                case "id":
                    if (id is not null)
                    {
                        return XsdocOutcomeFont.Fail(XsdocMetaError.DuplicateKey);
                    }

                    break;
                case "w":
                    if (weights is not null)
                    {
                        return XsdocOutcomeFont.Fail(XsdocMetaError.DuplicateKey);
                    }

                    break;
                case "s":
                    if (styles is not null)
                    {
                        return XsdocOutcomeFont.Fail(XsdocMetaError.DuplicateKey);
                    }

                    break;
                default:
                    return XsdocOutcomeFont.Fail(XsdocMetaError.UnknownKey);
            }

            if (name is "id")
            {
                if (!reader.Read() || reader.TokenType != JsonTokenType.String)
                {
                    return XsdocOutcomeFont.Fail(XsdocMetaError.InvalidValue);
                }

                id = reader.GetString();
                // The id must pass IsValidId and be known to XsdocFontCatalog, and either failure
                // gives InvalidValue. "comic-sans" is rejected by its hyphen before the catalog is
                // ever consulted.
                if (id is null || !IsValidId(id) || XsdocFontCatalog.Find(id) is null)
                {
                    return XsdocOutcomeFont.Fail(XsdocMetaError.InvalidValue);
                }

                continue;
            }

            if (name is "w")
            {
                var weightResult = ReadWeights(ref reader);
                if (weightResult.Error is { } weightError)
                {
                    return XsdocOutcomeFont.Fail(weightError);
                }

                weights = weightResult.Values;
                continue;
            }

            // Only "s" gets here, since the switch already rejected every other name.
            var styleResult = ReadStyles(ref reader);
            if (styleResult.Error is { } styleError)
            {
                return XsdocOutcomeFont.Fail(styleError);
            }

            styles = styleResult.Values;
        }

        // One MissingKey covers the absence of any of the three keys, without saying which.
        if (id is null || weights is null || styles is null)
        {
            return XsdocOutcomeFont.Fail(XsdocMetaError.MissingKey);
        }

        return XsdocOutcomeFont.Ok(new XsdocFontUse(id, weights, styles));
    }

    private readonly struct XsdocOutcomeInts
    {
        private XsdocOutcomeInts(List<int> values, XsdocMetaError? error)
        {
            Values = values;
            Error = error;
        }

        public List<int> Values { get; }
        public XsdocMetaError? Error { get; }

        public static XsdocOutcomeInts Ok(List<int> values) => new(values, null);

        public static XsdocOutcomeInts Fail(XsdocMetaError error) => new(null!, error);
    }

    /// <summary>
    /// Accepts only the integers 400 and 700, each at most once, then sorts them. [700,400] becomes
    /// [400,700], [400,400] or [500] is InvalidValue, and [] is MissingKey.
    /// </summary>
    private static XsdocOutcomeInts ReadWeights(ref Utf8JsonReader reader)
    {
        if (!reader.Read() || reader.TokenType != JsonTokenType.StartArray)
        {
            return XsdocOutcomeInts.Fail(XsdocMetaError.InvalidValue);
        }

        var values = new List<int>();
        while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
        {
            // TryGetInt32 fails on a fractional literal such as 400.0, so that is InvalidValue
            // even though it equals 400.
            if (reader.TokenType != JsonTokenType.Number || !reader.TryGetInt32(out var value)
                || value is not (400 or 700))
            {
                return XsdocOutcomeInts.Fail(XsdocMetaError.InvalidValue);
            }

            if (values.Contains(value))
            {
                return XsdocOutcomeInts.Fail(XsdocMetaError.InvalidValue);
            }

            values.Add(value);
        }

        if (values.Count == 0)
        {
            return XsdocOutcomeInts.Fail(XsdocMetaError.MissingKey);
        }

        values.Sort();
        return XsdocOutcomeInts.Ok(values);
    }

    private readonly struct XsdocOutcomeStrings
    {
        private XsdocOutcomeStrings(List<string> values, XsdocMetaError? error)
        {
            Values = values;
            Error = error;
        }

        public List<string> Values { get; }
        public XsdocMetaError? Error { get; }

        public static XsdocOutcomeStrings Ok(List<string> values) => new(values, null);

        public static XsdocOutcomeStrings Fail(XsdocMetaError error) => new(null!, error);
    }

    /// <summary>
    /// Same rules as ReadWeights, but for the strings "normal" and "italic": no repeats, not empty,
    /// then sorted with "normal" first, so ["italic","normal"] becomes ["normal","italic"].
    /// </summary>
    private static XsdocOutcomeStrings ReadStyles(ref Utf8JsonReader reader)
    {
        if (!reader.Read() || reader.TokenType != JsonTokenType.StartArray)
        {
            return XsdocOutcomeStrings.Fail(XsdocMetaError.InvalidValue);
        }

        var values = new List<string>();
        while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
        {
            if (reader.TokenType != JsonTokenType.String)
            {
                return XsdocOutcomeStrings.Fail(XsdocMetaError.InvalidValue);
            }

            var style = reader.GetString();
            // The match is exact and case-sensitive, so "Italic" is InvalidValue.
            if (style is not ("normal" or "italic")
                || values.Contains(style))
            {
                return XsdocOutcomeStrings.Fail(XsdocMetaError.InvalidValue);
            }

            values.Add(style);
        }

        if (values.Count == 0)
        {
            return XsdocOutcomeStrings.Fail(XsdocMetaError.MissingKey);
        }

        values.Sort(CompareStyles);
        return XsdocOutcomeStrings.Ok(values);
    }

    /// <summary>
    /// Ranks are only 0 or 1, so the subtraction yields -1, 0 or 1 and cannot overflow.
    /// </summary>
    private static int CompareStyles(string a, string b) => StyleRank(a) - StyleRank(b);

    private static int StyleRank(string style) => style is "normal" ? 0 : 1;

    /// <summary>
    /// Accepts 2 to 32 characters: a lowercase ASCII letter first, then lowercase ASCII letters or
    /// digits. "lato" and "a1" pass; "a", "9x", "Lato" and "comic-sans" fail.
    /// </summary>
    internal static bool IsValidId(string id)
    {
        if (id.Length is < 2 or > 32 || id[0] is < 'a' or > 'z')
        {
            return false;
        }

        for (var i = 1; i < id.Length; i++)
        {
            var ch = id[i];
            var ok = ch is >= 'a' and <= 'z' || ch is >= '0' and <= '9';
            if (!ok)
            {
                return false;
            }
        }

        return true;
    }
}
