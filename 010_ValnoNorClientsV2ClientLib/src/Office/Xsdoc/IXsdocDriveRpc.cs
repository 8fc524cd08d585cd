using PelvaVo.Types;
using ValnoNor.Proto;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>
/// Transport adapter over the generated Drive RPC client. The host adapter (this project)
/// owns the live generated client; unit tests only ever fake this seam so VSTest never calls
/// OfficeAppServer_Drive (AGENTS.md).
/// </summary>
internal interface IXsdocDriveRpc
{
    /// <summary>
    /// Every call returns either the reply or error text instead of throwing.
    /// </summary>
    Task<Result<CreateXsdocFileResponse, string>> CreateAsync(CreateXsdocFileMessage request, CancellationToken ct);
    Task<Result<OpenXsdocResponse, string>> OpenAsync(OpenXsdocMessage request, CancellationToken ct);
    Task<Result<ApplyXsdocOpsResponse, string>> ApplyAsync(ApplyXsdocOpsMessage request, CancellationToken ct);
    /// <summary>
    /// Renew and release manage the lease that is held while a document is edited.
    /// </summary>
    Task<Result<XsdocLeaseResponse, string>> RenewAsync(RenewXsdocLeaseMessage request, CancellationToken ct);
    Task<Result<XsdocOperationResponse, string>> ReleaseAsync(ReleaseXsdocLeaseMessage request, CancellationToken ct);
    /// <summary>
    /// OpsSince and Head let the caller catch up after a gap in events.
    /// </summary>
    Task<Result<XsdocOpsPageResponse, string>> OpsSinceAsync(GetXsdocOpsSinceMessage request, CancellationToken ct);
    Task<Result<XsdocHeadResponse, string>> HeadAsync(GetXsdocHeadMessage request, CancellationToken ct);
    /// <summary>
    /// The watch stays open and awaits onShard for each shard until it ends or is canceled.
    /// </summary>
    Task<VoidResult<string>> WatchAsync(
        WatchXsdocEventsMessage request,
        Func<XsdocEventShard, Task> onShard,
        CancellationToken ct);
    /// <summary>
    /// Both exports write into the caller's stream; DOCX also returns a list of strings.
    /// </summary>
    Task<VoidResult<string>> ExportPdfAsync(ExportXsdocPdfMessage request, Stream destination, CancellationToken ct);
    Task<Result<IReadOnlyList<string>, string>> ExportDocxAsync(ExportXsdocDocxMessage request, Stream destination, CancellationToken ct);
}
