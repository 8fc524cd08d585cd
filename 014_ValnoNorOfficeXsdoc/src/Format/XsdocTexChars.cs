using System;
using System.Buffers;
using System.Globalization;
using System.Text;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// What is accepted as a character in a control sequence name: an ASCII letter, a Unicode letter,
/// or a combining mark.
/// </summary>
public static class XsdocTexChars
{
    /// <summary>
    /// True when <paramref name="text"/> at <paramref name="index"/> holds a character accepted as
    /// part of a control sequence name; <paramref name="length"/> is the number of UTF-16 code units
    /// it occupies.
    /// </summary>
    public static bool IsTexLetterAt(string text, int index, out int length)
    {
        // length is set to 1 before any early return, so a caller that always advances by length
        // keeps moving on a false result.
        length = 1;
        // The unsigned compare rejects negative indexes and indexes past the end in a single test.
        if ((uint)index >= (uint)text.Length)
        {
            return false;
        }

        var c = text[index];

        // ASCII needs no Unicode lookup.
        if (c < 128)
        {
            // For ASCII only a to z and A to Z count. Digits and @ end a control word, matching
            // TeX's default category codes.
            return char.IsAsciiLetter(c);
        }

        // A lone or unpaired surrogate makes decoding fail, and the character is treated as a
        // non-letter with length 1.
        if (System.Text.Rune.DecodeFromUtf16(text.AsSpan(index), out var rune, out var used) != OperationStatus.Done)
        {
            return false;
        }

        // A surrogate pair gives length 2, so callers step past both code units.
        length = used;

        if (System.Text.Rune.IsLetter(rune))
        {
            return true;
        }

        // Combining marks continue a control word as well.
        return System.Text.Rune.GetUnicodeCategory(rune) is UnicodeCategory.NonSpacingMark
            or UnicodeCategory.SpacingCombiningMark
            or UnicodeCategory.EnclosingMark;
    }

    /// <summary>
    /// True when <paramref name="latex"/> ends with a control sequence that could absorb a
    /// following character: a backslash followed by one or more TeX letters. The engine turns
    /// <c>\ab</c> followed by <c>c</c> into <c>\abc</c>, silently changing the output.
    /// </summary>
    public static bool EndsWithControlWord(string latex)
    {
        // Only the last backslash matters, since only the trailing control sequence can absorb
        // what follows.
        var i = latex.LastIndexOf('\\');
        // A trailing lone backslash is not a control word. "\\" at the very end is also rejected
        // here, because the last backslash is the final character.
        if (i < 0 || i == latex.Length - 1)
        {
            return false;
        }

        var j = i + 1;
        // Every character after the backslash must be a letter. For \ab the result is true. For
        // \a1 or \ it is false, because a digit or space ends the name or makes it a control
        // symbol.
        while (j < latex.Length)
        {
            if (!IsTexLetterAt(latex, j, out var length))
            {
                // For "\\,x" the first character after the backslash is a comma. That makes \, a
                // control symbol, and a control symbol cannot swallow a following letter.
                return false;
            }

            j += length;
        }

        return true;
    }
}
