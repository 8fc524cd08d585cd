using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaVo.Types;

/// <summary>
/// A decorating stream wrapper that throttles read and write speeds to a specific bytes-per-second value.
/// </summary>
public class ThrottledStream : Stream
{
    /// <summary>
    /// Owned: disposing the wrapper disposes this stream too.
    /// </summary>
    private readonly Stream _baseStream;
    /// <summary>
    /// Checked to be above 0 in the constructor, because CalculateDelayTicks divides by it.
    /// </summary>
    private readonly long _maxBytesPerSecond;
    /// <summary>
    /// This caps each base call in the chunked paths. At 50,000 B/s chunks are 5,000 bytes, 0.1 s
    /// each; at 5,000 B/s the 1 KB floor makes each about 0.2 s.
    /// </summary>
    private readonly int _chunkSize;

    /// <summary>
    /// Initializes a new instance of the <see cref="ThrottledStream"/> class.
    /// </summary>
    /// <param name="baseStream">The underlying source or destination stream.</param>
    /// <param name="maxBytesPerSecond">The maximum bytes allowed per second.</param>
    /// <exception cref="ArgumentNullException">Thrown when baseStream is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when maxBytesPerSecond is less than or equal to zero.</exception>
    public ThrottledStream(Stream baseStream, long maxBytesPerSecond)
    {
        if (baseStream == null)
            throw new ArgumentNullException(nameof(baseStream));
        if (maxBytesPerSecond <= 0)
            throw new ArgumentOutOfRangeException(nameof(maxBytesPerSecond), "Max bytes per second must be greater than 0.");

        _baseStream = baseStream;
        _maxBytesPerSecond = maxBytesPerSecond;
        // Calculate a reasonable chunk size to yield execution frequently:
        // one tenth of a second's worth of bytes, with a minimum of 1KB.
        _chunkSize = (int)Math.Max(1024, _maxBytesPerSecond / 10);
    }

    /// <inheritdoc />
    public override bool CanRead => _baseStream.CanRead;

    /// <inheritdoc />
    public override bool CanSeek => _baseStream.CanSeek;

    /// <inheritdoc />
    public override bool CanWrite => _baseStream.CanWrite;

    /// <inheritdoc />
    public override long Length => _baseStream.Length;

    /// <inheritdoc />
    public override long Position
    {
        // No throttle state is kept between calls, so seeking needs no reset and idle time is
        // never saved up for a later burst.
        get => _baseStream.Position;
        set => _baseStream.Position = value;
    }

    /// <summary>
    /// Calculates the delay in ticks required to maintain the target throughput rate.
    /// </summary>
    /// <param name="bytesProcessed">The number of bytes read or written in the operation.</param>
    /// <param name="elapsedTicks">The time elapsed in <see cref="TimeSpan"/> ticks for the operation.</param>
    /// <returns>The number of ticks to delay. Returns 0 if no delay is needed.</returns>
    private long CalculateDelayTicks(int bytesProcessed, long elapsedTicks)
    {
        // Zero bytes, from EOF or an empty buffer, never cause a delay.
        if (bytesProcessed <= 0)
            return 0;

        // Required minimum time in ticks to satisfy bytesProcessed at _maxBytesPerSecond
        long minRequiredTicks = (long)((double)bytesProcessed / _maxBytesPerSecond * TimeSpan.TicksPerSecond);

        // If the underlying base stream took longer than our bandwidth allowance, we are bandwidth-limited
        // and do not need to introduce an artificial delay.
        long remainingDelayTicks = minRequiredTicks - elapsedTicks;

        // Example: 1,024 bytes at 10,240 B/s need 0.1 s, or 1,000,000 ticks. If the base call took
        // 300,000 ticks, 700,000 remain, a 70 ms wait.
        return remainingDelayTicks > 0 ? remainingDelayTicks : 0;
    }

    /// <inheritdoc />
    public override void Flush() => _baseStream.Flush();

    /// <inheritdoc />
    public override Task FlushAsync(CancellationToken cancellationToken) => _baseStream.FlushAsync(cancellationToken);

    /// <inheritdoc />
    public override long Seek(long offset, SeekOrigin origin) => _baseStream.Seek(offset, origin);

    /// <inheritdoc />
    public override void SetLength(long value) => _baseStream.SetLength(value);

    /// <inheritdoc />
    public override int Read(byte[] buffer, int offset, int count)
    {
        int totalBytesRead = 0;
        int remaining = count;
        int currentOffset = offset;

        // Unlike a plain Stream.Read, this keeps reading until count bytes arrive or EOF, so on a
        // network stream it can block for the full count. A count of 0 returns 0 without touching
        // the base stream.
        while (remaining > 0)
        {
            int bytesToRead = Math.Min(remaining, _chunkSize);
            // Timed from before the base call, so slow base I/O counts toward the allowance and
            // shortens the wait.
            long startTimestamp = Stopwatch.GetTimestamp();

            int bytesRead = _baseStream.Read(buffer, currentOffset, bytesToRead);
            if (bytesRead == 0)
                break; // EOF reached

            totalBytesRead += bytesRead;
            currentOffset += bytesRead;
            remaining -= bytesRead;

            // Pacing each chunk keeps every sleep short instead of one long stall after the whole
            // buffer.
            Throttle(bytesRead, startTimestamp);
        }

        return totalBytesRead;
    }

