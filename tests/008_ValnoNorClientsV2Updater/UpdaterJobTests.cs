using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.Updater;

namespace ValnoNor.Tests.Updater;

public sealed class UpdaterJobTests
{
    [Fact]
    public void VelleRex_builds_use_their_own_blob_prefix()
    {
        ClientsV2UpdateUrlManager.LatestMsiUrl("prod", ClientsV2MelvotecModeId.VelleRexApp)
            .Should().Be(ClientsV2UpdateUrlManager.ReleasesCdnBase + "vellerex_win_x64_msi_v2_latest_PROD.msi");
        ClientsV2UpdateUrlManager.LatestMsiUrl("dev")
            .Should().Be(ClientsV2UpdateUrlManager.ReleasesCdnBase + "valnonor_win_x64_msi_v2_latest_DEV.msi");
    }
}
