/*
 * Tests the office connection settings held in a static provider, the handler that caches a gRPC
 * call invoker built from those settings, and how RPC failures map to a message and debug code.
 * The configuration tests write the provider state first and then read it back, either directly or
 * through a new handler. The invoker tests show when the handler reuses its cached invoker and
 * when it builds a new one. A change in letter case keeps the invoker. A transport or port change
 * replaces it. An open stream keeps it alive past the idle limits until the stream is disposed.
 */
using System.Reflection;
using System.Text;
using BrivaLor.Config;
using BrivaLor.Services;
using Grpc.Core;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace ValnoNor.Tests.Office;

/* OfficeConfigurationProvider is static: tests that change it share this collection so they never run side by side. */
[Collection("OfficeConfigurationProvider")]
public sealed class OfficeConnectionTests
{
    /// <summary>
    /// Builds a handler whose session accessor always throws, so any path that needs a signed-in
    /// session fails at once; the tests here read only the invoker.
    /// </summary>
    private static OfficeServiceHandler NewHandler() =>
        new(new OfficeServiceHandlerConfiguration { SessionAccessor = () => throw new InvalidOperationException("no session") });

    [Fact]
    public void ApplyConfiguration_PicksOriginByModeAndTransport_ExplicitUrlsWin()
    {
        // Without explicit URLs, both origins come from the resolver for the mode; with gRPC-Web
        // on, the server URL is the gRPC-Web base URL.
        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Prod, useGrpcWeb: true);
        OfficeConfigurationProvider.UseGrpcWeb.Should().BeTrue();
        OfficeConfigurationProvider.OfficeServerUrl.Should().Be(AppUrlResolver.OfficeApiGrpcWebBaseUrlFor(AppEnvMode.Prod));
        OfficeConfigurationProvider.OfficeNativeHttpBaseUrl.Should().Be(AppUrlResolver.OfficeApiNativeHttpBaseUrlFor(AppEnvMode.Prod));

