namespace ValnoNor.ClientsV2.ClientLib.Media;

using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Maps the Tauri 'hi' resolution tier onto the <see cref="ScreenCaptureResolutionMode" />
/// capture-pipeline box,
/// shared by the Linux and Windows hosts: 720 → capped 1280×720; any other tier
/// except Native → capped 1920×1080; Native → native mode with a 3840×2160 box. The
/// per-box CALIBRATION_HANDOFF ceilings are acceptance-run-signed-off separately;
/// these are the code-site defaults, not a silent mid-run switch.
/// </summary>
public static class NativeVideoResolutionBox
{
    /// <summary>
    /// Resolves a tier to its capture-cap mode + box defaults.
    /// </summary>
    public static (ScreenCaptureResolutionMode Mode, int MaxWidth, int MaxHeight) For(
        NativeVideoResolution resolution)
    {
        // Only P720 and Native are named; every other tier, including values added later, falls to
        // the capped 1920×1080 box.
        return resolution switch
        {
            NativeVideoResolution.P720 => (ScreenCaptureResolutionMode.Capped, 1280, 720),
            NativeVideoResolution.Native => (ScreenCaptureResolutionMode.Native, 3840, 2160),
            _ => (ScreenCaptureResolutionMode.Capped, 1920, 1080), // 1080
        };
    }
}
