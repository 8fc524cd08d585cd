/*
 * Checks how the updater names its latest-installer URLs, and that the bridge's update commands,
 * with the updater enabled, answer as unsupported off Windows.
 */
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;

namespace ValnoNor.Tests.Updater;

public sealed class UpdaterJobTests
{
    [Fact]
    public void VelleRex_builds_use_their_own_blob_prefix()
    {
        // The VelleRex mode switches the blob prefix, and the environment appears upper-cased in
        // the file name. Without a mode the default prefix is used.
        ClientsV2UpdateUrlManager.LatestMsiUrl("prod", ClientsV2MelvotecModeId.VelleRexApp)
            .Should().Be(ClientsV2UpdateUrlManager.ReleasesCdnBase + "vellerex_win_x64_msi_v2_latest_PROD.msi");
        ClientsV2UpdateUrlManager.LatestMsiUrl("dev")
            .Should().Be(ClientsV2UpdateUrlManager.ReleasesCdnBase + "valnonor_win_x64_msi_v2_latest_DEV.msi");
    }

    [Fact]
    public async Task Update_check_and_apply_answer_unsupported_off_windows()
    {
        // Returns at once on Windows, so there the test passes without checking anything.
        if (OperatingSystem.IsWindows())
            return;
        var bridge = new ClientsV2BridgeInvoke(null, enableAppUpdater: true);

        var check = await bridge.HandleAsync(new BridgeInvokeRequest(MsgCommandsNames.AppUpdateCheck, "u1", null), "photino.message");
        var apply = await bridge.HandleAsync(new BridgeInvokeRequest(MsgCommandsNames.AppUpdateApply, "u2", null), "photino.message");
        var cancel = await bridge.HandleAsync(new BridgeInvokeRequest(MsgCommandsNames.AppUpdateCancel, "u3", null), "photino.message");

        // Check reports supported false, apply is refused with the capability-unsupported code,
        // and cancel reports that nothing was cancelled.
        check.Payload!.Value.GetProperty("supported").GetBoolean().Should().BeFalse();
        apply.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.CapabilityUnsupported);
        cancel.Payload!.Value.GetProperty("cancelled").GetBoolean().Should().BeFalse();
    }
}