        // With gRPC-Web off, the server URL becomes the native gRPC base URL for the same mode.
        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Test, useGrpcWeb: false);
        OfficeConfigurationProvider.OfficeServerUrl.Should().Be(AppUrlResolver.OfficeApiNativeBaseUrlFor(AppEnvMode.Test));

        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Test, false, "  http://office.local:5000 ", "http://office.local:5001");
        OfficeConfigurationProvider.OfficeServerUrl.Should().Be("http://office.local:5000");
        OfficeConfigurationProvider.OfficeNativeHttpBaseUrl.Should().Be("http://office.local:5001");
    }

    [Fact]
    public void ApplyDevDefaults_GrpcWebFlagPicksDevPort()
    {
        OfficeConfigurationProvider.ApplyDevDefaults(useGrpcWeb: true);
        OfficeConfigurationProvider.OfficeServerUrl.Should().Be("http://127.0.0.1:18947");
        OfficeConfigurationProvider.OfficeNativeHttpBaseUrl.Should().Be(AppUrlResolver.OfficeApiNativeHttpBaseUrlFor(AppEnvMode.Dev));

        OfficeConfigurationProvider.ApplyDevDefaults(useGrpcWeb: false);
        OfficeConfigurationProvider.UseGrpcWeb.Should().BeFalse();
        OfficeConfigurationProvider.OfficeServerUrl.Should().Be("http://localhost:18946");
    }

    [Fact]
    public void IsGrpcWebOfficeOrigin_MatchesSchemeHostPortOnly()
    {
        string prod = AppUrlResolver.OfficeApiGrpcWebBaseUrlFor(AppEnvMode.Prod);
        // Only scheme, host and port are compared: the Prod gRPC-Web origin in upper case,
        // followed by a path and a query, still matches.
        OfficeConfigurationProvider.IsGrpcWebOfficeOrigin(AppEnvMode.Prod, prod.ToUpperInvariant() + "/any/path?q=1").Should().BeTrue();
        // The native Dev origin is not a gRPC-Web origin.
        OfficeConfigurationProvider.IsGrpcWebOfficeOrigin(AppEnvMode.Dev, AppUrlResolver.OfficeApiNativeBaseUrlFor(AppEnvMode.Dev)).Should().BeFalse();
        // A bare name that is not an absolute URL returns false instead of throwing.
        OfficeConfigurationProvider.IsGrpcWebOfficeOrigin(AppEnvMode.Prod, "office-api").Should().BeFalse();
    }

    [Fact]
    public void Invoker_IsReusedUntilUrlOrTransportChanges()
    {
        // Starts from a known native-transport origin, so the first invoker is built for it.
        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Dev, false, "http://127.0.0.1:18946");
        using var handler = NewHandler();
        CallInvoker first = handler.Invoker;

        // The same origin written in different letter case counts as unchanged, so the cached
        // invoker is kept.
        OfficeConfigurationProvider.SetOfficeServerUrl("HTTP://127.0.0.1:18946");
        handler.Invoker.Should().BeSameAs(first);

        // The same origin with gRPC-Web switched on rebuilds the invoker.
        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Dev, true, "HTTP://127.0.0.1:18946");
        CallInvoker web = handler.Invoker;
        web.Should().NotBeSameAs(first);

        // A port change on the same host also rebuilds it.
        OfficeConfigurationProvider.SetOfficeServerUrl("http://127.0.0.1:18947");
        handler.Invoker.Should().NotBeSameAs(web);
    }

    [Fact]
    public void OpenStream_KeepsIdleHandlerFromRebuilding_UntilDisposed()
    {
        // Nothing listens on port 1, but the test never reads from the call; it only needs the
        // call to stay open while the invoker is read.
        OfficeConfigurationProvider.ApplyConfiguration(AppEnvMode.Dev, false, "http://127.0.0.1:1");
        using var handler = NewHandler();
        CallInvoker invoker = handler.Invoker;
        // A server-streaming method with UTF-8 string marshallers lets a call start without
        // generated client code.
        var method = new Method<string, string>(MethodType.ServerStreaming, "ValnoNor.Test", "Watch",
            Marshallers.Create<string>(Encoding.UTF8.GetBytes, Encoding.UTF8.GetString),
            Marshallers.Create<string>(Encoding.UTF8.GetBytes, Encoding.UTF8.GetString));
        var call = invoker.AsyncServerStreamingCall(method, null, new CallOptions(), "x");

        // Make the handler look silent for ten minutes, past both idle limits.
        typeof(OfficeServiceHandler).GetField("_lastRequestTicks", BindingFlags.Instance | BindingFlags.NonPublic)!
            .SetValue(handler, DateTime.UtcNow.AddMinutes(-10).Ticks);
        // Even with the last request time pushed back, the handler returns the same invoker while
        // the stream is open.
        handler.Invoker.Should().BeSameAs(invoker);

        // A second Dispose is tolerated, and once the call is gone, the old idle time lets the
        // next read build a new invoker.
        call.Dispose();
        call.Dispose();
        handler.Invoker.Should().NotBeSameAs(invoker);
    }

    [Fact]
    public void MapRpcFailure_TagsUnimplementedAlwaysAndRateLimitOnlyWhenAsked()
    {
        // Unimplemented always carries its debug code, even when the flag is false, and the status
        // detail becomes the message.
        OfficeVelleRexService.MapRpcFailure(new RpcException(new Status(StatusCode.Unimplemented, "old")), false)
            .Should().Be(("old", (int?)OfficeVelleRexService.UnimplementedDebugCode));
        // ResourceExhausted gets the rate-limit code only when the flag is true; with false, its
        // debug code is null.
        OfficeVelleRexService.MapRpcFailure(new RpcException(new Status(StatusCode.ResourceExhausted, "slow")), true)
            .Should().Be(("slow", (int?)OfficeVelleRexService.CreateRateLimitedDebugCode));
        OfficeVelleRexService.MapRpcFailure(new RpcException(new Status(StatusCode.ResourceExhausted, "slow")), false).DebugCode
            .Should().BeNull();
    }
}
