namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Maps media-agent wire strings to <see cref="VideoMode"/>.
/// </summary>
public static class VideoModeParser
{
    /// <summary>
    /// Parses <c>smooth</c>, <c>quality</c>, or <c>ultrafast</c>.
    /// </summary>
    /// <param name="wire">Agent value.</param>
    /// <returns>Parsed mode.</returns>
    public static VideoMode Parse(string? wire)
    {
        if (string.Equals(wire, "quality", StringComparison.OrdinalIgnoreCase))
        {
            return VideoMode.Quality;
        }

        if (string.Equals(wire, "ultrafast", StringComparison.OrdinalIgnoreCase))
        {
            return VideoMode.Ultrafast;
        }

        // Anything other than quality or ultrafast, including null, empty or an unknown value,
        // falls back to Smooth. The quality and ultrafast matches ignore case.
        return VideoMode.Smooth;
    }
}
