namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Captured frame dimensions.
/// </summary>
/// <param name="Width">Pixels.</param>
/// <param name="Height">Pixels.</param>
public readonly record struct VideoSize(int Width, int Height);
