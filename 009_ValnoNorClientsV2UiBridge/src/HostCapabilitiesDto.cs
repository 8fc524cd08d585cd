/*
 * Describes what a host offers the web interface as a JSON record: UI platform, OS, host kind and
 * version, supported command names, artifact transport, media capture and notification handling.
 * Both enums here are written by the string enum converter with no naming policy, so each JSON
 * value is spelled exactly like its member name, for example "restrictedOnly" and "NativeMobile".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Callers may leave out the last five parameters: capture then defaults to Browser, there is no
/// loopback port, notifications are off, the education policy is null and the prompt policy is
/// None.
/// </summary>
public sealed record HostCapabilitiesDto(
    [property: JsonPropertyName("uiPlatform")] ClientsV2UiPlatform UiPlatform,
    [property: JsonPropertyName("osFamily")] ClientsV2OsFamily OsFamily,
    [property: JsonPropertyName("hostKind")] ClientsV2HostKind HostKind,
    [property: JsonPropertyName("hostVersion")] string HostVersion,
    [property: JsonPropertyName("isDevPreview")] bool IsDevPreview,
    [property: JsonPropertyName("supportedCommands")] IReadOnlyList<string> SupportedCommands,
    [property: JsonPropertyName("artifactTransport")] ClientsV2ArtifactTransport ArtifactTransport,
    [property: JsonPropertyName("mediaCapture")] ClientsV2MediaCaptureMode MediaCapture = ClientsV2MediaCaptureMode.Browser,
    [property: JsonPropertyName("nativeLoopbackPort")] int? NativeLoopbackPort = null,
    [property: JsonPropertyName("notificationsSupported")] bool NotificationsSupported = false,
    [property: JsonPropertyName("notificationPermissionEducation")] NotificationPermissionEducationPolicy? NotificationPermissionEducation = null,
    [property: JsonPropertyName("notificationPermissionPrompt")] NotificationPermissionPromptPolicy NotificationPermissionPrompt = NotificationPermissionPromptPolicy.None);

/// <summary>When the web interface explains notification permission before asking for it.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum NotificationPermissionEducationPolicy
{
    /// <summary>
    /// The JSON value keeps this lower-case first letter, unlike the other enum, because the
    /// converter applies no casing.
    /// </summary>
    restrictedOnly,
}

/// <summary>Who asks the user for notification permission: nobody, or the native mobile host.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum NotificationPermissionPromptPolicy
{
    None,
    NativeMobile,
}
