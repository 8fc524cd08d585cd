/*
 * Runs one publish WebSocket in a fixed order: receive the open message, consume its token, open
 * the native video stream, and reply with opened or a failure. It then runs three loops until one
 * of them ends. The packet and event loops send frames out, and the command loop applies the
 * page's requests to the stream. Every outbound message passes through one semaphore, so sends
 * never overlap. A linked cancellation source ties the loops together, and each exit path closes
 * the socket if it is still open.
 */
using System.Net.WebSockets;
using System.Text;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// One publish socket: the page's first text message must be an <c>open</c> carrying a fresh
/// publish token; the native stream is then opened and its encoded packets, previews and encoder
/// events go out on the socket (<see cref="NativePublishProtocol"/>), while keyframe, reconfigure,
/// switch and close commands come in, until either side ends.
/// </summary>
internal sealed class NativePublishSession(INativeVideoSource source, PublishTokenStore tokens, ICtLogger logger)
{
    /// <summary>
    /// Allows only one socket send at a time, because the packet loop and the event loop send
    /// concurrently.
    /// </summary>
    private readonly SemaphoreSlim _sendGate = new(1, 1);

    public async Task RunAsync(WebSocket socket, CancellationToken cancellationToken)
    {
        // Linked so the session can stop its own loops without cancelling the caller's token.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var first = await ReceiveTextAsync(socket, cts.Token).ConfigureAwait(false);
        // Null means the socket closed before the page sent any text message.
        if (first is null)
            return;

        var parsed = NativePublishProtocol.ParseText(first);
        // Anything other than a parsable open message as the first text ends the session with
        // InvalidPayloadData, before any token is looked at.
        if (parsed.IsError || parsed.Value is not NativePublishOpenInbound open)
        {
            await CloseAsync(socket, WebSocketCloseStatus.InvalidPayloadData, "open expected").ConfigureAwait(false);
            return;
        }

        // The token is checked against the store before capture starts. On refusal its debug code
        // is logged and the store's error text becomes the close description.
        var token = tokens.TryConsume(open.Token);
        if (token.IsError)
        {
            logger.LogInfo("Native publish token refused", null, new Dictionary<string, object?> { ["debugCode"] = token.DebugCode }, "media.native.publish.token.refused");
            await CloseAsync(socket, WebSocketCloseStatus.PolicyViolation, token.Error).ConfigureAwait(false);
            return;
        }

        var opened = await source.OpenAsync(new NativeVideoOpenRequest(open.SourceId, open.Width, open.Height, open.Fps, open.BitrateBps, open.KeyframeIntervalMaxS, open.Preview, open.AllowedCodecs)
        {
            PreferredEncoder = open.PreferredEncoder,
            VideoMode = open.VideoMode,
            BitrateCeilingBps = open.BitrateCeilingBps,
            Resolution = open.Resolution,
        }, cts.Token).ConfigureAwait(false);
        if (opened.IsError)
        {
            // The source reports its error as text. A name that matches a NativeCaptureErrorCode
            // member is passed on, and anything else becomes InvalidRequest. The page gets an
            // opened failure before the normal close.
            var code = Enum.TryParse<NativeCaptureErrorCode>(opened.Error, out var parsedCode) ? parsedCode : NativeCaptureErrorCode.InvalidRequest;
            await SendTextAsync(socket, NativePublishProtocol.SerializeOpenedFailure(code), cts.Token).ConfigureAwait(false);
            await CloseAsync(socket, WebSocketCloseStatus.NormalClosure, code.ToString()).ConfigureAwait(false);
            return;
        }

        // The stream is disposed asynchronously when RunAsync returns, after the loops have
        // stopped.
        await using var stream = opened.Value;
        var openedText = NativePublishProtocol.SerializeOpened(stream.Info);
        // If the stream info cannot be serialised, the page is sent a NoVideoEncoder failure
        // instead of opened, and the session closes.
        await SendTextAsync(socket, openedText.IsError ? NativePublishProtocol.SerializeOpenedFailure(NativeCaptureErrorCode.NoVideoEncoder) : openedText.Value, cts.Token).ConfigureAwait(false);
        if (openedText.IsError)
        {
            await CloseAsync(socket, WebSocketCloseStatus.NormalClosure, "tier mismatch").ConfigureAwait(false);
            return;
        }

        // Whichever loop ends first (page closed, stream ended, command "close") ends the others.
        var loops = new[] { PumpPacketsAsync(socket, stream, cts.Token), PumpEventsAsync(socket, stream, cts.Token), ReadCommandsAsync(socket, stream, cts.Token) };
        await Task.WhenAny(loops).ConfigureAwait(false);
        // Cancelling the linked token stops the pending reads and sends in the loops still
        // running.
        await cts.CancelAsync().ConfigureAwait(false);
        try
        {
            // Cancellation and socket errors from the stopped loops are expected and swallowed;
            // any other exception propagates to the caller.
            await Task.WhenAll(loops).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is OperationCanceledException or WebSocketException)
        {
        }

        // CloseAsync checks the socket state, so this does nothing when the page has already
        // closed.
        await CloseAsync(socket, WebSocketCloseStatus.NormalClosure, "closed").ConfigureAwait(false);
    }

