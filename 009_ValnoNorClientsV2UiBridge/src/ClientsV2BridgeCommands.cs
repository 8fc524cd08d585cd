/*
 * Wire names for UI-to-host bridge commands, compared character for character:
 * ClientsV2CommandCapabilityRegistry looks names up with ordinal comparison, so any change in case
 * or spelling here makes a host's advertised command list stop matching.
 */
namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Canonical string names for every command dispatched over the ClientsV2 UI bridge. Kept as
/// constants (not an enum) because the value on the wire is the dotted string itself and the TS
/// side has a parallel union in <c>ClientsV2BridgeContracts.ts</c>.
/// </summary>
public static class ClientsV2BridgeCommands
{
    /// <summary>
    /// Command partner of the einvoicing.identity.returned push event in ClientsV2BridgeEvents: the
    /// same dotted name with .consume appended.
    /// </summary>
    public const string EinvoicingIdentityReturnedConsume = "einvoicing.identity.returned.consume";

    /// <summary>
    /// Names under "office.vellerex.edge." go through the edge; the few without "edge" below are
    /// host-side and must keep that exact spelling.
    /// </summary>
    public const string OfficeVelleRexEdgeGetPresenceSnapshot = "office.vellerex.edge.getPresenceSnapshot";
    /// <summary>
    /// None of these edge names appear in the capability registry's restricted table, so a host
    /// only has to list them (or "*") in SupportedCommands to accept them on any platform.
    /// </summary>
    public const string OfficeVelleRexEdgeCreateUpload = "office.vellerex.edge.createUpload";
    public const string OfficeVelleRexEdgePutUpload = "office.vellerex.edge.putUpload";
    public const string OfficeVelleRexEdgeSetMyAlias = "office.vellerex.edge.setMyAlias";

    /// <summary>
    /// Moderation commands; like the rest here, the last segment is camelCase and must match the TS
    /// union exactly.
    /// </summary>
    public const string OfficeVelleRexEdgeReportMessage = "office.vellerex.edge.reportMessage";
    public const string OfficeVelleRexEdgeListReports = "office.vellerex.edge.listReports";
    public const string OfficeVelleRexEdgeResolveReport = "office.vellerex.edge.resolveReport";
    public const string OfficeVelleRexEdgeBanUser = "office.vellerex.edge.banUser";
    public const string OfficeVelleRexEdgeKickMember = "office.vellerex.edge.kickMember";
    public const string OfficeVelleRexEdgeLeaveServer = "office.vellerex.edge.leaveServer";
    public const string OfficeVelleRexEdgeUnbanUser = "office.vellerex.edge.unbanUser";
    public const string OfficeVelleRexEdgeListBans = "office.vellerex.edge.listBans";

    public const string OfficeVelleRexEdgeBlockUser = "office.vellerex.edge.blockUser";
    public const string OfficeVelleRexEdgeUnblockUser = "office.vellerex.edge.unblockUser";
    public const string OfficeVelleRexEdgeListMyBlocks = "office.vellerex.edge.listMyBlocks";

    public const string OfficeVelleRexEdgeSendReply = "office.vellerex.edge.sendReply";

    public const string OfficeVelleRexEdgeAddReaction = "office.vellerex.edge.addReaction";
    public const string OfficeVelleRexEdgeRemoveReaction = "office.vellerex.edge.removeReaction";

    /// <summary>
    /// No edge segment, so by the rule above this one is host-side rather than routed through the
    /// edge.
    /// </summary>
    public const string OfficeVelleRexListMyServerActivity = "office.vellerex.listMyServerActivity";

    /// <summary>
    /// Also host-side: the third segment is notifyState, not edge, even though these names have the
    /// same depth as the edge commands.
    /// </summary>
    public const string OfficeVelleRexNotifyStateGet = "office.vellerex.notifyState.get";
    public const string OfficeVelleRexNotifyStateSet = "office.vellerex.notifyState.set";

    /// <summary>
    /// Host-side by the prefix rule: "Edge" appears only inside the last segment, so it does not
    /// count as the "edge." segment.
    /// </summary>
    public const string OfficeVelleRexDisconnectBackgroundEdge = "office.vellerex.disconnectBackgroundEdge";

    public const string OfficeVelleRexEdgeMarkChannelRead = "office.vellerex.edge.markChannelRead";
    public const string OfficeVelleRexEdgeListMyChannelReadStates = "office.vellerex.edge.listMyChannelReadStates";

    /// <summary>
    /// List commands and term commands are separate names; the term commands use the plural Terms
    /// spelling, which must be kept as is.
    /// </summary>
    public const string OfficeVelleRexEdgeListContentFilterLists = "office.vellerex.edge.listContentFilterLists";
    public const string OfficeVelleRexEdgeCreateContentFilterList = "office.vellerex.edge.createContentFilterList";
    public const string OfficeVelleRexEdgeUpdateContentFilterList = "office.vellerex.edge.updateContentFilterList";
    public const string OfficeVelleRexEdgeDeleteContentFilterList = "office.vellerex.edge.deleteContentFilterList";
    public const string OfficeVelleRexEdgeListContentFilterTerms = "office.vellerex.edge.listContentFilterTerms";
    public const string OfficeVelleRexEdgeAddContentFilterTerms = "office.vellerex.edge.addContentFilterTerms";
    public const string OfficeVelleRexEdgeRemoveContentFilterTerms = "office.vellerex.edge.removeContentFilterTerms";

    public const string OfficeVelleRexEdgeListDeletedChannels = "office.vellerex.edge.listDeletedChannels";
    public const string OfficeVelleRexEdgeRestoreChannel = "office.vellerex.edge.restoreChannel";
    public const string OfficeVelleRexEdgePurgeDeletedChannels = "office.vellerex.edge.purgeDeletedChannels";
    public const string OfficeVelleRexEdgeGetChannelMediaStorage = "office.vellerex.edge.getChannelMediaStorage";
}
