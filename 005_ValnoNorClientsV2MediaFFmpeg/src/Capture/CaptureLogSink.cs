using System;
using System.Collections.Generic;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// Collects libavdevice's log lines around a failing call, whose only detail is what the library logged, through a
	/// <see cref="FfmpegLogBridge"/> capture session.
	/// </summary>
	internal static class CaptureLogSink {
		/// <summary>
		/// Run <paramref name="probe"/> under a log-capture session and return the collected lines, keeping at most 32 of them.
		/// </summary>
		public static List<string> Capture( Action probe ) {
			// The cap of 32 bounds the memory a noisy probe can take; later lines are not kept.
			return FfmpegLogBridge.Capture( probe, 32 );
		}
	}
}
