/*
 * Adapts the office Drive service's upload job calls to IDriveUploadJobGateway, so code such as
 * the job resync can read job state through the interface alone. Create and Get pass the request
 * and the service's typed result straight through. Cancel awaits the service call and reduces its
 * result to a VoidResult.
 */
using BrivaLor.Services;
using PelvaVo.Types;
using ValnoNor.Proto;

namespace ValnoNor.ClientsV2.ClientLib.Office.Uploads;

/// <summary>The upload job RPCs of the office Drive service.</summary>
internal sealed class OfficeDriveUploadJobGateway : IDriveUploadJobGateway
{
    private readonly OfficeDriveService _drive;

    public OfficeDriveUploadJobGateway(OfficeDriveService drive)
    {
        _drive = drive;
    }

    public Task<Result<CreateDriveUploadJobResponse, string>> CreateAsync(
        CreateDriveUploadJobMessage request,
        CancellationToken cancellationToken) =>
        _drive.CreateDriveUploadJobAsync(request, cancellationToken);

    public Task<Result<GetDriveUploadJobResponse, string>> GetAsync(
        string jobId,
        string shardKey,
        CancellationToken cancellationToken) =>
        _drive.GetDriveUploadJobAsync(jobId, shardKey, cancellationToken);

    public async Task<VoidResult<string>> CancelAsync(
        string jobId,
        string shardKey,
        CancellationToken cancellationToken)
    {
        var result = await _drive.CancelDriveUploadJobAsync(jobId, shardKey, cancellationToken).ConfigureAwait(false);
        // Only whether the cancel failed matters here, so any success value is dropped. The error
        // text and debug code are carried over unchanged.
        return result.IsError ? new VoidResult<string>(result.Error, result.DebugCode) : VoidResult<string>.Success;
    }
}
