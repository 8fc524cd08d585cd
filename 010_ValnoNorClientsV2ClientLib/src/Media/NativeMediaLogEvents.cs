namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>Stable log event names for desktop native capture/publish (<c>media.ffmpeg.*</c>, <c>media.native.*</c>).</summary>
public static class NativeMediaLogEvents
{
    /// <summary>FFmpeg <c>-version</c> block before capture open.</summary>
    public const string CaptureOpen = "media.ffmpeg.capture.open";

    /// <summary>Listen/capture socket ready (<c>listenUrl=tcp://</c> or <c>pipe://</c>).</summary>
    public const string CaptureOpened = "media.ffmpeg.capture.opened";

    /// <summary>OS permission / device denied before encoder start (<c>code</c>, <c>message</c>).</summary>
    public const string CaptureDenied = "media.ffmpeg.capture.denied";

    /// <summary>
    /// Capture end and the publish lifecycle events below keep these names so logs can be searched
    /// by them.
    /// </summary>
    public const string CaptureEnded = "media.ffmpeg.capture.ended";

    /// <summary>
    /// Publish events run opened, first packet, dropped or rejected, then closed.
    /// </summary>
    public const string PublishOpened = "media.native.publish.opened";
    public const string PublishFirstPacket = "media.native.publish.first_packet";
    public const string PublishDropped = "media.native.publish.dropped";
    public const string PublishClosed = "media.native.publish.closed";
    public const string PublishRejected = "media.native.publish.rejected";
}
