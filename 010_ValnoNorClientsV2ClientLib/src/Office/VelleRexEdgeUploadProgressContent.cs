/*
 * Streams a declared number of bytes from a source stream into the HTTP request body. After each
 * chunk is written, it calls a callback with the running total. The length is declared up front
 * through Content-Length and TryComputeLength, and BytesCopied holds the final total once
 * serialization ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>HTTP body for Drive upload PUT that reports bytes copied into the request pipe.</summary>
internal sealed class VelleRexEdgeUploadProgressContent : HttpContent
{
    public const int CopyBufferBytes = 81920;

    private readonly Stream _source;
    private readonly long _length;
    private readonly Action<long> _onBytes;

    public long BytesCopied { get; private set; }

    public VelleRexEdgeUploadProgressContent(Stream source, long length, Action<long> onBytes)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(onBytes);

        _source = source;
        _length = length;
        _onBytes = onBytes;
        Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
        Headers.ContentLength = length;
    }

    protected override async Task SerializeToStreamAsync(Stream stream, TransportContext? context, CancellationToken cancellationToken)
    {
        var buffer = new byte[CopyBufferBytes];
        var sent = 0L;
        int read;
        // Each read is capped to the remaining declared length, so no more than _length bytes are
        // sent. The loop also stops early if the source ends, which leaves BytesCopied below
        // _length.
        while (sent < _length && (read = await _source.ReadAsync(
                   buffer.AsMemory(0, (int)Math.Min(buffer.Length, _length - sent)),
                   cancellationToken).ConfigureAwait(false)) > 0)
        {
            await stream.WriteAsync(buffer.AsMemory(0, read), cancellationToken).ConfigureAwait(false);
            sent += read;
            // Called after the write completes, with the cumulative count rather than the chunk
            // size.
            _onBytes(sent);
        }

        BytesCopied = sent;
    }

    protected override Task SerializeToStreamAsync(Stream stream, TransportContext? context)
    {
        return SerializeToStreamAsync(stream, context, CancellationToken.None);
    }

    /// <summary>
    /// Reporting a known length lets HttpClient send a Content-Length header instead of using
    /// chunked transfer encoding.
    /// </summary>
    protected override bool TryComputeLength(out long length)
    {
        length = _length;
        return true;
    }
}
