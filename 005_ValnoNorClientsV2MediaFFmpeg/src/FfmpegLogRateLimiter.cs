/*
 * Decides for each log line whether to emit it, using one token bucket per component-and-level
 * pair plus a one-second duplicate filter, and reports how many lines were held back. The caller
 * supplies the timestamp, so results depend only on the sequence of calls. Buckets live in a plain
 * dictionary without locking, so calls must not overlap; the bridge calls it only from its single
 * channel reader.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal sealed class FfmpegLogRateLimiter
{
    /// <summary>
    /// Each bucket refills at 20 tokens per second up to 40. A new bucket starts full, so 40 lines
    /// can pass at once, and half a second idle adds 10 more.
    /// </summary>
    public const double PerSecond = 20;
    public const double Burst = 40;

    private readonly Dictionary<(string, int), Bucket> _buckets = new();

    public Decision Observe(string component, int level, string text, DateTimeOffset now)
    {
        if (!_buckets.TryGetValue((component, level), out var bucket))
        {
            bucket = new Bucket { Tokens = Burst, LastRefill = now, WindowStart = now };
            _buckets[(component, level)] = bucket;
        }

        var elapsed = (now - bucket.LastRefill).TotalSeconds;
        // Only forward time refills. A timestamp earlier than LastRefill leaves both the tokens
        // and LastRefill unchanged.
        if (elapsed > 0)
        {
            bucket.Tokens = Math.Min(Burst, bucket.Tokens + elapsed * PerSecond);
            bucket.LastRefill = now;
        }

        // The same text within one second of the last emitted line is suppressed even when tokens
        // remain. LastTextAt moves only on emit, so a steady stream of one repeated line passes
        // about once per second.
        var repeated = bucket.LastText == text && (now - bucket.LastTextAt).TotalSeconds < 1;
        var emit = false;
        if (!repeated && bucket.Tokens >= 1)
        {
            bucket.Tokens--;
            bucket.LastText = text;
            bucket.LastTextAt = now;
            emit = true;
        }
        else
        {
            bucket.Suppressed++;
        }

        var suppressedCount = 0;
        // Suppressed lines are reported on the first call at least one second after WindowStart.
        // For example, a bucket created at t=0 whose first suppression happens at t=10 reports 1
        // on that same call. Pending counts wait until another line arrives for the same key.
        if (bucket.Suppressed > 0 && (now - bucket.WindowStart).TotalSeconds >= 1)
        {
            suppressedCount = bucket.Suppressed;
            bucket.Suppressed = 0;
            bucket.WindowStart = now;
        }

        return new Decision(emit, suppressedCount);
    }

    public readonly record struct Decision(bool Emit, int SuppressedCount);

    private sealed class Bucket
    {
        public double Tokens;
        public DateTimeOffset LastRefill;
        public DateTimeOffset WindowStart;
        public string? LastText;
        public DateTimeOffset LastTextAt;
        public int Suppressed;
    }
}
