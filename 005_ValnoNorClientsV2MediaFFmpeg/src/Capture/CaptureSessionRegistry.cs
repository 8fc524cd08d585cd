using PelvaVo.Types;
using System.Threading.Channels;
namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Shares one capture source per id among its consumers, reference-counted: the source is disposed when the last
/// lease is released. A second consumer switches the source into fanout, where a pump copies every frame into each
/// lease's own slot.
/// </summary>
public sealed class CaptureSessionRegistry(ICtLogger logger) : IDisposable
{
    private readonly object _gate = new();
    private readonly Dictionary<string, Slot> _slots = new(StringComparer.Ordinal);
    private bool _disposed;

    public Result<CaptureSessionLease, string> Acquire(
        string id,
        Func<Result<ICaptureSource, string>> open)
    {
        lock (_gate)
        {
            if (_disposed)
                return new Result<CaptureSessionLease, string>(
                    "Capture registry is disposed.", 16212);

            if (_slots.TryGetValue(id, out var existing))
            {
                // Reference count and cursor attachment move together: a lease never exists that
                // its source is unaware of.
                existing.Refs++;
                var cursor = existing.AddCursor();
                // The second acquire switches to fanout; from then on, direct reads return nothing
                // and every lease reads its own copies.
                existing.EnableFanout();
                return new Result<CaptureSessionLease, string>(new CaptureSessionLease(this, id, existing.Source, cursor));
            }

            // open runs under the registry lock, so two concurrent first acquires for one id never
            // open two sources.
            var opened = open();
            // A failed open leaves no slot behind, so the next Acquire tries to open again.
            if (opened.IsError) return new Result<CaptureSessionLease, string>(opened.Error, opened.DebugCode);
            var slot = new Slot(opened.Value);
            var first = slot.AddCursor();
            _slots[id] = slot;

            logger.LogDebugLazy(() => "Capture session acquired " + id, null,
                () => new Dictionary<string, object?> { ["source"] = id },
                "media.ffmpeg.capture.session");
            return new Result<CaptureSessionLease, string>(new CaptureSessionLease(this, id, opened.Value, first));
        }
    }

    public void Dispose()
    {
        List<ICaptureSource> retired;
        lock (_gate)
        {
            if (_disposed) return;
            _disposed = true;
            // Sources are collected under the lock but disposed outside it, so a slow Dispose does
            // not block the gate.
            retired = _slots.Values.Select(slot => slot.Source).ToList();
            _slots.Clear();
        }

        foreach (var source in retired)
            source.Dispose();
    }

    internal void Release(string id, LeaseFrameCursor cursor)
    {
        ICaptureSource? retired = null;
        lock (_gate)
        {
            if (_slots.TryGetValue(id, out var slot) is false) return;

            slot.Remove(cursor);
            slot.Refs--;
            // Other leases remain, so the source stays open; only the last release removes and
            // disposes it.
            if (slot.Refs > 0) return;

            _slots.Remove(id);
            retired = slot.Source;
        }

        // Disposal happens outside the lock for the same reason as in Dispose.
        retired?.Dispose();
    }

    private sealed class Slot(ICaptureSource source) : ICaptureFrameShare
    {
        public ICaptureSource Source { get; } = source;
        public int Refs { get; set; } = 1;
        public object Gate { get; } = new();
        public bool Fanout { get; private set; }
        public Task DirectCompletion => Source.Frames.Completion;
        private int _pumpStarted;
        private readonly List<Subscriber> _subs = [];

        /// <summary>
        /// Attaches a fresh cursor under the slot gate and, when fanout is already on, gives it its own slot at once.
        /// </summary>
        public LeaseFrameCursor AddCursor()
        {
            var cursor = new LeaseFrameCursor(this);
            var subscriber = new Subscriber(cursor);
            lock (Gate)
            {
                _subs.Add(subscriber);
                if (Fanout) Attach(subscriber);
            }
            return cursor;
        }

