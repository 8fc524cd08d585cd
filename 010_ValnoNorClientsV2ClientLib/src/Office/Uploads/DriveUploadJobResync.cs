namespace ValnoNor.ClientsV2.ClientLib.Office.Uploads;

/// <summary>
/// After local completion, reads the backend job until it reaches a terminal state, so the UI
/// learns the outcome even when the progress stream missed it.
/// </summary>
internal static class DriveUploadJobResync
{
    /// <summary>Delays between reads in seconds; the last entry repeats.</summary>
    private static readonly int[] DelaySeconds = [1, 2, 5, 10];

    /// <summary>
    /// Each changed non-terminal state goes to onChanged; the first terminal state (completed, or
    /// failed, which includes cancelled and expired) goes to onTerminal and ends the loop. A failed
    /// read is retried after the next delay. Ends by cancellation otherwise.
    /// </summary>
    public static async Task RunAsync(
        IDriveUploadJobGateway jobs,
        string jobId,
        string shardKey,
        Func<TimeSpan, CancellationToken, Task> delay,
        Action<DriveUploadMappedProgress> onTerminal,
        Action<DriveUploadMappedProgress> onChanged,
        CancellationToken cancellationToken)
    {
        DriveUploadMappedProgress? last = null;
        for (var step = 0; ; step++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var job = await jobs.GetAsync(jobId, shardKey, cancellationToken).ConfigureAwait(false);
            if (job.IsSuccess && DriveUploadPollProgressMapper.TryMapJobState(job.Value) is { } mapped)
            {
                if (mapped.Status is "completed" or "failed")
                {
                    onTerminal(mapped);
                    return;
                }

                if (last is null || !last.Value.Equals(mapped))
                {
                    last = mapped;
                    onChanged(mapped);
                }
            }

            var seconds = DelaySeconds[Math.Min(step, DelaySeconds.Length - 1)];
            await delay(TimeSpan.FromSeconds(seconds), cancellationToken).ConfigureAwait(false);
        }
    }
}
