namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>
/// Rust → C#→ UbiII event carrying the resolved encode target for the
/// negotiated session. UbiII arranges preview <c>&lt;video&gt;</c> geometry from this
/// BEFORE the WebCodecs pipeline is built — a hard Q8 requirement that no box
/// lock preview to native resolution.
/// </summary>
public sealed class NativeVideoTargetEvent : NativeVideoEvent
{
    /// <summary>
    /// These are the resolved values, which may differ from what the browser asked for, so preview
    /// geometry should be taken from here rather than from the open request.
    /// </summary>
    public NativeVideoTargetEvent(int width, int height, int fps, int bitrateBps)
    {
        Width = width;
        Height = height;
        Fps = fps;
        BitrateBps = bitrateBps;
    }

    public int Width { get; }
    public int Height { get; }
    public int Fps { get; }
    public int BitrateBps { get; }
}
