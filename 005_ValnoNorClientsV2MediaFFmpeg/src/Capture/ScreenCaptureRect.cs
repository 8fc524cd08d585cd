namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Screen-capture rectangle planner. The capture rectangle is the monitor's physical
/// rectangle with origin and size rounded to even numbers.
/// </summary>
public static class ScreenCaptureRect
{
    /// <summary>
    /// Use the monitor's full physical rectangle; the logical geometry does not shrink it.
    /// </summary>
    public static CaptureGeometry FromPhysical(CaptureGeometry physical, CaptureGeometry logical) => Even(physical);

    /// <summary>
    /// Round a (possibly negative) coordinate to the nearest even number, symmetrically for
    /// negative and positive values. A non-zero value never rounds to 0.
    /// </summary>
    public static int RoundEvenSigned(double value)
    {
        // Zero stays zero; any other value rounds to the nearest even magnitude of at least 2, so
        // 0.4 becomes 2 and -3.2 becomes -4.
        if (value == 0) return 0;
        var sign = value < 0 ? -1 : 1;
        var rounded = 2 * (int)Math.Floor((Math.Abs(value) / 2) + 0.5);
        if (rounded == 0) rounded = 2;
        return sign * rounded;
    }

    /// <summary>
    /// Like <see cref="RoundEvenSigned"/> but with the <c>&lt;= 0</c> floor for an already-unsigned
    /// dimension — a positive height/width is at least 2 once it's even.
    /// </summary>
    private static int RoundEven(double value) => value > 0 ? RoundEvenSigned(value) : 0;

    private static CaptureGeometry Even(CaptureGeometry box) => new(
        RoundEvenSigned(box.OffsetX),
        RoundEvenSigned(box.OffsetY),
        RoundEven(box.Width),
        RoundEven(box.Height));
}
