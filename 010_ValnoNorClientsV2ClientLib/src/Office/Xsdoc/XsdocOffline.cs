using ValnoNor.Office.Xsdoc.Sync;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>Status values the outbox persists and the editor should surface: <c>saved</c>, <c>saving</c>, <c>offline</c>,
/// <c>conflict</c>, <c>readOnly</c>, <c>invalid</c> and <c>tooLarge</c>.</summary>
internal static class XsdocOutboxStatus
{
    /// <summary>
    /// These strings are persisted, so changing a value breaks statuses already stored.
    /// </summary>
    public const string Saved = "saved", Saving = "saving", Offline = "offline",
        Conflict = "conflict", ReadOnly = "readOnly", Invalid = "invalid", TooLarge = "tooLarge";

    /// <summary>Only <c>conflict</c>/<c>readOnly</c> end the outbox.</summary>
    public static bool IsTerminal(string status) => status is Conflict or ReadOnly;
}

/// <summary>A queued op: the base version it applies to, the client op id and its text delta.</summary>
internal sealed record XsdocOutboxBatch(long BaseVersion, string ClientOpId, XsdocTextDelta Op);

/// <summary>A decoded reply for a queued op: acked with a version, retry with a message, or rejected with an error code and message.</summary>
internal sealed record XsdocOutboxReply(XsdocOutboxReplyKind Kind, long Version, string? ErrorCode, string? Message) {
    /// <summary>
    /// Version is meaningful only for Acked; Retry and Rejected always carry 0.
    /// </summary>
    public static XsdocOutboxReply Acked(long version) => new(XsdocOutboxReplyKind.Acked, version, null, null);
    public static XsdocOutboxReply Retry(string message) => new(XsdocOutboxReplyKind.Retry, 0, null, message);
    public static XsdocOutboxReply Rejected(string code, string message) => new(XsdocOutboxReplyKind.Rejected, 0, code, message);
}
