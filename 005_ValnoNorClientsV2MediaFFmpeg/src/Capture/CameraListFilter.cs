using System;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// The camera-vs-microphone split for device lists. When an entry's media types can be read it is kept only if one of them is
	/// video; when they cannot be read it is classed by the trailing media-type tag of its log line.
	/// </summary>
	internal static class CameraListFilter {
		/// <summary>
		/// Keep the entry when an entry-owned type list says so — any type video class satisfies a camera — or, with no type list,
		/// keep it when a log line's trailing parenthesized media-type tag names video and drop it when the tag names audio without
		/// video; a log line that is not a marker includes unconditionally.
		/// </summary>
		public static bool Keep( int nbMediaTypes, ReadOnlySpan<int> mediaTypes, string? logLine = null ) {
			// A count with an empty span, or an empty list, means the types are unreadable, so
			// classification falls back to the log line.
			if ( nbMediaTypes > 0 && !mediaTypes.IsEmpty ) {
				// The count is clamped to the span so a native count larger than the copied types
				// cannot index past it.
				int count = Math.Min( nbMediaTypes, mediaTypes.Length );

				for ( int i = 0; i < count; i++ ) {
					if ( mediaTypes[ i ] == AvDeviceNative.MediaTypeVideo ) {
						return true;
					}
				}

				// A readable type list with no video entry is a microphone or other non-camera
				// device.
				return false;
			}

			if ( logLine != null && TryMarker( logLine, out bool hasVideo, out bool hasAudio ) ) {
				if ( hasVideo ) {
					return true;
				}

				if ( hasAudio ) {
					return false;
				}
			}

			// An entry with neither a type list nor a recognisable tag is kept, so an unknown
			// device is never hidden.
			return true;
		}

		/// <summary>
		/// The last parenthesis pair at end of line is a tag when every comma-separated token is a whole media-type word; a device
		/// name's own parenthesized tail fails on the first non-word token.
		/// </summary>
		private static bool TryMarker( string text, out bool hasVideo, out bool hasAudio ) {
			hasVideo = false;
			hasAudio = false;

			int close = text.LastIndexOf( ')' );

			// The tag must end the line: "Cam (video) x" has text after ")" and is not a marker.
			if ( close < 0 || text.AsSpan( close + 1 ).Trim().Length > 0 ) {
				return false;
			}

			int open = text.LastIndexOf( '(', close );

			if ( open < 0 ) {
				return false;
			}

			ReadOnlySpan<char> tokens = text.AsSpan( open + 1, close - open - 1 );
			bool any = false;

			while ( tokens.Length > 0 ) {
				int comma = tokens.IndexOf( ',' );
				ReadOnlySpan<char> token = ( comma < 0 ? tokens : tokens[ ..comma ] ).Trim();

				// One unknown or empty token rejects the whole pair, so "Cam (USB, video)" and
				// "(video,)" are not tags.
				if ( token.Length == 0 || !IsMediaWord( token ) ) {
					return false;
				}

				any = true;

				if ( token.Equals( "video", StringComparison.Ordinal ) ) {
					hasVideo = true;
				} else if ( token.Equals( "audio", StringComparison.Ordinal ) ) {
					hasAudio = true;
				}

				if ( comma < 0 ) {
					break;
				}

				tokens = tokens[ ( comma + 1 ).. ];
			}

			// False only for "()", where the loop never runs.
			return any;
		}

		/// <summary>
		/// The media-type words accepted in a tag; video and audio carry the camera/microphone split, the rest are accepted
		/// without affecting it.
		/// </summary>
		private static bool IsMediaWord( ReadOnlySpan<char> token ) {
			return token.Equals( "video", StringComparison.Ordinal )
				|| token.Equals( "audio", StringComparison.Ordinal )
				|| token.Equals( "none", StringComparison.Ordinal )
				|| token.Equals( "unknown", StringComparison.Ordinal )
				|| token.Equals( "data", StringComparison.Ordinal )
				|| token.Equals( "subtitle", StringComparison.Ordinal )
				|| token.Equals( "attachment", StringComparison.Ordinal );
		}
	}
}
