namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>An active display mode in physical pixels.</summary>
public readonly record struct DisplayMode(int PositionX, int PositionY, int Width, int Height);
