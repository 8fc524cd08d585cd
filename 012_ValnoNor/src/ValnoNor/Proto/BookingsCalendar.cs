/*
 * Declares the protobuf enums for a calendar account's provider and for the connection state of
 * staff calendar integrations, with OriginalName attributes holding the names Google.Protobuf uses
 * for JSON.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  /// <summary>Kind of calendar provider account.</summary>
  public enum BookingsCalendarProviderKindMessage {
    /// <summary>
    /// Zero is the proto3 default, so an unset provider field reads back as Unknown rather than as
    /// either named provider.
    /// </summary>
    [pbr::OriginalName("BOOKINGS_CALENDAR_PROVIDER_UNKNOWN")] BookingsCalendarProviderUnknown = 0,
    [pbr::OriginalName("BOOKINGS_CALENDAR_PROVIDER_GOOGLE")] BookingsCalendarProviderGoogle = 1,
    [pbr::OriginalName("BOOKINGS_CALENDAR_PROVIDER_MICROSOFT")] BookingsCalendarProviderMicrosoft = 2,
  }

  /// <summary>Connection lifecycle for staff calendar integrations.</summary>
  public enum BookingsCalendarConnectionStatusMessage {
    /// <summary>
    /// Unknown at zero lets an unset status be told apart from Active, Revoked and Error.
    /// </summary>
    [pbr::OriginalName("BOOKINGS_CALENDAR_CONNECTION_STATUS_UNKNOWN")] BookingsCalendarConnectionStatusUnknown = 0,
    [pbr::OriginalName("BOOKINGS_CALENDAR_CONNECTION_STATUS_ACTIVE")] BookingsCalendarConnectionStatusActive = 1,
    [pbr::OriginalName("BOOKINGS_CALENDAR_CONNECTION_STATUS_REVOKED")] BookingsCalendarConnectionStatusRevoked = 2,
    [pbr::OriginalName("BOOKINGS_CALENDAR_CONNECTION_STATUS_ERROR")] BookingsCalendarConnectionStatusError = 3,
  }
}

#endregion Designer generated code
