/*
 * Builds an in-memory BMP file from a BGRA frame by writing a 54-byte header and then copying each
 * pixel row after it.
 */
using System.Buffers.Binary;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>Wraps BGRA rows in a 32-bit top-down BMP, the preview artifact format.</summary>
internal static class BmpPreviewEncoder
{
    private const int HeaderBytes = 54;

    public static byte[] EncodeBgra(byte[] bgra, int width, int height, int stride)
    {
        // Output rows are packed at width * 4 bytes, so 32-bit rows need no BMP padding; for
        // example, width 3 gives 12 bytes per row.
        var rowBytes = width * 4;
        var bmp = new byte[HeaderBytes + (rowBytes * height)];
        var span = bmp.AsSpan();
        span[0] = (byte)'B';
        span[1] = (byte)'M';
        BinaryPrimitives.WriteInt32LittleEndian(span[2..], bmp.Length);
        BinaryPrimitives.WriteInt32LittleEndian(span[10..], HeaderBytes);
        // Offsets 14 to 53 form the 40-byte info header; compression at offset 30 stays zero,
        // meaning uncompressed.
        BinaryPrimitives.WriteInt32LittleEndian(span[14..], 40);
        BinaryPrimitives.WriteInt32LittleEndian(span[18..], width);
        // A negative height marks the rows as top-down.
        BinaryPrimitives.WriteInt32LittleEndian(span[22..], -height);
        BinaryPrimitives.WriteInt16LittleEndian(span[26..], 1);
        BinaryPrimitives.WriteInt16LittleEndian(span[28..], 32);
        BinaryPrimitives.WriteInt32LittleEndian(span[34..], rowBytes * height);
        for (var row = 0; row < height; row++)
            bgra.AsSpan(row * stride, rowBytes).CopyTo(span[(HeaderBytes + (row * rowBytes))..]);
        return bmp;
    }
}
