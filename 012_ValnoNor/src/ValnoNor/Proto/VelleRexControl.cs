/*
 * Declares the protobuf enums that VelleRex control messages use for hosting, server status, cloud
 * provider, warm-up, membership, payments, region and dev image publishing. All but the payment
 * action enum reserve zero for Unknown, so an unset field reads as Unknown; the payment action
 * enum gives zero to DirectSuccess and puts Error at 10.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum VelleRexHostingModeMessage {
    /// <summary>
    /// Unknown at zero means a server with no hosting mode set reads as neither Dedicated nor
    /// Pooled.
    /// </summary>
    [pbr::OriginalName("VELLEREX_HOSTING_MODE_UNKNOWN")] VellerexHostingModeUnknown = 0,
    [pbr::OriginalName("VELLEREX_HOSTING_MODE_DEDICATED")] VellerexHostingModeDedicated = 1,
    [pbr::OriginalName("VELLEREX_HOSTING_MODE_POOLED")] VellerexHostingModePooled = 2,
  }

  public enum VelleRexServerStatusMessage {
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_UNKNOWN")] VellerexServerStatusUnknown = 0,
    /// <summary>
    /// Status numbers do not follow one path: Failed at 4 sits between Running and Deleting, and
    /// AwaitingPayment is last at 8, so compare named values instead of numeric ranges.
    /// </summary>
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_PROVISIONING")] VellerexServerStatusProvisioning = 1,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_RUNNING")] VellerexServerStatusRunning = 2,
    /// <summary>
    /// IdleDestroyed (3) and Destroyed (6) are separate values, so a test against Destroyed alone
    /// does not match IdleDestroyed.
    /// </summary>
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_IDLE_DESTROYED")] VellerexServerStatusIdleDestroyed = 3,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_FAILED")] VellerexServerStatusFailed = 4,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_DELETING")] VellerexServerStatusDeleting = 5,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_DESTROYED")] VellerexServerStatusDestroyed = 6,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_DEALLOCATING")] VellerexServerStatusDeallocating = 7,
    [pbr::OriginalName("VELLEREX_SERVER_STATUS_AWAITING_PAYMENT")] VellerexServerStatusAwaitingPayment = 8,
  }

  public enum VelleRexCloudProviderMessage {
    [pbr::OriginalName("VELLEREX_CLOUD_PROVIDER_UNKNOWN")] VellerexCloudProviderUnknown = 0,
    [pbr::OriginalName("VELLEREX_CLOUD_PROVIDER_DIGITAL_OCEAN")] VellerexCloudProviderDigitalOcean = 1,
    [pbr::OriginalName("VELLEREX_CLOUD_PROVIDER_LINODE")] VellerexCloudProviderLinode = 2,
  }

  public enum VelleRexWarmUpPhaseMessage {
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_UNKNOWN")] VellerexWarmUpPhaseUnknown = 0,
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_ALLOCATING_VM")] VellerexWarmUpPhaseAllocatingVm = 1,
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_SETTING_UP_NETWORK")] VellerexWarmUpPhaseSettingUpNetwork = 2,
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_RESTORING_STORAGE")] VellerexWarmUpPhaseRestoringStorage = 3,
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_CONNECTING_EDGE")] VellerexWarmUpPhaseConnectingEdge = 4,
    /// <summary>
    /// Ready is 5 and Failed is 6, so a test such as phase &gt;= Ready also matches Failed.
    /// </summary>
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_READY")] VellerexWarmUpPhaseReady = 5,
    [pbr::OriginalName("VELLEREX_WARM_UP_PHASE_FAILED")] VellerexWarmUpPhaseFailed = 6,
  }

  public enum VelleRexMembershipRoleMessage {
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_ROLE_UNKNOWN")] VellerexMembershipRoleUnknown = 0,
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_ROLE_OWNER")] VellerexMembershipRoleOwner = 1,
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_ROLE_MEMBER")] VellerexMembershipRoleMember = 2,
  }

  public enum VelleRexMembershipSourceMessage {
    /// <summary>
    /// Zero is Unknown here too, so an unset source does not read as any of the three named
    /// sources.
    /// </summary>
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_SOURCE_UNKNOWN")] VellerexMembershipSourceUnknown = 0,
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_SOURCE_ORG_AUTO")] VellerexMembershipSourceOrgAuto = 1,
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_SOURCE_INVITE")] VellerexMembershipSourceInvite = 2,
    [pbr::OriginalName("VELLEREX_MEMBERSHIP_SOURCE_PUBLIC_JOIN")] VellerexMembershipSourcePublicJoin = 3,
  }

  public enum VelleRexPaymentActionTypeMessage {
    /// <summary>
    /// Zero is a real outcome here, so an unset payment action reads as DirectSuccess; Error is 10,
    /// the same number the Drive and task board payment action enums use.
    /// </summary>
    [pbr::OriginalName("VELLEREX_PAYMENT_ACTION_TYPE_DIRECT_SUCCESS")] VellerexPaymentActionTypeDirectSuccess = 0,
    [pbr::OriginalName("VELLEREX_PAYMENT_ACTION_TYPE_REDIRECT")] VellerexPaymentActionTypeRedirect = 1,
    [pbr::OriginalName("VELLEREX_PAYMENT_ACTION_TYPE_DEFERRED")] VellerexPaymentActionTypeDeferred = 2,
    [pbr::OriginalName("VELLEREX_PAYMENT_ACTION_TYPE_ERROR")] VellerexPaymentActionTypeError = 10,
  }

  public enum VelleRexGeographicRegionMessage {
    /// <summary>
    /// Regions are numbered 1 to 4 after Unknown; a number above 4 has no named member here.
    /// </summary>
    [pbr::OriginalName("VELLEREX_GEOGRAPHIC_REGION_UNKNOWN")] VellerexGeographicRegionUnknown = 0,
    [pbr::OriginalName("VELLEREX_GEOGRAPHIC_REGION_USA")] VellerexGeographicRegionUsa = 1,
    [pbr::OriginalName("VELLEREX_GEOGRAPHIC_REGION_EUROPE")] VellerexGeographicRegionEurope = 2,
    [pbr::OriginalName("VELLEREX_GEOGRAPHIC_REGION_INDIA")] VellerexGeographicRegionIndia = 3,
    [pbr::OriginalName("VELLEREX_GEOGRAPHIC_REGION_EAST_ASIA")] VellerexGeographicRegionEastAsia = 4,
  }

  public enum VelleRexDevImagePublishStateMessage {
    /// <summary>
    /// Idle at 1 is distinct from Unknown at 0, so an unset state does not read as idle.
    /// </summary>
    [pbr::OriginalName("VELLEREX_DEV_IMAGE_PUBLISH_STATE_UNKNOWN")] VellerexDevImagePublishStateUnknown = 0,
    [pbr::OriginalName("VELLEREX_DEV_IMAGE_PUBLISH_STATE_IDLE")] VellerexDevImagePublishStateIdle = 1,
    [pbr::OriginalName("VELLEREX_DEV_IMAGE_PUBLISH_STATE_RUNNING")] VellerexDevImagePublishStateRunning = 2,
    [pbr::OriginalName("VELLEREX_DEV_IMAGE_PUBLISH_STATE_SUCCEEDED")] VellerexDevImagePublishStateSucceeded = 3,
    [pbr::OriginalName("VELLEREX_DEV_IMAGE_PUBLISH_STATE_FAILED")] VellerexDevImagePublishStateFailed = 4,
  }

}

#endregion Designer generated code