        /// <summary>Switches to fanout once, attaching every current subscriber, and starts the pump.</summary>
        public void EnableFanout()
        {
            lock (Gate)
            {
                if (Fanout) return;
                Fanout = true;
                foreach (var subscriber in _subs) Attach(subscriber);
            }

            // The exchange guarantees a single pump even if fanout is enabled from several paths.
            if (Interlocked.Exchange(ref _pumpStarted, 1) is 0) _ = Task.Run(PumpAsync);
        }

        public void Remove(LeaseFrameCursor cursor)
        {
            lock (Gate)
                for (var index = 0; index < _subs.Count; index++)
                    if (ReferenceEquals(_subs[index].Cursor, cursor))
                    {
                        // Completing the removed subscriber's slot ends any read still waiting on
                        // it.
                        _subs[index].Slot?.Complete();
                        _subs.RemoveAt(index);
                        return;
                    }
        }

        public bool TryReadDirect(out RentedCaptureFrame item)
        {
            lock (Gate)
            {
                if (Fanout)
                {
                    item = null!;
                    return false;
                }

                // Reading under Gate keeps the switch to fanout from racing a direct read for the
                // same frame.
                return Source.Frames.TryRead(out item!);
            }
        }

        public ValueTask<bool> WaitDirectAsync(CancellationToken cancellationToken) =>
            Source.Frames.WaitToReadAsync(cancellationToken);

        /// <summary>
        /// Gives the subscriber its own slot and, for a synthetic source, seeds it with the newest frame.
        /// </summary>
        private void Attach(Subscriber subscriber)
        {
            var slot = new DropOldestFrameSlot();
            subscriber.Slot = slot;
            subscriber.Cursor.Use(slot);
            if (Source is SyntheticCaptureSource synthetic)
            {
                var seed = synthetic.CopyLatest();
                if (seed is not null) slot.Publish(seed);
            }
        }

        private async Task PumpAsync()
        {
            // A test hold parks the pump until it is released.
            if (Source is SyntheticCaptureSource gated && gated.TestPumpHold is { } hold)
                await hold;

            var frames = Source.Frames;
            // A synthetic source that is not live yields a finite burst, which the pump must end
            // on its own once the burst is empty.
            var finiteBurst = Source is SyntheticCaptureSource synthetic && synthetic.IsLive is false;
            try
            {
                while (true)
                {
                    // A finite burst whose slot holds nothing will produce no more: end without waiting.
                    if (finiteBurst && frames is DropOldestFrameSlot { HoldsFrame: false })
                        break;
                    if (await frames.WaitToReadAsync(CancellationToken.None) is false) break;
                    while (true)
                    {
                        // Read per item under the gate, so the pump and a direct reader never race for a frame.
                        RentedCaptureFrame item;
                        lock (Gate)
                        {
                            if (frames.TryRead(out item!) is false) break;
                        }
                        PublishCopies(item);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                // A finite burst leaves subscriber slots open, so frames already published or
                // seeded can still be read.
                if (finiteBurst is false)
                    lock (Gate)
                        foreach (var subscriber in _subs)
                            subscriber.Slot?.Complete();
            }
        }

        private void PublishCopies(RentedCaptureFrame frame)
        {
            DropOldestFrameSlot[] targets;
            // The targets are snapshotted under Gate; publishing and copying happen outside it.
            lock (Gate)
                targets = _subs.Select(subscriber => subscriber.Slot).OfType<DropOldestFrameSlot>().ToArray();

            try
            {
                // Copying once per subscriber keeps each consumer's return count independent and rented.
                foreach (var target in targets)
                    target.Publish(frame.Copy());
            }
            finally
            {
                // The source frame is always returned once, even if a copy or publish throws.
                frame.Return();
            }
        }

        private sealed class Subscriber(LeaseFrameCursor cursor)
        {
            public LeaseFrameCursor Cursor { get; } = cursor;
            public DropOldestFrameSlot? Slot { get; set; }
        }
    }
}
