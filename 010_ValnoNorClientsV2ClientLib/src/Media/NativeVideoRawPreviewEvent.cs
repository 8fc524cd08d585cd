namespace ValnoNor.ClientsV2.ClientLib.Media;

using System;
using System.Buffers;

/// <summary>
/// Rust → C#→ UbiII raw RGBA preview frame event. The RGBA
/// buffer is a pool-rented <see cref="IMemoryOwner{T}" />; the
/// recipient must dispose the event when done.
/// </summary>
public sealed class NativeVideoRawPreviewEvent : NativeVideoEvent, IDisposable
{
    /// <summary>
    /// Nulled on dispose so that later reads of Rgba return empty instead of reading a buffer that
    /// has been returned to the pool.
    /// </summary>
    private IMemoryOwner<byte>? _rgba;

    public NativeVideoRawPreviewEvent(
        int width,
        int height,
        IMemoryOwner<byte> rgba,
        int length)
    {
        Width = width;
        Height = height;
        _rgba = rgba;
        // Length marks the valid bytes; a rented buffer may be larger than the frame, and a zero
        // length yields an empty Rgba.
        Length = length;
    }

    public int Width { get; }
    public int Height { get; }
    public int Length { get; }

    /// <summary>
    /// The RGBA pixel data. Valid until <see cref="Dispose" /> is called.
    /// Subscribers
    /// must not read after disposal.
    /// </summary>
    public ReadOnlyMemory<byte> Rgba =>
        _rgba is null || Length == 0
            ? ReadOnlyMemory<byte>.Empty
            : _rgba.Memory[..Length];

    /// <summary>
    /// Disposes the pooled buffer owner; afterwards <see cref="Rgba" /> is empty.
    /// </summary>
    public void Dispose()
    {
        // Safe to call twice, because the second call sees null and does nothing.
        _rgba?.Dispose();
        _rgba = null;
    }
}
