namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// The stage-marked failure a native probe returns: which logical check or FFmpeg
/// call failed, the raw native result, and the codec/context Key when there is one.
/// The ladder parses exactly this shape on failure; success carries no mark.
/// </summary>
internal readonly record struct EncoderOpenFailure(string Stage, string Call, int NativeCode, string NativeText, string? Key)
{
    /// <summary>
    /// Key is written as empty when null, and NativeText goes last so it may itself contain '|'.
    /// </summary>
    public string Format()
        => "fferr|" + Stage + '|' + Call + '|' + NativeCode + '|' + (Key ?? "") + '|' + NativeText;

    public static bool TryParse(string? text, out EncoderOpenFailure failure)
    {
        failure = default;
        if (text == null || !text.StartsWith("fferr|", StringComparison.Ordinal)) return false;
        // Splitting into at most 6 parts keeps any '|' inside the native text in the final part,
        // e.g. "fferr|s|c|-22||a|b" gives text "a|b".
        var parts = text.Split('|', 6);
        // A non-integer native code makes the whole text count as unmarked.
        if (parts.Length < 6 || !int.TryParse(parts[3], out var code)) return false;
        // An empty key field maps back to null, matching Format.
        failure = new EncoderOpenFailure(parts[1], parts[2], code, parts[5], parts[4].Length == 0 ? null : parts[4]);
        return true;
    }
}
