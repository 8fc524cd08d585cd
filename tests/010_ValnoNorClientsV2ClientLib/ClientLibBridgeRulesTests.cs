/*
 * Unit checks of small bridge rules: turning exceptions into user-facing text, deciding whether a
 * deep-link payload is routed, a one-shot pending identity return with a time limit, and native
 * key-value storage with typed values.
 */
using System.Runtime.CompilerServices;
using Grpc.Core;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Storage;

namespace ValnoNor.Tests.ClientLib;

public class ClientLibBridgeRulesTests
{
    [Fact]
    public void User_facing_errors_hide_raw_grpc_text_and_name_edge_status()
    {
        // gRPC failures become the generic network message rather than the status detail. Other
        // exceptions keep their own message, trimmed. Unauthenticated on edge connect becomes the
        // auth-rejected message.
        ClientsV2BridgeUserFacingErrors.FromException(new RpcException(new Status(StatusCode.Internal, "boom")))
            .Should().Be(ClientsV2BridgeUserFacingErrors.NetworkError);
        ClientsV2BridgeUserFacingErrors.FromException(new InvalidOperationException(" Bill not found. "))
            .Should().Be("Bill not found.");
        ClientsV2BridgeUserFacingErrors.FromEdgeConnectException(new RpcException(new Status(StatusCode.Unauthenticated, "")))
            .Should().Be(ClientsV2BridgeUserFacingErrors.EdgeAuthRejected);
    }

    [Fact]
    public void Deep_link_guard_routes_a_payload_once_and_never_from_history()
    {
        var guard = new ClientsV2DeepLinkLaunchGuard();
        const string data = "valnonor://bills/open?id=1";

        // A new payload is routed. Passing the payload's own fingerprint as the last routed value
        // refuses it, and true as the first argument refuses even a new payload.
        guard.ShouldRoute(false, data, null).Should().BeTrue();
        guard.ShouldRoute(false, data, guard.Fingerprint(data)).Should().BeFalse();
        guard.ShouldRoute(true, data, null).Should().BeFalse();
    }

    [Fact]
    public void Pending_identity_return_is_consumed_once_and_expires_after_ttl()
    {
        var pending = new ClientsV2PendingIdentityReturn();
        // A fixed instant is passed in so the TTL boundary can be hit exactly.
        var t0 = new DateTimeOffset(2025, 1, 1, 12, 0, 0, TimeSpan.Zero);

        pending.Mark(t0);
        // Consuming exactly at Ttl still succeeds, so the bound is inclusive, but only once. After
        // a new Mark, one tick past Ttl fails.
        pending.TryConsume(t0 + ClientsV2PendingIdentityReturn.Ttl).Should().BeTrue();
        pending.TryConsume(t0 + ClientsV2PendingIdentityReturn.Ttl).Should().BeFalse();

        pending.Mark(t0);
        pending.TryConsume(t0 + ClientsV2PendingIdentityReturn.Ttl + TimeSpan.FromTicks(1)).Should().BeFalse();
    }

    [Fact]
    public void Native_local_storage_round_trips_typed_values_and_null_clears()
    {
        var root = Directory.CreateTempSubdirectory("p010-storage-").FullName;
        // XDG_DATA_HOME is swapped for the test and restored in finally, so later tests see the
        // previous value.
        var previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", root);
        try
        {
            var storage = ClientsV2NativeLocalStorage.CreateDefault();
            storage.Set("HwAccelerationEnabled", new StrongBox<bool>(true));
            storage.TryGet<StrongBox<bool>>("HwAccelerationEnabled", out var stored).Should().BeTrue();
            stored.Value.Should().BeTrue();

            // Setting null removes the key, so TryGet then reports it missing.
            storage.Set("CT-BEARER", (string)null!);
            storage.TryGet("CT-BEARER", out _).Should().BeFalse();
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
        }
    }
}
