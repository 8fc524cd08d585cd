namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// One capture device libavdevice enumerated for a format. Every field is a managed copy taken while the device list was alive:
	/// <see cref="Id"/> and <see cref="Description"/> decoded from the native device record, <see cref="UrlToken"/> the ready-built
	/// open position the caller hands to libavformat.
	/// </summary>
	/// <param name="Id">The device id the platform names it by; an empty string for a device that carries none.</param>
	/// <param name="UrlToken">The opaque position token to open, already in whatever escaped or quoted form the backend needs.</param>
	/// <param name="Description">The human-readable name from the enumeration.</param>
	/// <param name="Available">False for a device that cannot be used, per <see cref="UnavailableReason"/>.</param>
	/// <param name="UnavailableReason">Why the device is unavailable, or null when available.</param>
	/// <param name="DeviceNumber">The backend's own device number where one exists.</param>
	public sealed record CaptureDeviceEntry(
		string Id,
		string UrlToken,
		string Description,
		bool Available,
		string? UnavailableReason = null,
		int? DeviceNumber = null
	);
}
