/*
 * Supplies SignalR reconnect delays that step through a fixed schedule and then hold at a
 * 15-second ceiling, until Dispose makes the policy stop retries.
 */
using Grpc.Core;
using Microsoft.AspNetCore.SignalR.Client;
using VelleRex.Proto.Edge.V1;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace VelleRex.Client;

public sealed class VelleRexHubRetryPolicy : IRetryPolicy, IDisposable
{
    public static readonly TimeSpan MaxDelay = TimeSpan.FromSeconds(15);
    /// <summary>
    /// Indexed by the previous retry count: count 0 waits zero, 1 waits 2 s, 2 waits 5 s, and 3
    /// waits 10 s.
    /// </summary>
    private static readonly TimeSpan[] InitialDelays =
    [
        TimeSpan.Zero,
        TimeSpan.FromSeconds(2),
        TimeSpan.FromSeconds(5),
        TimeSpan.FromSeconds(10)
    ];

    /// <summary>
    /// Volatile, so a Dispose on another thread is seen by the next NextRetryDelay call.
    /// </summary>
    private volatile bool _stopped;

    public TimeSpan? NextRetryDelay(RetryContext retryContext)
    {
        if (_stopped)
        {
            // A null delay tells SignalR to stop reconnecting.
            return null;
        }

        return DelayForAttempt(retryContext.PreviousRetryCount);
    }

    public void Dispose() => _stopped = true;

    public static TimeSpan DelayForAttempt(long previousRetryCount)
    {
        if (previousRetryCount < 0)
        {
            previousRetryCount = 0;
        }

        // A count of 4 or more gets MaxDelay, so count 7 gives 15 s.
        return previousRetryCount < InitialDelays.Length
            ? InitialDelays[(int)previousRetryCount]
            : MaxDelay;
    }
}
