/*
 * Buffers written bytes and publishes them through the hub as pushes: one goes out when the buffer
 * reaches the chunk size, on Flush, and at close. Dispose sends the remaining bytes as the final
 * push, while Abort drops them and sends an empty final push marked aborted. Each push's offset is
 * the count of bytes pushed before it.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.DesktopBridge;

/// <summary>
/// Browser file sinks for desktop exports: the bytes written go to the web interface as
/// <see cref="ClientsV2BridgeEvents.DataExportZipFileChunk"/> pushes, addressed by the sink id the
/// page opened, in order, base64 encoded; the last push says whether the file is complete or aborted.
/// </summary>
public sealed class BridgeExportFileSinkFactory(ClientsV2UiEventHub hub) : IClientsV2ExportFileSinkFactory
{
    public Stream OpenBrowserSink(string fileSinkId, string correlationId) => new Sink(hub, fileSinkId, correlationId);

    private sealed class Sink(ClientsV2UiEventHub hub, string fileSinkId, string correlationId) : Stream, IClientsV2AbortableFileSink
    {
        /// <summary>
        /// This is a threshold, not a cap. Write pushes once the buffer holds at least this much,
        /// so a single 300 KiB write goes out as one 300 KiB chunk.
        /// </summary>
        private const int ChunkBytes = 256 * 1024;
        private readonly MemoryStream _pending = new();
        /// <summary>
        /// Running total of bytes already pushed, which becomes the next push's offset. For
        /// example, after chunks of 262144 and 1000 bytes, the next offset is 263144.
        /// </summary>
        private long _sent;
        private bool _closed;

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => !_closed;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            ObjectDisposedException.ThrowIf(_closed, this);
            _pending.Write(buffer, offset, count);
            if (_pending.Length >= ChunkBytes)
                Flush();
        }

        public override void Flush()
        {
            // With an empty buffer nothing is sent, so non-final pushes never carry zero bytes.
            if (_pending.Length > 0)
                Push(final: false, aborted: false);
        }

        public void Abort()
        {
            // Makes a second Abort, or an Abort after Dispose, do nothing, so the page sees only
            // one final push.
            if (_closed)
                return;
            _closed = true;
            _pending.SetLength(0);
            Push(final: true, aborted: true);
        }

        protected override void Dispose(bool disposing)
        {
            // The _closed check stops a Dispose after Abort from sending a second final push.
            if (disposing && !_closed)
            {
                _closed = true;
                Push(final: true, aborted: false);
            }

            base.Dispose(disposing);
        }

        private void Push(bool final, bool aborted)
        {
            var bytes = _pending.ToArray();
            _pending.SetLength(0);
            hub.Publish(new BridgePushMessage(
                ClientsV2BridgeEvents.DataExportZipFileChunk,
                JsonSerializer.SerializeToElement(new
                {
                    fileSinkId,
                    offset = _sent,
                    data = Convert.ToBase64String(bytes),
                    final,
                    aborted,
                }),
                correlationId));
            _sent += bytes.Length;
        }

        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
