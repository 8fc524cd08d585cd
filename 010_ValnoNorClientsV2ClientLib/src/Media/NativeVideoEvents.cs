namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>
/// Base of the video stream's out-of-band event channel.
/// </summary>
public abstract class NativeVideoEvent
{
    /// <summary>
    /// Protected so only derived event types can be created, letting consumers switch over a fixed
    /// set of event kinds.
    /// </summary>
    protected NativeVideoEvent()
    {
    }
}

/// <summary>
/// Published when the encoder changes, with the reason and the new encoder identity.
/// </summary>
public sealed class NativeVideoEncoderChangedEvent : NativeVideoEvent
{
    /// <summary>
    /// Info is the identity after the change, matching what the stream's Info reports from then on.
    /// </summary>
    public NativeVideoEncoderChangedEvent(NativeEncoderChangeReason reason, NativeEncoderInfo info)
    {
        Reason = reason;
        Info = info;
    }

    public NativeEncoderChangeReason Reason { get; }

    public NativeEncoderInfo Info { get; }
}

/// <summary>
/// Published when the stream ends on a failure, with its code.
/// </summary>
public sealed class NativeVideoEndedEvent : NativeVideoEvent
{
    /// <summary>
    /// The code says why the stream ended; no further events are implied after it.
    /// </summary>
    public NativeVideoEndedEvent(NativeCaptureErrorCode code)
    {
        Code = code;
    }

    public NativeCaptureErrorCode Code { get; }
}