    private async Task PumpPacketsAsync(WebSocket socket, INativeVideoStream stream, CancellationToken ct)
    {
        await foreach (var packet in stream.Packets.ReadAllAsync(ct).ConfigureAwait(false))
        {
            // The packet is disposed once its bytes are copied, so the send uses only the frame's
            // own array.
            using (packet)
            {
                // Each packet is one binary message: a PacketHeaderBytes header followed by the
                // payload. A 1000-byte packet makes a frame of PacketHeaderBytes + 1000 bytes.
                var frame = new byte[NativePublishProtocol.PacketHeaderBytes + packet.Length];
                NativePublishProtocol.WritePacketHeader(frame, packet.IsKeyframe, packet.IsDiscontinuity, packet.Length, (ulong)packet.PtsMicros);
                packet.Payload.Span.CopyTo(frame.AsSpan(NativePublishProtocol.PacketHeaderBytes));
                await SendAsync(socket, frame, WebSocketMessageType.Binary, ct).ConfigureAwait(false);
            }
        }
    }

    private async Task PumpEventsAsync(WebSocket socket, INativeVideoStream stream, CancellationToken ct)
    {
        await foreach (var videoEvent in stream.Events.ReadAllAsync(ct).ConfigureAwait(false))
        {
            switch (videoEvent)
            {
                case NativeVideoEncoderChangedEvent changed:
                    var encoder = NativePublishProtocol.SerializeEncoder(changed.Reason, changed.Info);
                    // An encoder change that cannot be serialised is dropped and does not end the
                    // session.
                    if (!encoder.IsError)
                        await SendTextAsync(socket, encoder.Value, ct).ConfigureAwait(false);
                    break;
                case NativeVideoTargetEvent target:
                    await SendTextAsync(socket, NativePublishProtocol.SerializeTarget(target.Width, target.Height, target.Fps, target.BitrateBps), ct).ConfigureAwait(false);
                    break;
                case NativeVideoRawPreviewEvent preview:
                    using (preview)
                    {
                        var frame = new byte[NativePublishProtocol.PacketHeaderBytes + preview.Length];
                        // A preview frame uses the same header size with a preview header, and its
                        // width and height are cast to 16 bits.
                        NativePublishProtocol.WritePreviewHeader(frame, (ushort)preview.Width, (ushort)preview.Height, preview.Length);
                        preview.Rgba.Span.CopyTo(frame.AsSpan(NativePublishProtocol.PacketHeaderBytes));
                        await SendAsync(socket, frame, WebSocketMessageType.Binary, ct).ConfigureAwait(false);
                    }

                    break;
                case NativeVideoEndedEvent ended:
                    await SendTextAsync(socket, NativePublishProtocol.SerializeEnded(ended.Code), ct).ConfigureAwait(false);
                    // Returning after sending ended ends this loop, which ends the session through
                    // WhenAny.
                    return;
            }
        }
    }

