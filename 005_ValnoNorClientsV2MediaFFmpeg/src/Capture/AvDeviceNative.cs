using System;
using System.Runtime.InteropServices;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// The libavdevice, libavformat, libavcodec, libavutil and libswscale exports the capture layer uses: device registration,
	/// device-list enumeration, the option-driven input open, demuxing, decoding, logging and scaling.
	/// </summary>
	internal static partial class AvDeviceNative {
		/// <summary>
		/// Registers the device input formats with libavformat; av_find_input_format cannot locate
		/// dshow, v4l2 or the other capture formats until this has run.
		/// </summary>
		[LibraryImport( "avdevice" )]
		internal static partial void avdevice_register_all();

		/// <summary>
		/// Free a device list <see cref="avdevice_list_input_sources"/> allocated. Returns no status.
		/// </summary>
		[LibraryImport( "avdevice" )]
		internal static partial void avdevice_free_list_devices( ref nint deviceList );

		/// <summary>
		/// Locate an input format (device layers registered) by short name; null when that format's device layer is not present.
		/// </summary>
		[LibraryImport( "avformat" )]
		internal static partial nint av_find_input_format( [MarshalAs( UnmanagedType.LPUTF8Str )] string shortName );

		/// <summary>
		/// On failure libavformat frees the context and sets it to null; options consumed by the
		/// open are removed from the dictionary and unrecognised ones are left in it for the caller
		/// to free.
		/// </summary>
		[LibraryImport( "avformat" )]
		internal static partial int avformat_open_input( ref nint context, [MarshalAs( UnmanagedType.LPUTF8Str )] string url, nint format, ref nint options );

		/// <summary>
		/// Closes the demuxer, frees the context and writes null back through the reference, so a
		/// second call on the same variable does nothing.
		/// </summary>
		[LibraryImport( "avformat" )]
		internal static partial void avformat_close_input( ref nint context );

		[LibraryImport( "avformat" )]
		internal static partial int avformat_find_stream_info( nint context, nint options );

		/// <summary>
		/// Enumerate a format's input devices; the caller owns the list and frees it with <see cref="avdevice_free_list_devices"/>.
		/// </summary>
		[LibraryImport( "avdevice" )]
		internal static partial int avdevice_list_input_sources( nint device, [MarshalAs( UnmanagedType.LPUTF8Str )] string deviceName, nint deviceOptions, ref nint deviceList );

		/// <summary>
		/// Returns a negative error code at end of stream or on failure; a packet filled on success
		/// must be unreferenced before it is reused.
		/// </summary>
		[LibraryImport( "avformat" )]
		internal static partial int av_read_frame( nint context, nint packet );

		[LibraryImport( "avformat" )]
		internal static partial int av_find_best_stream( nint context, int type, int wanted, int related, nint decoderRet, int flags );

		[LibraryImport( "avcodec" )]
		internal static partial nint avcodec_find_decoder( int id );

		[LibraryImport( "avcodec" )]
		internal static partial int avcodec_parameters_to_context( nint codec, nint parameters );

		/// <summary>
		/// Feeding and draining are paired: a send may return EAGAIN until pending frames have been
		/// taken with avcodec_receive_frame.
		/// </summary>
		[LibraryImport( "avcodec" )]
		internal static partial int avcodec_send_packet( nint codec, nint packet );

		[LibraryImport( "avcodec" )]
		internal static partial int avcodec_receive_frame( nint codec, nint frame );

		/// <summary>
		/// Install the process-wide libavutil log callback.
		/// </summary>
		[LibraryImport( "avutil" )]
		internal static partial void av_log_set_callback( nint callback );

		/// <summary>
		/// Format a libavutil log line into the caller's reusable buffer, passing the print-prefix flag in and out.
		/// </summary>
		[LibraryImport( "avutil" )]
		internal static partial void av_log_format_line( nint ptr, int level, nint fmt, nint vl, byte[] line, int lineSize, ref int printPrefix );

		[LibraryImport( "swscale" )]
		internal static partial nint sws_getContext( int srcW, int srcH, int srcFormat, int dstW, int dstH, int dstFormat, int flags, nint srcFilter, nint dstFilter, nint param );

		[LibraryImport( "swscale" )]
		internal static partial int sws_scale( nint context, nint srcSlice, nint srcStride, int srcSliceY, int srcSliceH, nint dst, nint dstStride );

		[LibraryImport( "swscale" )]
		internal static partial void sws_freeContext( nint context );

		/// <summary>
		/// libavutil's AVMEDIA_TYPE_VIDEO value, the same number device lists report for a
		/// video-capable entry.
		/// </summary>
		internal const int MediaTypeVideo = 0;

		/// <summary>
		/// SWS_* flag bits: one interpolation choice from this group is ORed with the precision
		/// bits below.
		/// </summary>
		internal const int ScaleFastBilinear = 0x1;
		internal const int ScaleBilinear = 0x2;
		internal const int ScaleBicubic = 0x4;
		internal const int ScaleLanczos = 0x200;

		/// <summary>
		/// Precision bits: full chroma on input and accurate rounding trade speed for fewer colour
		/// and rounding errors.
		/// </summary>
		internal const int ScaleFullChrHInp = 0x4000;
		internal const int ScaleAccurateRnd = 0x40000;
	}
}
