/*
 * The offset and size of scaled content inside a target frame.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

public readonly record struct VideoContentRect(int X, int Y, int Width, int Height);
