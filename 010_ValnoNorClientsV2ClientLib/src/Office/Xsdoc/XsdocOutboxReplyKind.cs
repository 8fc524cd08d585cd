namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>
/// Classification produced by the host adapter for every durable-outbox mutation reply.
/// Acked removes the row, Retry keeps it for bounded backoff, and Rejected keeps it beside a
/// visible replay prompt.
/// </summary>
internal enum XsdocOutboxReplyKind
{
    /// <summary>
    /// Only Acked removes the row.
    /// </summary>
    Acked,
    Retry,
    Rejected
}
