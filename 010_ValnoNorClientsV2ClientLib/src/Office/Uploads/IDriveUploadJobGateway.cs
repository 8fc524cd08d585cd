/*
 * Create, get and cancel Drive upload jobs through proto messages. Get and cancel identify a job
 * by its id together with a shard key, so callers need both values to reach a job.
 */
using PelvaVo.Types;
using ValnoNor.Proto;

namespace ValnoNor.ClientsV2.ClientLib.Office.Uploads;

/// <summary>Desktop Drive upload RPC seam for deterministic tests.</summary>
internal interface IDriveUploadJobGateway
{
    Task<Result<CreateDriveUploadJobResponse, string>> CreateAsync(
        CreateDriveUploadJobMessage request,
        CancellationToken cancellationToken);

    Task<Result<GetDriveUploadJobResponse, string>> GetAsync(
        string jobId,
        string shardKey,
        CancellationToken cancellationToken);

    Task<VoidResult<string>> CancelAsync(
        string jobId,
        string shardKey,
        CancellationToken cancellationToken);
}
