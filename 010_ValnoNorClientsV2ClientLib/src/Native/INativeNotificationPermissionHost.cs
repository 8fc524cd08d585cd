using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

public enum NativeNotificationPermissionStatus
{
    Granted,
    Denied
}

/// <summary>Native POST_NOTIFICATIONS permission (Android 13+; other platforms report granted).</summary>
public interface INativeNotificationPermissionHost
{
    /// <summary>
    /// Report availability before prompting.
    /// </summary>
    bool IsAvailable { get; }

    /// <summary>
    /// Only two states exist, so a prompt not yet answered cannot be told apart from a refusal.
    /// </summary>
    Task<NativeNotificationPermissionStatus> CheckStatusAsync(CancellationToken cancellationToken = default);

    /// <summary>Shows the notification prompt when status is denied (no-op when already granted).</summary>
    Task<NativeNotificationPermissionStatus> RequestAsync(CancellationToken cancellationToken = default);
}
