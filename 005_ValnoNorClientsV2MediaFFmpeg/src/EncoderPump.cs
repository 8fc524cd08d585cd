namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// The avcodec_send_frame / avcodec_receive_packet state machine, native
/// independent so its EAGAIN/EOF behavior is testable without a codec.
/// EAGAIN on send means packets must be drained before the frame is
/// accepted; a second EAGAIN after a full drain means this one frame is
/// dropped — it must never be treated as a hard failure and never as loss
/// of the rest of the session.
///
/// AVERROR_EOF on receive is the encoder's end-of-stream line, not a
/// failure: it means "nothing more in this pass" and the drain ends
/// quietly, exactly as EAGAIN does.
/// </summary>
internal static class EncoderPump
{
    internal readonly record struct Receive<T>(int Code, T Packet);

    internal enum Kind { Sent = 1, Dropped = 2, Hard = 3 }

    internal readonly record struct Outcome<T>(Kind Kind, string? Call, int Code, IReadOnlyList<T> Packets)
    {
        public static Outcome<T> Sent(IReadOnlyList<T> packets) => new(Kind.Sent, null, 0, packets);
        public static Outcome<T> Dropped(IReadOnlyList<T> packets) => new(Kind.Dropped, null, 0, packets);
        public static Outcome<T> Hard(string call, int code, IReadOnlyList<T> packets) => new(Kind.Hard, call, code, packets);
    }

    internal const string SendCall = "send_frame";
    internal const string ReceiveCall = "receive_packet";

    public static Outcome<T> Run<T>(Func<int> send, Func<Receive<T>> receive)
    {
        // Packets collected before a failure are returned with every outcome, including Hard and
        // Dropped.
        var first = send();
        var packets = new List<T>();
        if (IsAgain(first))
        {
            // On a first EAGAIN, pending packets are drained to make room before a single retry of
            // the same frame.
            if (!Drain(receive, packets, out var hard)) return hard;
            first = send();
            // A second EAGAIN drops only this frame; the packets already drained are still
            // delivered.
            if (IsAgain(first)) return Outcome<T>.Dropped(packets);
            if (first < 0) return Outcome<T>.Hard(SendCall, first, packets);
        }
        else if (first < 0)
        {
            return Outcome<T>.Hard(SendCall, first, packets);
        }
        // After an accepted frame the encoder is drained until it reports EAGAIN or EOF.
        if (!Drain(receive, packets, out var tail)) return tail;
        return Outcome<T>.Sent(packets);
    }

    /// <summary>
    /// EAGAIN is -11 on Linux and -35 on Apple platforms, so both are accepted.
    /// </summary>
    internal static bool IsAgain(int code) => code == -11 || code == -35;
    internal static bool IsEof(int code) => code == -541478725; // AVERROR_EOF

    private static bool Drain<T>(Func<Receive<T>> receive, List<T> packets, out Outcome<T> hard)
    {
        while (true)
        {
            var received = receive();
            // EAGAIN and EOF both end the drain as success; only other negative codes are hard
            // failures.
            if (IsAgain(received.Code) || IsEof(received.Code)) { hard = default; return true; }
            if (received.Code < 0) { hard = Outcome<T>.Hard(ReceiveCall, received.Code, packets); return false; }
            packets.Add(received.Packet);
        }
    }
}
