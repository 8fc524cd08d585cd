#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information of the bookings models</summary>
  public static class OfficeBookingsModelsReflection {

    #region Descriptor
    /// <summary>File descriptor of the bookings models</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field the static constructor filled, so the first read of this property runs
      // the whole decode-and-build step first, and the runtime does it only once even under
      // concurrent first access. If that constructor throws, this read and every later one throws
      // TypeInitializationException and never returns null. Message classes that report their
      // descriptor through this holder depend on that single shared instance.
      get { return descriptor; }
    }
    /// <summary>
    /// Set in exactly one place, the static constructor below, and never reassigned after that. Any
    /// later read through Descriptor sees the same FileDescriptor object, so callers can compare
    /// message descriptors from this file by reference.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor before any static member of the class is first used. The
    /// steps are ordered: decode the bytes, make sure the dependency descriptors exist, then build
    /// this file's descriptor against them. If any step fails, the class cannot be used for the
    /// rest of the process.
    /// </summary>
    static OfficeBookingsModelsReflection() {
      // string.Concat joins the fixed pieces into one Base64 text, which is decoded into the
      // serialized descriptor bytes. If the joined text were not valid Base64, the call would
      // throw FormatException inside the static constructor, and the class would become unusable.
      // The bytes are used only by the FromGeneratedCode call below and are not kept after it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpPZmZpY2VCb29raW5nc01vZGVscy5wcm90bxIJQ2FzaFRyYWNrGgxNb2Rl",
            "bHMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8iRAoZ",
            "Qm9va2luZ3NPcGVyYXRpb25SZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhIuEDCiFCb29raW5nc0NhbGVuZGFyQ29u",
            "bmVjdGlvbk1lc3NhZ2USFAoMQ29ubmVjdGlvbklkGAEgASgJEkAKCFByb3Zp",
            "ZGVyGAIgASgOMi4uQ2FzaFRyYWNrLkJvb2tpbmdzQ2FsZW5kYXJQcm92aWRl",
            "cktpbmRNZXNzYWdlEkIKBlN0YXR1cxgDIAEoDjIyLkNhc2hUcmFjay5Cb29r",
            "aW5nc0NhbGVuZGFyQ29ubmVjdGlvblN0YXR1c01lc3NhZ2USHgoRRXh0ZXJu",
            "YWxTdWJqZWN0SWQYBCABKAlIAIgBARIaCg1FeHRlcm5hbEVtYWlsGAUgASgJ",
            "SAGIAQESDgoGU2NvcGVzGAYgAygJEjQKC0Nvbm5lY3RlZEF0GAcgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcEgCiAEBEjIKCVVwZGF0ZWRBdBgI",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBIA4gBARIWCglMYXN0",
            "RXJyb3IYCSABKAlIBIgBAUIUChJfRXh0ZXJuYWxTdWJqZWN0SWRCEAoOX0V4",
            "dGVybmFsRW1haWxCDgoMX0Nvbm5lY3RlZEF0QgwKCl9VcGRhdGVkQXRCDAoK",
            "X0xhc3RFcnJvciI1Ch5MaXN0Qm9va2luZ3NDb25uZWN0aW9uc01lc3NhZ2US",
            "EwoLTmFtZXNwYWNlSWQYASABKAkiiQEKG0Jvb2tpbmdzQ29ubmVjdGlvbnNS",
            "ZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VN",
            "ZXRhEkEKC0Nvbm5lY3Rpb25zGAIgAygLMiwuQ2FzaFRyYWNrLkJvb2tpbmdz",
            "Q2FsZW5kYXJDb25uZWN0aW9uTWVzc2FnZSLIAQoZQmVnaW5Cb29raW5nc09B",
            "dXRoTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRJACghQcm92aWRlchgC",
            "IAEoDjIuLkNhc2hUcmFjay5Cb29raW5nc0NhbGVuZGFyUHJvdmlkZXJLaW5k",
            "TWVzc2FnZRIYCgtSZWRpcmVjdFVyaRgDIAEoCUgAiAEBEhkKDENvbm5lY3Rp",
            "b25JZBgEIAEoCUgBiAEBQg4KDF9SZWRpcmVjdFVyaUIPCg1fQ29ubmVjdGlv",
            "bklkIqwBChpCb29raW5nc09BdXRoQmVnaW5SZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEkAKCFByb3ZpZGVyGAIg",
            "ASgOMi4uQ2FzaFRyYWNrLkJvb2tpbmdzQ2FsZW5kYXJQcm92aWRlcktpbmRN",
            "ZXNzYWdlEhQKDEF1dGhvcml6ZVVybBgDIAEoCRINCgVTdGF0ZRgEIAEoCSKS",
            "AQocQ29tcGxldGVCb29raW5nc09BdXRoTWVzc2FnZRITCgtOYW1lc3BhY2VJ",
            "ZBgBIAEoCRJACghQcm92aWRlchgCIAEoDjIuLkNhc2hUcmFjay5Cb29raW5n",
            "c0NhbGVuZGFyUHJvdmlkZXJLaW5kTWVzc2FnZRIMCgRDb2RlGAMgASgJEg0K",
            "BVN0YXRlGAQgASgJIqMBCiJCb29raW5nc0NhbGVuZGFyQ29ubmVjdGlvblJl",
            "c3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1l",
            "dGESRQoKQ29ubmVjdGlvbhgCIAEoCzIsLkNhc2hUcmFjay5Cb29raW5nc0Nh",
            "bGVuZGFyQ29ubmVjdGlvbk1lc3NhZ2VIAIgBAUINCgtfQ29ubmVjdGlvbiJM",
            "Ch9SZXZva2VCb29raW5nc0Nvbm5lY3Rpb25NZXNzYWdlEhMKC05hbWVzcGFj",
            "ZUlkGAEgASgJEhQKDENvbm5lY3Rpb25JZBgCIAEoCSJAChRCb29raW5nc0Jy",
            "ZWFrTWVzc2FnZRIUCgxTdGFydE1pbnV0ZXMYASABKAUSEgoKRW5kTWludXRl",
            "cxgCIAEoBSKgAQoYQm9va2luZ3NXZWVrbHlEYXlNZXNzYWdlEhEKCURheU9m",
            "V2VlaxgBIAEoBRIOCgZJc09wZW4YAiABKAgSGAoQT3BlblN0YXJ0TWludXRl",
            "cxgDIAEoBRIWCg5PcGVuRW5kTWludXRlcxgEIAEoBRIvCgZCcmVha3MYBSAD",
            "KAsyHy5DYXNoVHJhY2suQm9va2luZ3NCcmVha01lc3NhZ2UiXgoWQm9va2lu",
            "Z3NIb2xpZGF5TWVzc2FnZRIMCgRZZWFyGAEgASgFEg0KBU1vbnRoGAIgASgF",
            "EgsKA0RheRgDIAEoBRIRCgROYW1lGAQgASgJSACIAQFCBwoFX05hbWUikAQK",
            "F0Jvb2tpbmdzU2NoZWR1bGVNZXNzYWdlEhIKClNjaGVkdWxlSWQYASABKAkS",
            "EQoJQWNjb3VudElkGAIgASgJEhMKC05hbWVzcGFjZUlkGAMgASgJEgwKBE5h",
            "bWUYBCABKAkSHAoUQ2FsZW5kYXJDb25uZWN0aW9uSWQYBSABKAkSGAoLQm91",
            "bmRVc2VySWQYBiABKAlIAIgBARISCgpUaW1lWm9uZUlkGAcgASgJEhgKEE1h",
            "eExvb2thaGVhZERheXMYCCABKAUSHgoWTWVldGluZ0R1cmF0aW9uTWludXRl",
            "cxgJIAEoBRIaChJNYXhNZWV0aW5nc1BlclNsb3QYCiABKAUSEwoLUHVibGlj",
            "VG9rZW4YCyABKAkSGAoQUHVibGljQm9va2luZ1VybBgMIAEoCRI3CgpXZWVr",
            "bHlEYXlzGA0gAygLMiMuQ2FzaFRyYWNrLkJvb2tpbmdzV2Vla2x5RGF5TWVz",
            "c2FnZRIzCghIb2xpZGF5cxgOIAMoCzIhLkNhc2hUcmFjay5Cb29raW5nc0hv",
            "bGlkYXlNZXNzYWdlEi0KCUNyZWF0ZWRBdBgPIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASLQoJVXBkYXRlZEF0GBAgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcEIOCgxfQm91bmRVc2VySWQiaQocTGlzdEJvb2tp",
            "bmdzU2NoZWR1bGVzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIeChFC",
            "b3VuZFVzZXJJZEZpbHRlchgCIAEoCUgAiAEBQhQKEl9Cb3VuZFVzZXJJZEZp",
            "bHRlciJFChpHZXRCb29raW5nc1NjaGVkdWxlTWVzc2FnZRITCgtOYW1lc3Bh",
            "Y2VJZBgBIAEoCRISCgpTY2hlZHVsZUlkGAIgASgJIvYCCh1DcmVhdGVCb29r",
            "aW5nc1NjaGVkdWxlTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIMCgRO",
            "YW1lGAIgASgJEhwKFENhbGVuZGFyQ29ubmVjdGlvbklkGAMgASgJEhgKC0Jv",
            "dW5kVXNlcklkGAQgASgJSACIAQESFwoKVGltZVpvbmVJZBgFIAEoCUgBiAEB",
            "EhgKEE1heExvb2thaGVhZERheXMYBiABKAUSHgoWTWVldGluZ0R1cmF0aW9u",
            "TWludXRlcxgHIAEoBRIaChJNYXhNZWV0aW5nc1BlclNsb3QYCCABKAUSNwoK",
            "V2Vla2x5RGF5cxgJIAMoCzIjLkNhc2hUcmFjay5Cb29raW5nc1dlZWtseURh",
            "eU1lc3NhZ2USMwoISG9saWRheXMYCiADKAsyIS5DYXNoVHJhY2suQm9va2lu",
            "Z3NIb2xpZGF5TWVzc2FnZUIOCgxfQm91bmRVc2VySWRCDQoLX1RpbWVab25l",
            "SWQiigMKHVVwZGF0ZUJvb2tpbmdzU2NoZWR1bGVNZXNzYWdlEhMKC05hbWVz",
            "cGFjZUlkGAEgASgJEhIKClNjaGVkdWxlSWQYAiABKAkSDAoETmFtZRgDIAEo",
            "CRIcChRDYWxlbmRhckNvbm5lY3Rpb25JZBgEIAEoCRIYCgtCb3VuZFVzZXJJ",
            "ZBgFIAEoCUgAiAEBEhcKClRpbWVab25lSWQYBiABKAlIAYgBARIYChBNYXhM",
            "b29rYWhlYWREYXlzGAcgASgFEh4KFk1lZXRpbmdEdXJhdGlvbk1pbnV0ZXMY",
            "CCABKAUSGgoSTWF4TWVldGluZ3NQZXJTbG90GAkgASgFEjcKCldlZWtseURh",
            "eXMYCiADKAsyIy5DYXNoVHJhY2suQm9va2luZ3NXZWVrbHlEYXlNZXNzYWdl",
            "EjMKCEhvbGlkYXlzGAsgAygLMiEuQ2FzaFRyYWNrLkJvb2tpbmdzSG9saWRh",
            "eU1lc3NhZ2VCDgoMX0JvdW5kVXNlcklkQg0KC19UaW1lWm9uZUlkIkgKHURl",
            "bGV0ZUJvb2tpbmdzU2NoZWR1bGVNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEg",
            "ASgJEhIKClNjaGVkdWxlSWQYAiABKAkiewoZQm9va2luZ3NTY2hlZHVsZXNS",
            "ZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VN",
            "ZXRhEjUKCVNjaGVkdWxlcxgCIAMoCzIiLkNhc2hUcmFjay5Cb29raW5nc1Nj",
            "aGVkdWxlTWVzc2FnZSKLAQoYQm9va2luZ3NTY2hlZHVsZVJlc3BvbnNlEicK",
            "BE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESOQoIU2No",
            "ZWR1bGUYAiABKAsyIi5DYXNoVHJhY2suQm9va2luZ3NTY2hlZHVsZU1lc3Nh",
            "Z2VIAIgBAUILCglfU2NoZWR1bGUiqgEKG0xpc3RCb29raW5nc0Jvb2tpbmdz",
            "TWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRISCgpTY2hlZHVsZUlkGAIg",
            "ASgJEjEKDVJhbmdlU3RhcnRVdGMYAyABKAsyGi5nb29nbGUucHJvdG9idWYu",
            "VGltZXN0YW1wEi8KC1JhbmdlRW5kVXRjGAQgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcCKlAgoWQm9va2luZ3NCb29raW5nTWVzc2FnZRIRCglC",
            "b29raW5nSWQYASABKAkSEgoKU2NoZWR1bGVJZBgCIAEoCRISCgpDdXN0b21l",
            "cklkGAMgASgJEhEKCUZpcnN0TmFtZRgEIAEoCRIQCghMYXN0TmFtZRgFIAEo",
            "CRINCgVFbWFpbBgGIAEoCRITCgtQaG9uZU51bWJlchgHIAEoCRIsCghTdGFy",
            "dFV0YxgIIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKgoGRW5k",
            "VXRjGAkgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBItCglDcmVh",
            "dGVkQXQYCiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIngKGEJv",
            "b2tpbmdzQm9va2luZ3NSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEjMKCEJvb2tpbmdzGAIgAygLMiEuQ2FzaFRy",
            "YWNrLkJvb2tpbmdzQm9va2luZ01lc3NhZ2UqngEKI0Jvb2tpbmdzQ2FsZW5k",
            "YXJQcm92aWRlcktpbmRNZXNzYWdlEiYKIkJPT0tJTkdTX0NBTEVOREFSX1BS",
            "T1ZJREVSX1VOS05PV04QABIlCiFCT09LSU5HU19DQUxFTkRBUl9QUk9WSURF",
            "Ul9HT09HTEUQARIoCiRCT09LSU5HU19DQUxFTkRBUl9QUk9WSURFUl9NSUNS",
            "T1NPRlQQAirqAQonQm9va2luZ3NDYWxlbmRhckNvbm5lY3Rpb25TdGF0dXNN",
            "ZXNzYWdlEi8KK0JPT0tJTkdTX0NBTEVOREFSX0NPTk5FQ1RJT05fU1RBVFVT",
            "X1VOS05PV04QABIuCipCT09LSU5HU19DQUxFTkRBUl9DT05ORUNUSU9OX1NU",
            "QVRVU19BQ1RJVkUQARIvCitCT09LSU5HU19DQUxFTkRBUl9DT05ORUNUSU9O",
            "X1NUQVRVU19SRVZPS0VEEAISLQopQk9PS0lOR1NfQ0FMRU5EQVJfQ09OTkVD",
            "VElPTl9TVEFUVVNfRVJST1IQA0ISqgIPQ2FzaFRyYWNrLlByb3RvYgZwcm90",
            "bzM="));
      // Builds the descriptor from the decoded bytes. The second argument supplies the descriptors
      // this file depends on: ModelsReflection.Descriptor and the protobuf Timestamp descriptor.
      // Reading those properties runs their own static constructors first, so they are complete
      // before this one is built. The GeneratedClrTypeInfo tree maps the two enum types, then, by
      // position, the 23 message types, each with its Parser and its property names in field
      // order. The positions must match the order in the serialized bytes. The fourth argument of
      // each entry names oneofs. Here every entry repeats a property name from the same message,
      // for example Name in BookingsHolidayMessage and both BoundUserId and TimeZoneId in the
      // create and update schedule messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ValnoNor.Proto.ModelsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] { typeof(global::ValnoNor.Proto.BookingsCalendarProviderKindMessage), typeof(global::ValnoNor.Proto.BookingsCalendarConnectionStatusMessage), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsOperationResponse), global::ValnoNor.Proto.BookingsOperationResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsCalendarConnectionMessage), global::ValnoNor.Proto.BookingsCalendarConnectionMessage.Parser, new[]{ "ConnectionId", "Provider", "Status", "ExternalSubjectId", "ExternalEmail", "Scopes", "ConnectedAt", "UpdatedAt", "LastError" }, new[]{ "ExternalSubjectId", "ExternalEmail", "ConnectedAt", "UpdatedAt", "LastError" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ListBookingsConnectionsMessage), global::ValnoNor.Proto.ListBookingsConnectionsMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsConnectionsResponse), global::ValnoNor.Proto.BookingsConnectionsResponse.Parser, new[]{ "Meta", "Connections" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BeginBookingsOAuthMessage), global::ValnoNor.Proto.BeginBookingsOAuthMessage.Parser, new[]{ "NamespaceId", "Provider", "RedirectUri", "ConnectionId" }, new[]{ "RedirectUri", "ConnectionId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsOAuthBeginResponse), global::ValnoNor.Proto.BookingsOAuthBeginResponse.Parser, new[]{ "Meta", "Provider", "AuthorizeUrl", "State" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CompleteBookingsOAuthMessage), global::ValnoNor.Proto.CompleteBookingsOAuthMessage.Parser, new[]{ "NamespaceId", "Provider", "Code", "State" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsCalendarConnectionResponse), global::ValnoNor.Proto.BookingsCalendarConnectionResponse.Parser, new[]{ "Meta", "Connection" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RevokeBookingsConnectionMessage), global::ValnoNor.Proto.RevokeBookingsConnectionMessage.Parser, new[]{ "NamespaceId", "ConnectionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsBreakMessage), global::ValnoNor.Proto.BookingsBreakMessage.Parser, new[]{ "StartMinutes", "EndMinutes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsWeeklyDayMessage), global::ValnoNor.Proto.BookingsWeeklyDayMessage.Parser, new[]{ "DayOfWeek", "IsOpen", "OpenStartMinutes", "OpenEndMinutes", "Breaks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsHolidayMessage), global::ValnoNor.Proto.BookingsHolidayMessage.Parser, new[]{ "Year", "Month", "Day", "Name" }, new[]{ "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsScheduleMessage), global::ValnoNor.Proto.BookingsScheduleMessage.Parser, new[]{ "ScheduleId", "AccountId", "NamespaceId", "Name", "CalendarConnectionId", "BoundUserId", "TimeZoneId", "MaxLookaheadDays", "MeetingDurationMinutes", "MaxMeetingsPerSlot", "PublicToken", "PublicBookingUrl", "WeeklyDays", "Holidays", "CreatedAt", "UpdatedAt" }, new[]{ "BoundUserId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ListBookingsSchedulesMessage), global::ValnoNor.Proto.ListBookingsSchedulesMessage.Parser, new[]{ "NamespaceId", "BoundUserIdFilter" }, new[]{ "BoundUserIdFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBookingsScheduleMessage), global::ValnoNor.Proto.GetBookingsScheduleMessage.Parser, new[]{ "NamespaceId", "ScheduleId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateBookingsScheduleMessage), global::ValnoNor.Proto.CreateBookingsScheduleMessage.Parser, new[]{ "NamespaceId", "Name", "CalendarConnectionId", "BoundUserId", "TimeZoneId", "MaxLookaheadDays", "MeetingDurationMinutes", "MaxMeetingsPerSlot", "WeeklyDays", "Holidays" }, new[]{ "BoundUserId", "TimeZoneId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateBookingsScheduleMessage), global::ValnoNor.Proto.UpdateBookingsScheduleMessage.Parser, new[]{ "NamespaceId", "ScheduleId", "Name", "CalendarConnectionId", "BoundUserId", "TimeZoneId", "MaxLookaheadDays", "MeetingDurationMinutes", "MaxMeetingsPerSlot", "WeeklyDays", "Holidays" }, new[]{ "BoundUserId", "TimeZoneId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteBookingsScheduleMessage), global::ValnoNor.Proto.DeleteBookingsScheduleMessage.Parser, new[]{ "NamespaceId", "ScheduleId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsSchedulesResponse), global::ValnoNor.Proto.BookingsSchedulesResponse.Parser, new[]{ "Meta", "Schedules" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsScheduleResponse), global::ValnoNor.Proto.BookingsScheduleResponse.Parser, new[]{ "Meta", "Schedule" }, new[]{ "Schedule" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ListBookingsBookingsMessage), global::ValnoNor.Proto.ListBookingsBookingsMessage.Parser, new[]{ "NamespaceId", "ScheduleId", "RangeStartUtc", "RangeEndUtc" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsBookingMessage), global::ValnoNor.Proto.BookingsBookingMessage.Parser, new[]{ "BookingId", "ScheduleId", "CustomerId", "FirstName", "LastName", "Email", "PhoneNumber", "StartUtc", "EndUtc", "CreatedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BookingsBookingsResponse), global::ValnoNor.Proto.BookingsBookingsResponse.Parser, new[]{ "Meta", "Bookings" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
