namespace LorviZo.Config;

/// <summary>
/// Runtime platform / primary UI shell. Drives default <c>API_</c> and web origins in
/// <see cref="AppRuntimeDefaults"/> and <see cref="ClientApiSettings"/>.
/// Mobile apps typically use <see cref="MobileNative"/>; TEST / detection may use <see cref="MobileWeb"/>.
/// </summary>
public enum AppPlatform
{
	/// <summary>
	/// Member order fixes the implicit numbers (Desktop 0, Web 1, MobileNative 2, MobileWeb 3), so
	/// reordering changes any stored or compared integer value.
	/// </summary>
	Desktop,
	Web,
	/// <summary>React Native / native mobile client (HTTP only).</summary>
	MobileNative,
	/// <summary>Browser hosted as mobile (e.g. Expo yarn start); uses gRPC-web proxy on API host.</summary>
	MobileWeb,
}
