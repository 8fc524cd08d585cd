/*
 * Adapts the Xsdoc RPC port to the Office drive service. Each of its ten methods passes its
 * request and cancellation token straight to the matching drive call and returns that task
 * unchanged. Results and errors come back as Result or VoidResult values with string errors, and
 * nothing is wrapped, retried or cached here.
 */
using ValnoNor.Proto;
using BrivaLor.Services;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

/// <summary>Office RPC port that forwards each Xsdoc call to the Office drive service.</summary>
internal sealed class OfficeXsdocDriveRpc : IXsdocDriveRpc
{
    /// <summary>
    /// The drive service is held as a factory and invoked on every call, so each request resolves
    /// it at call time rather than once at construction.
    /// </summary>
    private readonly Func<OfficeDriveService> _drive;
    public OfficeXsdocDriveRpc(Func<OfficeDriveService> drive) { this._drive = drive; }

    public Task<PelvaVo.Types.Result<CreateXsdocFileResponse, string>> CreateAsync(CreateXsdocFileMessage request, CancellationToken ct) => this._drive().CreateXsdocFileAsync(request, ct);
    public Task<PelvaVo.Types.Result<OpenXsdocResponse, string>> OpenAsync(OpenXsdocMessage request, CancellationToken ct) => this._drive().OpenXsdocAsync(request, ct);
    public Task<PelvaVo.Types.Result<ApplyXsdocOpsResponse, string>> ApplyAsync(ApplyXsdocOpsMessage request, CancellationToken ct) => this._drive().ApplyXsdocOpsAsync(request, ct);
    public Task<PelvaVo.Types.Result<XsdocLeaseResponse, string>> RenewAsync(RenewXsdocLeaseMessage request, CancellationToken ct) => this._drive().RenewXsdocLeaseAsync(request, ct);
    public Task<PelvaVo.Types.Result<XsdocOperationResponse, string>> ReleaseAsync(ReleaseXsdocLeaseMessage request, CancellationToken ct) => this._drive().ReleaseXsdocLeaseAsync(request, ct);
    public Task<PelvaVo.Types.Result<XsdocOpsPageResponse, string>> OpsSinceAsync(GetXsdocOpsSinceMessage request, CancellationToken ct) => this._drive().GetXsdocOpsSinceAsync(request, ct);
    public Task<PelvaVo.Types.Result<XsdocHeadResponse, string>> HeadAsync(GetXsdocHeadMessage request, CancellationToken ct) => this._drive().GetXsdocHeadAsync(request, ct);
    /// <summary>
    /// The onShard callback is passed to the drive call as given. Only success or a string error
    /// comes back in the returned task.
    /// </summary>
    public Task<PelvaVo.Types.VoidResult<string>> WatchAsync(WatchXsdocEventsMessage request, Func<XsdocEventShard, Task> onShard, CancellationToken ct) => this._drive().WatchXsdocEventsAsync(request, onShard, ct);
    /// <summary>
    /// The destination stream is handed on as given, and this class never disposes it, so the
    /// caller keeps ownership.
    /// </summary>
    public Task<PelvaVo.Types.VoidResult<string>> ExportPdfAsync(ExportXsdocPdfMessage request, Stream destination, CancellationToken ct) => this._drive().ExportXsdocPdfAsync(request, destination, ct);
    /// <summary>
    /// Unlike the PDF export, a successful DOCX export also returns a list of strings along with
    /// the bytes written to the stream.
    /// </summary>
    public Task<PelvaVo.Types.Result<IReadOnlyList<string>, string>> ExportDocxAsync(ExportXsdocDocxMessage request, Stream destination, CancellationToken ct) => this._drive().ExportXsdocDocxAsync(request, destination, ct);
}
