using System.Runtime.InteropServices;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Update;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;

namespace ValnoNor.Tests.ClientLibServices;

public sealed class AppUpdaterServiceTests
{
    [Fact]
    public async Task Linux_host_is_told_updates_are_unsupported()
    {
        ClientsV2UpdatePlatformResolver.Resolve(false, false, RuntimeInformation.OSArchitecture)
            .Should().Be(ClientsV2UpdatePlatform.Unsupported);
        var service = new ClientsV2AppUpdaterService(ClientsV2NoOpCtLogger.Instance, (_, _, _) => { },
            platform: ClientsV2UpdatePlatformResolver.Resolve(false, false, RuntimeInformation.OSArchitecture));

        var check = await service.CheckAsync("1", CancellationToken.None);
        var apply = await service.ApplyAsync("2", CancellationToken.None);

        check.Ok.Should().BeTrue();
        check.Payload!.Value.GetProperty("supported").GetBoolean().Should().BeFalse();
        check.Payload.Value.GetProperty("updateAvailable").GetBoolean().Should().BeFalse();
        apply.Ok.Should().BeFalse();
        apply.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.CapabilityUnsupported);
    }
}
