using System.Text;
using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Sync;

/// <summary>
/// A single contiguous text change expressed as a replaced range: positions
/// from..to of the previous document replaced by <see cref="Insert"/>.
/// Offsets are .NET string indices.
/// Concurrent edits are not re-based: <see cref="Transform"/> is unsupported.
/// Composition folds two consecutive edits into one.
/// </summary>
public sealed record XsdocTextDelta(
    [property: JsonPropertyName("from")] int From,
    [property: JsonPropertyName("to")] int To,
    [property: JsonPropertyName("insert")] string Insert)
{
    /// <summary>
    /// The delta that turns <paramref name="before"/> into
    /// <paramref name="after"/>, or null when they are identical. The range
    /// is the common prefix/suffix bracketing of the two full texts; ranges
    /// adjust so a surrogate pair is never split.
    /// </summary>
    public static XsdocTextDelta? Diff(string before, string after)
    {
        // An ordinal comparison means only texts identical char-for-char yield null.
        if (string.Equals(before, after, StringComparison.Ordinal))
        {
            return null;
        }

        int min = Math.Min(before.Length, after.Length);
        int prefix = 0;
        while (prefix < min && before[prefix] == after[prefix])
        {
            prefix++;
        }
        // If the common prefix ends right after a high surrogate, step back one so the range
        // starts before the pair instead of between its two halves.
        if (prefix > 0 && char.IsHighSurrogate(before[prefix - 1]))
        {
            prefix--;
        }

        int suffix = 0;
        // Limit the suffix to what the prefix has not already matched, so the two never overlap in
        // the shorter text. For "aa" to "aaa": prefix 2, room 0, suffix 0, giving (2, 2, "a").
        int room = min - prefix;
        while (suffix < room
            && before[before.Length - 1 - suffix] == after[after.Length - 1 - suffix])
        {
            suffix++;
        }
        // This index is the first char of the matched suffix. The suffix chars are equal in both
        // texts, so checking before alone also covers after.
        if (suffix > 0 && char.IsLowSurrogate(before[before.Length - suffix]))
        {
            suffix--;
        }

        // For "abc" to "axc": prefix 1, suffix 1, giving (1, 2, "x").
        return new XsdocTextDelta(
            prefix,
            before.Length - suffix,
            after.Substring(prefix, after.Length - suffix - prefix));
    }

    public static XsdocOutcome<string> Apply(string text, XsdocTextDelta delta)
    {
        if (delta.From < 0 || delta.To < delta.From || delta.To > text.Length)
        {
            return XsdocOutcome<string>.Fail(
                "XSDOC_INVALID",
                "invalid-delta",
                "The edit range is outside the document.");
        }

        // Both ends are checked. A range boundary between a high and a low surrogate would leave a
        // lone half in the result.
        if (SplitsPair(text, delta.From) || SplitsPair(text, delta.To))
        {
            return XsdocOutcome<string>.Fail(
                "XSDOC_INVALID",
                "invalid-delta",
                "The edit range splits a surrogate pair.");
        }

        var builder = new StringBuilder(text.Length + delta.Insert.Length);
        builder.Append(text, 0, delta.From);
        builder.Append(delta.Insert);
        builder.Append(text, delta.To, text.Length - delta.To);
        return XsdocOutcome<string>.Ok(builder.ToString());
    }

    public static XsdocOutcome<string> ApplyAll(
        string text,
        IReadOnlyList<XsdocTextDelta> deltas)
    {
        string current = text;
        foreach (XsdocTextDelta delta in deltas)
        {
            // Each delta is applied to the output of the previous one. The first failure stops the
            // chain and is returned unchanged.
            XsdocOutcome<string> applied = Apply(current, delta);
            if (!applied.IsSuccess)
            {
                return applied;
            }
            current = applied.Value ?? "";
        }
        return XsdocOutcome<string>.Ok(current);
    }

    /// <summary>
    /// The single delta equivalent to applying <paramref name="first"/> then
    /// <paramref name="second"/> to <paramref name="baseText"/>; null when the
    /// result equals the base text, a failure when either delta does not apply.
    /// </summary>
    public static XsdocOutcome<XsdocTextDelta?> Compose(
        string baseText,
        XsdocTextDelta first,
        XsdocTextDelta second)
    {
        XsdocOutcome<string> applied = ApplyAll(baseText, [first, second]);
        if (!applied.IsSuccess)
        {
            return XsdocOutcome<XsdocTextDelta?>.Fail(applied.Error!);
        }
        // Diffing base against final text yields one range covering both edits. It may be wider
        // than either edit alone, or null if the second undoes the first.
        return XsdocOutcome<XsdocTextDelta?>.Ok(Diff(baseText, applied.Value ?? ""));
    }

    public static XsdocOutcome<XsdocTextDelta?> Transform(
        XsdocTextDelta delta,
        XsdocTextDelta concurrent)
    {
        return XsdocOutcome<XsdocTextDelta?>.Fail(
            "XSDOC_INVALID",
            "not-supported",
            "Transforming concurrent edits is not supported in protocol v1.");
    }

    private static bool SplitsPair(string text, int index)
    {
        // Positions 0 and text.Length can never fall inside a pair.
        return index > 0
            && index < text.Length
            && char.IsHighSurrogate(text[index - 1])
            && char.IsLowSurrogate(text[index]);
    }
}