    /// <inheritdoc />
    public override void Write(byte[] buffer, int offset, int count)
    {
        int remaining = count;
        int currentOffset = offset;

        // The full count is always written; a zero count returns at once.
        while (remaining > 0)
        {
            int bytesToWrite = Math.Min(remaining, _chunkSize);
            long startTimestamp = Stopwatch.GetTimestamp();

            _baseStream.Write(buffer, currentOffset, bytesToWrite);

            currentOffset += bytesToWrite;
            remaining -= bytesToWrite;

            Throttle(bytesToWrite, startTimestamp);
        }
    }

    /// <inheritdoc />
    public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        int totalBytesRead = 0;
        int remaining = count;
        int currentOffset = offset;

        while (remaining > 0)
        {
            int bytesToRead = Math.Min(remaining, _chunkSize);
            long startTimestamp = Stopwatch.GetTimestamp();

            int bytesRead = await _baseStream.ReadAsync(buffer, currentOffset, bytesToRead, cancellationToken).ConfigureAwait(false);
            if (bytesRead == 0)
                break; // EOF reached

            totalBytesRead += bytesRead;
            currentOffset += bytesRead;
            remaining -= bytesRead;

            // Cancellation during this wait throws OperationCanceledException even though the
            // chunk's bytes are already in the buffer and the base stream has advanced.
            await ThrottleAsync(bytesRead, startTimestamp, cancellationToken).ConfigureAwait(false);
        }

        return totalBytesRead;
    }

    /// <inheritdoc />
    public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        int remaining = count;
        int currentOffset = offset;

        while (remaining > 0)
        {
            int bytesToWrite = Math.Min(remaining, _chunkSize);
            long startTimestamp = Stopwatch.GetTimestamp();

            await _baseStream.WriteAsync(buffer, currentOffset, bytesToWrite, cancellationToken).ConfigureAwait(false);

            currentOffset += bytesToWrite;
            remaining -= bytesToWrite;

            await ThrottleAsync(bytesToWrite, startTimestamp, cancellationToken).ConfigureAwait(false);
        }
    }

    /// <inheritdoc />
    public override int Read(Span<byte> buffer)
    {
        // Not chunked: there is one base read of any size, then one delay sized to what it
        // returned, and it may return fewer bytes than the span holds.
        long startTimestamp = Stopwatch.GetTimestamp();
        int bytesRead = _baseStream.Read(buffer);

        Throttle(bytesRead, startTimestamp);

        return bytesRead;
    }

    /// <inheritdoc />
    public override void Write(ReadOnlySpan<byte> buffer)
    {
        // Not chunked either: a large span is written at full speed and then paid for with a
        // single long sleep.
        long startTimestamp = Stopwatch.GetTimestamp();
        _baseStream.Write(buffer);

        Throttle(buffer.Length, startTimestamp);
    }

    /// <inheritdoc />
    public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
    {
        int totalBytesRead = 0;
        int remaining = buffer.Length;
        int currentOffset = 0;

        // Chunked and filled until EOF, like the array overload.
        while (remaining > 0)
        {
            int bytesToRead = Math.Min(remaining, _chunkSize);
            long startTimestamp = Stopwatch.GetTimestamp();

            int bytesRead = await _baseStream.ReadAsync(buffer.Slice(currentOffset, bytesToRead), cancellationToken).ConfigureAwait(false);
            if (bytesRead == 0)
                break; // EOF reached

            totalBytesRead += bytesRead;
            currentOffset += bytesRead;
            remaining -= bytesRead;

            await ThrottleAsync(bytesRead, startTimestamp, cancellationToken).ConfigureAwait(false);
        }

        return totalBytesRead;
    }

    /// <inheritdoc />
    public override async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
    {
        // One write and one wait, as in Write(ReadOnlySpan<byte>).
        long startTimestamp = Stopwatch.GetTimestamp();
        await _baseStream.WriteAsync(buffer, cancellationToken).ConfigureAwait(false);

        await ThrottleAsync(buffer.Length, startTimestamp, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Blocks the calling thread long enough to keep the transfer within the configured rate.
    /// </summary>
    private void Throttle(int bytesTransferred, long startTimestamp)
    {
        long elapsedTicks = Stopwatch.GetElapsedTime(startTimestamp).Ticks;
        long delayTicks = CalculateDelayTicks(bytesTransferred, elapsedTicks);

        if (delayTicks > 0)
        {
            // Truncates to whole milliseconds; a remainder under 1 ms is dropped and never carried
            // over. For example, 15,000 ticks sleep 1 ms.
            int delayMs = (int)(delayTicks / TimeSpan.TicksPerMillisecond);
            // Thread.Sleep blocks the caller's thread, so the async paths use ThrottleAsync
            // instead.
            if (delayMs > 0) Thread.Sleep(delayMs);
        }
    }

    /// <summary>
    /// Asynchronously waits long enough to keep the transfer within the configured rate.
    /// </summary>
    private async Task ThrottleAsync(int bytesTransferred, long startTimestamp, CancellationToken cancellationToken)
    {
        long elapsedTicks = Stopwatch.GetElapsedTime(startTimestamp).Ticks;
        long delayTicks = CalculateDelayTicks(bytesTransferred, elapsedTicks);

        if (delayTicks > 0)
        {
            int delayMs = (int)(delayTicks / TimeSpan.TicksPerMillisecond);
            // A canceled token ends the wait with OperationCanceledException.
            if (delayMs > 0) await Task.Delay(delayMs, cancellationToken).ConfigureAwait(false);
        }
    }


    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The base stream is disposed along with the wrapper and cannot be reused afterwards.
            _baseStream?.Dispose();
        }
        base.Dispose(disposing);
    }
}
