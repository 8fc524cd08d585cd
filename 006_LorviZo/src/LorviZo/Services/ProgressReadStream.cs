/*
 * Wraps a source stream so that each successful read also awaits a progress callback with the
 * share of the source read so far. Every read overload ends up in the Memory-based ReadAsync, so
 * the counter and the callback run once per read whichever overload a consumer calls. Writing,
 * seeking and setting the position throw.
 */
namespace LorviZo.Services;

/// <summary>
/// Read-only pass-through stream that reports, after each read, the fraction of the source read
/// so far. When the length is unknown the bytes read so far are the divisor, as in the gRPC
/// upload path.
/// </summary>
public sealed class ProgressReadStream : Stream
{
    private readonly Stream _inner;
    private readonly ulong? _length;
    private readonly Func<double, Task> _onProgress;
    private long _read;

    public ProgressReadStream(Stream inner, ulong? length, Func<double, Task> onProgress)
    {
        _inner = inner;
        _length = length;
        _onProgress = onProgress;
    }

    public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
    {
        int count = await _inner.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);
        if (count > 0)
        {
            _read += count;
            // With a known length of 400, reads of 100 and then 300 bytes report 0.25 and then
            // 1.0. With no length the divisor is _read itself, so each report is 1.0. A zero-byte
            // read at end of stream skips the callback.
            await _onProgress(_read / ((double?)_length ?? _read)).ConfigureAwait(false);
        }
        return count;
    }

    public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
        ReadAsync(buffer.AsMemory(offset, count), cancellationToken).AsTask();

    /// <summary>
    /// The synchronous read blocks on the async path, so counting and reporting stay in one place.
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count) =>
        ReadAsync(buffer, offset, count, CancellationToken.None).GetAwaiter().GetResult();

    protected override void Dispose(bool disposing)
    {
        if (disposing) _inner.Dispose();
        base.Dispose(disposing);
    }

    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    public override long Length => _inner.Length;
    public override long Position { get => _read; set => throw new NotSupportedException(); }
    public override void Flush() { }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
}
