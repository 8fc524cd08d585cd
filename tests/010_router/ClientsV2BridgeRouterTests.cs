/*
 * Drives bridge commands through HandleAsync with no back-end running, to check routing alone.
 * Every listed command must reach its handler rather than the unknown-command or capability
 * refusal. An unknown name gets a fixed error text, and a host capability list narrows which
 * commands are accepted and on which platform.
 */
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.Tests.Router;

/// <summary>Bridge commands through <see cref="ClientsV2BridgeInvoke.HandleAsync"/> and its router.</summary>
public class ClientsV2BridgeRouterTests
{
    /// <summary>
    /// One command per service (and the bridge's own commands): each is answered by its handler, not by the
    /// unknown-command or capability refusal. No back-end runs, so handlers may answer with their own error.
    /// </summary>
    [Theory]
    [InlineData(MsgCommandsNames.Ping)]
    [InlineData(MsgCommandsNames.HostCapabilitiesGet)]
    [InlineData(MsgCommandsNames.EInvoicingIdentityReturnedConsume)]
    [InlineData(MsgCommandsNames.HostArtifactsRelease)]
    [InlineData(MsgCommandsNames.AccountsSavedList)]
    [InlineData(MsgCommandsNames.AppContextGet)]
    [InlineData(MsgCommandsNames.AppAuthorizationsGet)]
    [InlineData(MsgCommandsNames.AppUpdateCheck)]
    [InlineData(MsgCommandsNames.AuthLegacyLogin)]
    [InlineData(MsgCommandsNames.AuthMelvotecComplete)]
    [InlineData(MsgCommandsNames.InitRetry)]
    [InlineData(MsgCommandsNames.InitTimezoneList)]
    [InlineData(MsgCommandsNames.LocaleSet)]
    [InlineData(MsgCommandsNames.BillsViewLoad)]
    [InlineData(MsgCommandsNames.BillsEditorLoad)]
    [InlineData(MsgCommandsNames.BillsCheckoutOnlineInit)]
    [InlineData(MsgCommandsNames.TemplatesExportLanguageSet)]
    [InlineData(MsgCommandsNames.EstimatesLanguageSet)]
    [InlineData(MsgCommandsNames.CreditNotesFile)]
    [InlineData(MsgCommandsNames.FilesStrayMeta)]
    [InlineData(MsgCommandsNames.HomeQuickStatsLoad)]
    [InlineData(MsgCommandsNames.ProductsTagsSearch)]
    [InlineData(MsgCommandsNames.CustomersDetailLoad)]
    [InlineData(MsgCommandsNames.DataExplorerEarningsChartLoad)]
    [InlineData(MsgCommandsNames.DataExportGroupingModesList)]
    [InlineData(MsgCommandsNames.BusinessCostsRemove)]
    [InlineData(MsgCommandsNames.BusinessCostsBatchScanStart)]
    [InlineData(MsgCommandsNames.BusinessCostsBatchScanWatchStop)]
    [InlineData(MsgCommandsNames.SettingsTimezoneList)]
    [InlineData(MsgCommandsNames.EInvoicingComplianceSaveLegal)]
    [InlineData(MsgCommandsNames.EInvoicingMandateGenerateReviewPdf)]
    [InlineData(MsgCommandsNames.OrgComplianceFranceLoad)]
    [InlineData(MsgCommandsNames.OrgRolesRename)]
    [InlineData(MsgCommandsNames.OrgApiKeysRevoke)]
    [InlineData(MsgCommandsNames.SupportTicketSubmit)]
    [InlineData(MsgCommandsNames.CreditsLoad)]
    [InlineData(MsgCommandsNames.CreditsIapVerify)]
    [InlineData(MsgCommandsNames.CvGeneratorInit)]
    [InlineData(MsgCommandsNames.MeteredPlansDelete)]
    [InlineData(MsgCommandsNames.NativePathOpen)]
    [InlineData(MsgCommandsNames.OfficeDriveViewModeGet)]
    [InlineData(MsgCommandsNames.OfficeDriveXsdocVocabulary)]
    [InlineData(MsgCommandsNames.OfficeTasksGetBoard)]
    [InlineData("office.vellerex.lastSelectedServer.get")]
    [InlineData(MsgCommandsNames.OfficeBookingsSchedulesGet)]
    [InlineData(MsgCommandsNames.DevCreditsSeed)]
    [InlineData(MsgCommandsNames.DevFrancePdpIncomingList)]
    public async Task Command_reaches_its_handler(string command)
    {
        // enableAppUpdater is set so the update commands are registered along with the rest.
        var bridge = new ClientsV2BridgeInvoke(null, enableAppUpdater: true);
        // Handlers may wait on an unreachable back-end, and the 30 s token keeps them from hanging
        // the test.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));

        var response = await bridge.HandleAsync(
            new BridgeInvokeRequest(command, "c1", null), "photino.message", null, timeout.Token);

        // The correlation id is echoed even when the handler answers with an error.
        response.CorrelationId.Should().Be("c1");
        // Only the capability refusal and the unknown-command text fail this test; any other error
        // from the handler is accepted.
        response.ErrorCode.Should().NotBe(ClientsV2BridgeErrorCodes.CapabilityUnsupported);
        (response.Error ?? "").Should().NotStartWith("Unknown bridge command");
    }

    [Fact]
    public async Task Unknown_command_answers_an_error()
    {
        // With default capabilities, an unregistered name answers "Unknown bridge command: "
        // followed by that name.
        var response = await new ClientsV2BridgeInvoke(null).HandleAsync(
            new BridgeInvokeRequest("bills.nope", "c2", null), "photino.message");

        response.Ok.Should().BeFalse();
        response.CorrelationId.Should().Be("c2");
        response.Error.Should().Be("Unknown bridge command: bills.nope");
    }

    /// <summary>A command missing from the host's list, and a listed desktop-only command on a web host.</summary>
    [Theory]
    [InlineData(MsgCommandsNames.SettingsTimezoneList, ClientsV2UiPlatform.Desktop)]
    [InlineData(MsgCommandsNames.SettingsDebugLogsExport, ClientsV2UiPlatform.Web)]
    public async Task Command_the_host_does_not_support_answers_capability_unsupported(string command, ClientsV2UiPlatform platform)
    {
        // The host lists only Ping and the debug-logs export. The first case is refused because
        // timezone listing is missing from the list. The second is listed but refused because the
        // platform is web.
        var capabilities = new HostCapabilitiesDto(
            platform, ClientsV2OsFamily.Linux, ClientsV2HostKind.Photino, "1", false,
            new[] { MsgCommandsNames.Ping, MsgCommandsNames.SettingsDebugLogsExport }, ClientsV2ArtifactTransport.None);
        var bridge = new ClientsV2BridgeInvoke(null, hostCapabilities: capabilities);

        var response = await bridge.HandleAsync(new BridgeInvokeRequest(command, "c3", null), "photino.message");

        // Both cases fail with the capability-unsupported code rather than the unknown-command
        // text.
        response.Ok.Should().BeFalse();
        response.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.CapabilityUnsupported);
    }
}
