namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// The format/geometry contract a preview or transmitter open takes, resolved inside <see cref="MediaCaptureSource.Open"/>.
	/// Defaults: 30 fps, an NV12 1280x720 output, and title matching on.
	/// </summary>
	public sealed class CaptureOpenRequest {
		/// <summary>
		/// Requested source rate; the camera-specific input option is CameraFramerate, carried
		/// separately.
		/// </summary>
		public int FramesPerSecond { get; init; } = 30;
		public VideoPixelFormat OutputFormat { get; init; } = VideoPixelFormat.Nv12;
		/// <summary>
		/// The 1280x720 default is the output size after scaling, independent of the captured
		/// Geometry.
		/// </summary>
		public int OutputWidth { get; init; } = 1280;
		public int OutputHeight { get; init; } = 720;
		/// <summary>
		/// Defaults to true so an open that does not set it is never refused for a title change.
		/// </summary>
		public bool TitleStillMatches { get; init; } = true;
		public required CaptureFormatKind Kind { get; init; }

		/// <summary>The already-best-matched device for a device-backed kind, or null.</summary>
		public CaptureDeviceEntry? Device { get; init; }

		/// <summary>The geometry for a screen or window open.</summary>
		public CaptureGeometry Geometry { get; init; }

		/// <summary>The camera format's framerate input-format option, or null.</summary>
		internal int? CameraFramerate { get; init; }

		/// <summary>Whether the open asks the device to list its options.</summary>
		internal bool IncludeListOptions { get; init; }

		/// <summary>The source display reported to the transmitter registry: an application title, or a device display string.</summary>
		public string? Display { get; init; }
	}
}
