using System;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// One backend's input-format name for a <see cref="CaptureFormatKind"/>: a null <see cref="FormatName"/> means the backend
	/// offers no source of that kind on this platform — macOS and Linux have no window capture. <see cref="ListsDevices"/> says
	/// whether the backend can enumerate its sources.
	/// </summary>
	/// <param name="Kind">The source kind this row serves.</param>
	/// <param name="FormatName">The backend format short name on this platform, or null when the backend offers no such source.</param>
	/// <param name="ListsDevices">Whether the backend enumerates this kind's devices.</param>
	public sealed record CaptureFormatRow( CaptureFormatKind Kind, string? FormatName, bool ListsDevices );

	/// <summary>
	/// The backend -> format-name table the capture framework consults.
	/// </summary>
	public static class CaptureFormatTable {
		/// <summary>
		/// FFmpeg input-format short names passed to av_find_input_format.
		/// </summary>
		public const string Dshow = "dshow";
		public const string Gdigrab = "gdigrab";
		public const string AvFoundation = "avfoundation";
		public const string V4l2 = "v4l2";
		public const string X11Grab = "x11grab";

		/// <summary>
		/// Whether gdigrab exposes the hwnd input option the window capture path uses.
		/// </summary>
		public const bool GdigrabSupportsHwnd = true;

		/// <summary>
		/// The row for <paramref name="kind"/> on the executing platform.
		/// </summary>
		public static CaptureFormatRow Row( CaptureFormatKind kind ) {
			// Screen and window capture share gdigrab, and neither lists devices, so their sources
			// come from geometry or window title rather than enumeration.
			if ( OperatingSystem.IsWindows() ) {
				return kind switch {
					CaptureFormatKind.Camera => new CaptureFormatRow( kind, Dshow, true ),
					CaptureFormatKind.Screen => new CaptureFormatRow( kind, Gdigrab, false ),
					CaptureFormatKind.Window => new CaptureFormatRow( kind, Gdigrab, false ),
					_ => new CaptureFormatRow( kind, null, false ),
				};
			}

			if ( OperatingSystem.IsMacOS() ) {
				// AVFoundation serves both cameras and screens but is marked as not enumerating,
				// so its sources are not listed through the device-list call.
				return kind switch {
					CaptureFormatKind.Camera => new CaptureFormatRow( kind, AvFoundation, false ),
					CaptureFormatKind.Screen => new CaptureFormatRow( kind, AvFoundation, false ),
					_ => new CaptureFormatRow( kind, null, false ),
				};
			}

			if ( OperatingSystem.IsLinux() ) {
				return kind switch {
					CaptureFormatKind.Camera => new CaptureFormatRow( kind, V4l2, true ),
					CaptureFormatKind.Screen => new CaptureFormatRow( kind, X11Grab, false ),
					_ => new CaptureFormatRow( kind, null, false ),
				};
			}

			// Any other platform has no backend for any kind.
			return new CaptureFormatRow( kind, null, false );
		}
	}
}
