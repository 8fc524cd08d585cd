/*
 * Maps the OS and CPU architecture to an update target: Windows on X64 gets MSI and macOS on Arm64
 * gets pkg. Every other combination, such as Windows on Arm64, resolves to Unsupported.
 * ResolveCurrent feeds runtime values into Resolve, which can also be called with explicit inputs.
 */
using System.Runtime.InteropServices;

namespace ValnoNor.ClientsV2.Updater;

public enum ClientsV2UpdatePlatform
{
    Unsupported,
    WindowsX64Msi,
    MacOsArm64Pkg,
}

public static class ClientsV2UpdatePlatformResolver
{
    public static ClientsV2UpdatePlatform ResolveCurrent()
    {
        return Resolve(OperatingSystem.IsWindows(), OperatingSystem.IsMacOS(), RuntimeInformation.OSArchitecture);
    }

    public static ClientsV2UpdatePlatform Resolve(bool isWindows, bool isMacOs, Architecture architecture)
    {
        if (isWindows && architecture == Architecture.X64)
        {
            return ClientsV2UpdatePlatform.WindowsX64Msi;
        }
        if (isMacOs && architecture == Architecture.Arm64)
        {
            return ClientsV2UpdatePlatform.MacOsArm64Pkg;
        }
        return ClientsV2UpdatePlatform.Unsupported;
    }
}
