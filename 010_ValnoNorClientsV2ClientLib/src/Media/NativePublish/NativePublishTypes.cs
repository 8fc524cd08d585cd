namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

/// <summary>Stable debug codes for <c>nativeMedia.publish</c> rejects (<c>71xxx</c>).</summary>
public static class NativePublishDebugCodes
{
    /// <summary>Missing/blank fields or invalid JSON payload.</summary>
    public const int InvalidRequest = 71001;

    /// <summary>Channel was not opened via <c>nativeMedia.openPreview</c>.</summary>
    public const int UnknownChannel = 71002;

    /// <summary>TEXT frame exceeds the preview frame-text limit.</summary>
    public const int TextTooLarge = 71003;

    /// <summary>Session tier does not match the request tier.</summary>
    public const int TierMismatch = 71004;

    /// <summary>Publish token does not match the session.</summary>
    public const int TokenRejected = 71005;

    /// <summary>Publish token expired before the request arrived.</summary>
    public const int TokenExpired = 71006;

    /// <summary>Outbound <c>nativeMedia.publish</c> from a browser (StreamSink only).</summary>
    public const int OriginRejected = 71007;

    /// <summary>Second hardware WebSocket while a stream is active.</summary>
    public const int SessionBusy = 71008;

    /// <summary>Too many active publish tokens (abuse guard).</summary>
    public const int TokenCapacity = 71009;
}

/// <summary>
/// Only a request without an Origin header or with an allowed local origin may publish; any other
/// web page origin is turned away.
/// </summary>
public enum LoopbackOriginDecision
{
    /// <summary>Request has no <c>Origin</c> header — ValnoNor StreamSink.</summary>
    NoOrigin,

    /// <summary>Origin is null, <c>file://</c>, or an <c>http://localhost</c> dev host.</summary>
    Allowed,

    /// <summary>Arbitrary web page origin — reject <c>nativeMedia.publish</c>.</summary>
    Rejected
}
