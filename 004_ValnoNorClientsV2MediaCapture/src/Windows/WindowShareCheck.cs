namespace ValnoNor.ClientsV2.Media.Capture.Windows;

internal enum WindowShareState
{
    Shareable,
    Protected,
    Minimized,
    Invisible,
    Untitled,
    Gone,
}

/// <summary>Classifies a top-level window for sharing from the facts read off its handle.</summary>
internal static class WindowShareCheck
{
    private const int MaxTitleLength = 256;

    /// <summary>A negative length (read failure) counts as no title; longer titles count as the 256 kept.</summary>
    public static int TitleLengthForClassify(int length) => Math.Clamp(length, 0, MaxTitleLength);

    /// <summary>
    /// A display affinity other than none (0) means the window excludes itself from capture; a cloaked window
    /// counts as invisible.
    /// </summary>
    public static WindowShareState Classify(bool exists, bool minimized, uint displayAffinity, int titleLength, bool visible, int cloaked)
    {
        if (!exists) return WindowShareState.Gone;
        if (!visible || cloaked != 0) return WindowShareState.Invisible;
        if (minimized) return WindowShareState.Minimized;
        if (titleLength <= 0) return WindowShareState.Untitled;
        return displayAffinity != 0 ? WindowShareState.Protected : WindowShareState.Shareable;
    }
}
