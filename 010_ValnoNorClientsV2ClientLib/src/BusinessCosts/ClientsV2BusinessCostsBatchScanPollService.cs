/*
 * Serves UI bridge requests for batch bill-scan jobs: reading a job snapshot, starting and
 * stopping background polling of a job, and retrying its failed items. Each job keeps an in-memory
 * map of work-item statuses. GetJobAsync seeds that map as Pending, ApplyPollShard updates it from
 * streamed poll shards, and RetryFailedAsync turns Failed entries back to Pending. The counts and
 * completion flags pushed to the UI are computed from that map. Watches are keyed by the job id
 * string, with at most one per key, and each watch owns a linked cancellation source that its loop
 * disposes when it ends.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using PelvaVo.Models.Dto;

namespace ValnoNor.ClientsV2.ClientLib.BusinessCosts;

public sealed class ClientsV2BusinessCostsBatchScanPollService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _hub;
    /// <summary>
    /// One watch per job, keyed by the job Guid's ToString form so StopWatchAsync can find it from
    /// the same string.
    /// </summary>
    private readonly ConcurrentDictionary<string, WatchHandle> _activeWatches = new();
    /// <summary>
    /// Outer key is the job id and inner key is the work item id. Entries are never removed here,
    /// so statuses persist across watches and later GetJobAsync calls for the same job.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, ConcurrentDictionary<Guid, BatchBillScanWorkItemStatus>> _workItemStates = new();

    public ClientsV2BusinessCostsBatchScanPollService(ClientsV2ClientBootstrap bootstrap, ClientsV2UiEventHub hub)
    {
        _bootstrap = bootstrap;
        _hub = hub;
    }

    /// <summary>
    /// Fetches all batch jobs and picks the one with a matching id. Item statuses come from the
    /// local map rather than the server job, so a job not seen before reports every item as
    /// Pending.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetJobAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryReadJobId(payload, out var jobId))
        {
            return Fail(correlationId, "jobId is required.");
        }

        var jobsResult = await _bootstrap.Server.GetBatchBillScanJobsAsync().ConfigureAwait(false);
        if (jobsResult.IsError)
        {
            return Fail(correlationId, jobsResult.Error);
        }

        var job = jobsResult.Value.FirstOrDefault(x => x.Id == jobId);
        if (job is null)
        {
            return Fail(correlationId, "Batch scan job not found.");
        }

        // Seeding before the projection lets GetWorkItemStatus and BuildCounts see every item of
        // the job. TryAdd keeps statuses already learned from polling.
        EnsureWorkItemStates(job);
        return Ok(correlationId, new
        {
            job = new
            {
                id = job.Id.ToString(),
                friendlyName = job.FriendlyName,
                status = job.Status.ToString(),
                dateCreate = job.DateCreate.ToString("O"),
                workItems = job.WorkItems.Select(item => new
                {
                    workItemId = item.Id.ToString(),
                    status = GetWorkItemStatus(job.Id, item.Id).ToString()
                }).ToList()
            },
            counts = BuildCounts(job.Id)
        });
    }

    /// <summary>
    /// Replaces any existing watch for the job instead of rejecting the request, and returns as
    /// soon as the loop is scheduled in the background.
    /// </summary>
    public BridgeInvokeResponse StartWatchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryReadJobId(payload, out var jobId))
        {
            return Fail(correlationId, "jobId is required.");
        }

        var watchKey = jobId.ToString();
        // Cancelling the prior handle makes its loop exit. That loop's finally removes the map
        // entry only while it still points at the old handle, so it leaves the new handle added
        // below in place.
        if (_activeWatches.TryGetValue(watchKey, out var existingHandle))
        {
            existingHandle.Cts.Cancel();
            existingHandle.Cts.Dispose();
            _activeWatches.TryRemove(watchKey, out _);
        }

        // Linked to the request token, so cancelling the caller's token also stops the watch loop.
        var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var handle = new WatchHandle(cts, correlationId);
        // TryAdd can still fail if a concurrent StartWatchAsync for the same job adds its handle
        // between the removal above and this point. In that case this source is disposed and
        // nothing is started.
        if (!_activeWatches.TryAdd(watchKey, handle))
        {
            cts.Dispose();
            return Fail(correlationId, "Watch already active for this job.");
        }

        // Passing CancellationToken.None means Task.Run always schedules the loop, and the loop
        // handles cancellation through the handle's token.
        _ = Task.Run(() => RunWatchLoopAsync(jobId, handle), CancellationToken.None);
        return Ok(correlationId, new { started = true, jobId = watchKey });
    }

    /// <summary>
    /// A jobId takes precedence. Otherwise every watch started under the given correlationId is
    /// stopped. Stopping a job with no watch still reports stopped.
    /// </summary>
    public BridgeInvokeResponse StopWatchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (TryReadJobId(payload, out var jobId))
        {
            StopWatch(jobId.ToString());
            return Ok(correlationId, new { stopped = true, jobId = jobId.ToString() });
        }

        if (payload is { ValueKind: JsonValueKind.Object } bodyPayload
            && bodyPayload.TryGetProperty("correlationId", out var correlationProperty)
            && correlationProperty.ValueKind == JsonValueKind.String
            && !string.IsNullOrWhiteSpace(correlationProperty.GetString()))
        {
            var targetCorrelation = correlationProperty.GetString()!;
            // Enumerating a ConcurrentDictionary while StopWatch removes entries from it does not
            // throw.
            foreach (var kv in _activeWatches)
            {
                if (kv.Value.CorrelationId == targetCorrelation)
                {
                    StopWatch(kv.Key);
                }
            }

            // Reported as stoppedAll even when no watch matched.
            return Ok(correlationId, new { stoppedAll = true });
        }

        return Fail(correlationId, "jobId or correlationId is required.");
    }

    /// <summary>
    /// The server retry runs first. Local Failed entries become Pending only after the server
    /// accepts, so a failed retry leaves the counts unchanged.
    /// </summary>
    public async Task<BridgeInvokeResponse> RetryFailedAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryReadJobId(payload, out var jobId))
        {
            return Fail(correlationId, "jobId is required.");
        }

        var retryResult = await _bootstrap.Server.RetryFailedBatchBillScanJobItemsAsync(jobId).ConfigureAwait(false);
        if (retryResult.IsError)
        {
            return Fail(correlationId, retryResult.Error);
        }

        ResetFailedToPending(jobId);
        return Ok(correlationId, new { retried = true, jobId = jobId.ToString() });
    }

    /// <summary>
    /// Waits one second, then asks the server to poll the job, applying each streamed shard on the
    /// thread pool. A DebugCode of 2002 ends the loop without a push. Other errors publish a
    /// non-completed message carrying the error and retry after four seconds. A successful poll
    /// publishes completed once and ends.
    /// </summary>
    private async Task RunWatchLoopAsync(Guid jobId, WatchHandle handle)
    {
        var watchKey = jobId.ToString();
        try
        {
            await Task.Delay(TimeSpan.FromSeconds(1), handle.Cts.Token).ConfigureAwait(false);
            while (!handle.Cts.IsCancellationRequested)
            {
                var pollResult = await _bootstrap.Server.PollBatchBillScanJobAsync(
                    jobId,
                    shard => Task.Run(() => ApplyPollShard(jobId, shard, handle.CorrelationId), handle.Cts.Token),
                    handle.Cts.Token).ConfigureAwait(false);

                if (pollResult is not null && pollResult.IsError && pollResult.DebugCode == 2002)
                {
                    // The finally below still removes the watch and disposes its source.
                    return;
                }

                if (pollResult.IsError)
                {
                    PublishPoll(jobId, handle.CorrelationId, completed: false, error: pollResult.Error);
                    await Task.Delay(TimeSpan.FromSeconds(4), handle.Cts.Token).ConfigureAwait(false);
                    continue;
                }

                // Whether the UI actually sees completed also depends on every tracked item being
                // terminal, as checked in PublishPoll.
                PublishPoll(jobId, handle.CorrelationId, completed: true);
                return;
            }
        }
        catch (OperationCanceledException)
        {
            // expected during stop
        }
        finally
        {
            // The reference check stops a loop that was replaced by a newer StartWatchAsync from
            // removing the newer handle under the same key.
            if (_activeWatches.TryGetValue(watchKey, out var current) && ReferenceEquals(current, handle))
            {
                _activeWatches.TryRemove(watchKey, out _);
            }

            handle.Cts.Dispose();
        }
    }

    /// <summary>
    /// A shard whose WorkItemId is not a Guid is dropped. The integer status is cast straight to
    /// the enum, and an item that GetJobAsync never seeded is added to the map. One push goes out
    /// per shard.
    /// </summary>
    private void ApplyPollShard(Guid jobId, PollBatchScanJobResponseShard shard, string correlationId)
    {
        if (!Guid.TryParse(shard.WorkItemId, out var workItemId))
        {
            return;
        }

        var status = (BatchBillScanWorkItemStatus)shard.WorkItemStatus;
        var states = EnsureStatesDictionary(jobId);
        states[workItemId] = status;
        PublishPoll(jobId, correlationId, completed: false, workItemId: workItemId, workItemStatus: status);
    }

    private void PublishPoll(
        Guid jobId,
        string correlationId,
        bool completed,
        Guid? workItemId = null,
        BatchBillScanWorkItemStatus? workItemStatus = null,
        string? error = null)
    {
        var counts = BuildCounts(jobId);
        // The UI sees completed only when the server stream has ended and every tracked item is
        // Completed or Failed. An empty or unknown state map never counts as complete.
        var allTerminal = _workItemStates.TryGetValue(jobId, out var states)
            && states.Count > 0
            && states.Values.All(x => x is BatchBillScanWorkItemStatus.Completed or BatchBillScanWorkItemStatus.Failed);

        // Pushed under the watch's starting correlation id, so the UI can route every update to
        // the request that began the watch.
        _hub.Publish(new BridgePushMessage(
            "businessCosts.batchScan.poll",
            JsonSerializer.SerializeToElement(new
            {
                jobId = jobId.ToString(),
                workItemId = workItemId?.ToString(),
                workItemStatus = workItemStatus?.ToString(),
                counts,
                completed = completed && allTerminal,
                error
            }, ClientsV2BridgeJson.Options),
            correlationId));
    }

    private void EnsureWorkItemStates(BatchBillScanJobLite job)
    {
        var states = EnsureStatesDictionary(job.Id);
        foreach (var workItem in job.WorkItems)
        {
            states.TryAdd(workItem.Id, BatchBillScanWorkItemStatus.Pending);
        }
    }

    private ConcurrentDictionary<Guid, BatchBillScanWorkItemStatus> EnsureStatesDictionary(Guid jobId)
    {
        // GetOrAdd makes concurrent shards and GetJobAsync calls share one inner dictionary per
        // job.
        return _workItemStates.GetOrAdd(jobId, _ => new ConcurrentDictionary<Guid, BatchBillScanWorkItemStatus>());
    }

    /// <summary>
    /// An unknown job or item falls back to Pending.
    /// </summary>
    private BatchBillScanWorkItemStatus GetWorkItemStatus(Guid jobId, Guid workItemId)
    {
        if (_workItemStates.TryGetValue(jobId, out var states) && states.TryGetValue(workItemId, out var status))
        {
            return status;
        }

        return BatchBillScanWorkItemStatus.Pending;
    }

    /// <summary>
    /// Example: states {A: Completed, B: Processing, C: Failed} give pending 0, running 1,
    /// succeeded 1, failed 1. Processing is reported as running, and cancelled is always 0 because
    /// no status is counted into it.
    /// </summary>
    private object BuildCounts(Guid jobId)
    {
        if (!_workItemStates.TryGetValue(jobId, out var states) || states.IsEmpty)
        {
            return new
            {
                pending = 0,
                running = 0,
                cancelled = 0,
                succeeded = 0,
                failed = 0
            };
        }

        return new
        {
            pending = states.Values.Count(x => x == BatchBillScanWorkItemStatus.Pending),
            running = states.Values.Count(x => x == BatchBillScanWorkItemStatus.Processing),
            cancelled = 0,
            succeeded = states.Values.Count(x => x == BatchBillScanWorkItemStatus.Completed),
            failed = states.Values.Count(x => x == BatchBillScanWorkItemStatus.Failed)
        };
    }

    /// <summary>
    /// A job never seen is a no-op. Otherwise, for example, {A: Failed, B: Completed} becomes {A:
    /// Pending, B: Completed}.
    /// </summary>
    private void ResetFailedToPending(Guid jobId)
    {
        if (!_workItemStates.TryGetValue(jobId, out var states))
        {
            return;
        }

        // Keys are copied with ToArray so the loop walks a fixed list while it assigns values.
        foreach (var workItemId in states.Keys.ToArray())
        {
            if (states[workItemId] is BatchBillScanWorkItemStatus.Failed)
            {
                states[workItemId] = BatchBillScanWorkItemStatus.Pending;
            }
        }
    }

    /// <summary>
    /// TryRemove runs first so only one caller cancels a given handle. The loop's finally then
    /// finds the key gone and skips its own removal.
    /// </summary>
    private void StopWatch(string watchKey)
    {
        if (_activeWatches.TryRemove(watchKey, out var handle))
        {
            handle.Cts.Cancel();
            handle.Cts.Dispose();
        }
    }

    /// <summary>
    /// Needs an object payload whose "jobId" is a string that parses as a Guid. For example,
    /// {"jobId": 42} fails because the value is a number. On failure jobId stays Guid.Empty.
    /// </summary>
    private static bool TryReadJobId(JsonElement? payload, out Guid jobId)
    {
        jobId = Guid.Empty;
        return payload is { ValueKind: JsonValueKind.Object } body
               && body.TryGetProperty("jobId", out var jobProp)
               && jobProp.ValueKind == JsonValueKind.String
               && Guid.TryParse(jobProp.GetString(), out jobId);
    }

    /// <summary>
    /// Success responses serialize the anonymous payload with the bridge JSON options and carry no
    /// error.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
        => new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    private static BridgeInvokeResponse Fail(string correlationId, string? error)
        => new(correlationId, false, null, error, null);

    /// <summary>
    /// Pairs a watch's cancellation source with the correlation id of the request that started it.
    /// StopWatchAsync matches watches on that id.
    /// </summary>
    private sealed class WatchHandle
    {
        public WatchHandle(CancellationTokenSource cts, string correlationId)
        {
            Cts = cts;
            CorrelationId = correlationId;
        }

        public CancellationTokenSource Cts { get; }
        public string CorrelationId { get; }
    }
}
