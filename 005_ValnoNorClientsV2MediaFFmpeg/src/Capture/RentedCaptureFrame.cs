using System.Buffers;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// A captured frame whose pixel buffer is lent out and handed back through <see cref="Return"/>;
/// <see cref="Copy"/> makes an independent lease of the same pixels.
/// </summary>
public sealed class RentedCaptureFrame
{
    private readonly Action<byte[]> _return;
    private byte[]? _buffer;

    public RentedCaptureFrame(byte[] buffer, int length, VideoPixelFormat format, int width, int height, long ptsMicros, Action<byte[]> returnBuffer)
    {
        _buffer = buffer;
        _return = returnBuffer;
        Length = length;
        Format = format;
        Width = width;
        Height = height;
        PtsMicros = ptsMicros;
    }

    public int Length { get; }
    public VideoPixelFormat Format { get; }
    public int Width { get; }
    public int Height { get; }
    public long PtsMicros { get; }
    public ReadOnlyMemory<byte> Data => _buffer is null ? ReadOnlyMemory<byte>.Empty : _buffer.AsMemory(0, Length);

    /// <summary>
    /// Hands the buffer back once; later calls do nothing.
    /// </summary>
    public void Return()
    {
        // The exchange lets exactly one caller obtain the buffer, so concurrent or repeated
        // returns hand it back only once.
        var rented = Interlocked.Exchange(ref _buffer, null);
        if (rented is not null) _return(rented);
    }

    public RentedCaptureFrame Copy()
    {
        // At least one byte is rented so an empty frame still owns a real array.
        var buffer = ArrayPool<byte>.Shared.Rent(Math.Max(Length, 1));
        // Once this frame has been returned, the copy keeps its length but its pixels are not
        // filled in.
        if (Length > 0 && _buffer is not null) Data.Span.CopyTo(buffer);
        return new RentedCaptureFrame(buffer, Length, Format, Width, Height, PtsMicros,
            release => ArrayPool<byte>.Shared.Return(release));
    }
}
