/*
 * Checks two client rules against fixed inputs: the SignalR hub reconnect delays by retry count,
 * and the access-token refresh and expiry cut-offs measured from a given now.
 */
using Microsoft.AspNetCore.SignalR.Client;
using VelleRex.Client;

namespace ValnoNor.Tests.EdgeClient;

public sealed class VelleRexClientRulesTests
{
    [Fact]
    public void HubRetryPolicy_WaitsZeroTwoFiveTenThenFifteenSeconds_AndStopsOnceDisposed()
    {
        var policy = new VelleRexHubRetryPolicy();

        // Retry counts 0 to 6 are asked for, so counts 4, 5 and 6 show the delay holding at 15
        // seconds once the first four steps are used.
        var delays = Enumerable.Range(0, 7)
            .Select(n => policy.NextRetryDelay(new RetryContext { PreviousRetryCount = n }))
            .ToArray();

        delays.Should().Equal(
            TimeSpan.Zero,
            TimeSpan.FromSeconds(2),
            TimeSpan.FromSeconds(5),
            TimeSpan.FromSeconds(10),
            TimeSpan.FromSeconds(15),
            TimeSpan.FromSeconds(15),
            TimeSpan.FromSeconds(15));

        // After Dispose the policy must answer null even for a first retry, which SignalR takes as
        // the signal to stop reconnecting.
        policy.Dispose();
        policy.NextRetryDelay(new RetryContext { PreviousRetryCount = 0 }).Should().BeNull();
    }

    [Fact]
    public void AccessToken_IsRefreshedFrom60SecondsBeforeExpiry_AndExpiresAtItsExpiry()
    {
        var now = new DateTimeOffset(2025, 1, 1, 12, 0, 0, TimeSpan.Zero);

        // The refresh bound is inclusive: 60 seconds before expiry already needs a refresh, 61
        // does not, and a null expiry is not refreshed.
        VelleRexEdgeSessionClient.AccessTokenNeedsRefresh(now.AddSeconds(61), now).Should().BeFalse();
        VelleRexEdgeSessionClient.AccessTokenNeedsRefresh(now.AddSeconds(60), now).Should().BeTrue();
        VelleRexEdgeSessionClient.AccessTokenNeedsRefresh(null, now).Should().BeFalse();

        // Expiry is inclusive too: a token whose expiry equals now counts as expired.
        VelleRexEdgeSessionClient.AccessTokenIsExpired(now.AddSeconds(1), now).Should().BeFalse();
        VelleRexEdgeSessionClient.AccessTokenIsExpired(now, now).Should().BeTrue();
    }
}
