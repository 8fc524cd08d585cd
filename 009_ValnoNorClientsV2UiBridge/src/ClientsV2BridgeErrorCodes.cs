namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Stable, machine-readable reasons the host rejects a bridge command. Distinct from
/// <see cref="ClientsV2BridgeCommands"/> because the TS side maps these to localized toasts;
/// adding one here without adding the corresponding <c>ui.toast.errors.*</c> key is a latent bug.
/// </summary>
public static class ClientsV2BridgeErrorCodes
{
    /// <summary>
    /// Returned when IsSupported in the registry rejects a command for the current host.
    /// </summary>
    public const string CapabilityUnsupported = "CAPABILITY_UNSUPPORTED";
    /// <summary>
    /// Values are upper snake case and compared as exact strings on the TS side, so renaming one
    /// breaks its toast lookup.
    /// </summary>
    public const string InvalidHostCapabilities = "INVALID_HOST_CAPABILITIES";
    public const string ArtifactNotFound = "ARTIFACT_NOT_FOUND";
    public const string ArtifactChunkInvalid = "ARTIFACT_CHUNK_INVALID";
    public const string NativeOperationCancelled = "NATIVE_OPERATION_CANCELLED";
    /// <summary>
    /// Like the others, this needs a matching ui.toast.errors key on the TS side.
    /// </summary>
    public const string NeedsCredits = "NEEDS_CREDITS";
    // A native download referenced a fileHandle the host never issued or has since released.
    public const string FileHandleUnknown = "FILE_HANDLE_UNKNOWN";
    // The host issued a fileHandle but could not open the file for reading.
    public const string NativeFileOpenFailed = "NATIVE_FILE_OPEN_FAILED";
}