    private async Task ReadCommandsAsync(WebSocket socket, INativeVideoStream stream, CancellationToken ct)
    {
        while (await ReceiveTextAsync(socket, ct).ConfigureAwait(false) is { } text)
        {
            var command = NativePublishProtocol.ParseText(text);
            // An invalid command is logged at debug level and skipped, and the session stays open.
            if (command.IsError)
            {
                logger.LogDebugLazy(() => "Native publish command ignored", null, () => new Dictionary<string, object?> { ["debugCode"] = command.DebugCode }, "media.native.publish.command.invalid");
                continue;
            }

            switch (command.Value)
            {
                case NativePublishKeyframeInbound:
                    stream.RequestKeyframe();
                    break;
                case NativePublishReconfigureInbound r:
                    stream.Apply(new NativeVideoReconfigure
                    {
                        BitrateBps = r.BitrateBps,
                        HasBitrateCeiling = r.HasBitrateCeiling,
                        BitrateCeilingBps = r.BitrateCeilingBps,
                        HasPreferredEncoder = r.HasPreferredEncoder,
                        PreferredEncoder = r.PreferredEncoder,
                        HasVideoMode = r.HasVideoMode,
                        VideoMode = r.VideoMode,
                        HasResolution = r.HasResolution,
                        Resolution = r.Resolution,
                    });
                    break;
                case NativePublishSwitchInbound s:
                    // The switch is awaited, so later commands wait until it finishes.
                    await stream.SwitchAsync(s.SourceId, ct).ConfigureAwait(false);
                    break;
                case NativePublishCloseInbound:
                    // Returning ends this loop, which cancels the others.
                    return;
            }
        }
    }

    /// <summary>Reads one whole text message (binary messages from the page are skipped); null when the socket closes.</summary>
    private static async Task<byte[]?> ReceiveTextAsync(WebSocket socket, CancellationToken ct)
    {
        // The buffer holds one byte more than the limit, so a message one byte over MaxTextBytes
        // already exceeds it after a single receive.
        var buffer = new byte[NativePublishProtocol.MaxTextBytes + 1];
        // A binary message is read in full and discarded before the loop waits for the next one.
        // The method returns null once the socket is no longer Open.
        while (socket.State == WebSocketState.Open)
        {
            using var message = new MemoryStream();
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(buffer, ct).ConfigureAwait(false);
                if (result.MessageType == WebSocketMessageType.Close)
                    return null;
                // Past the size limit the rest is not kept; the parser rejects it as oversized.
                if (message.Length <= NativePublishProtocol.MaxTextBytes)
                    message.Write(buffer, 0, result.Count);
            } while (!result.EndOfMessage);

            if (result.MessageType == WebSocketMessageType.Text)
                return message.ToArray();
        }

        return null;
    }

    private Task SendTextAsync(WebSocket socket, string text, CancellationToken ct) =>
        SendAsync(socket, Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, ct);

    private async Task SendAsync(WebSocket socket, byte[] data, WebSocketMessageType type, CancellationToken ct)
    {
        await _sendGate.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            await socket.SendAsync(data, type, endOfMessage: true, ct).ConfigureAwait(false);
        }
        finally
        {
            _sendGate.Release();
        }
    }

    private static async Task CloseAsync(WebSocket socket, WebSocketCloseStatus status, string description)
    {
        // A close is attempted only while the socket is Open or CloseReceived; in any other state
        // the method returns at once.
        if (socket.State is not (WebSocketState.Open or WebSocketState.CloseReceived))
            return;
        try
        {
            // CancellationToken.None lets the close handshake run even after the session token is
            // cancelled. A WebSocketException during closing is ignored.
            await socket.CloseAsync(status, description, CancellationToken.None).ConfigureAwait(false);
        }
        catch (WebSocketException)
        {
        }
    }
}
