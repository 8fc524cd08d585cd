/*
 * Declares bindings to the FFmpeg avcodec and avutil native libraries, plus two helpers for
 * reading their integer results. Every native object is passed as an nint handle, so managed code
 * never sees FFmpeg struct layouts and follows each function's own ownership rules. The functions
 * cover encoder context setup and the send-frame/receive-packet loop, packet and frame buffers,
 * hardware device and frame contexts, logging, version queries, dictionaries and options. Negative
 * return codes can be turned into readable text with ErrorText, and IsTryAgain picks out the
 * retryable ones.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static partial class AvNative
{
    internal const int DictIgnoreSuffix = 2;
    internal const int CodecConfigPixFormat = 0;

    /// <summary>
    /// Allocation functions here return zero when allocation fails, so callers must check the
    /// handle before using it.
    /// </summary>
    [LibraryImport("avcodec")] internal static partial nint avcodec_alloc_context3(nint codec);
    [LibraryImport("avcodec")] internal static partial int avcodec_send_frame(nint avctx, nint frame);
    [LibraryImport("avcodec")] internal static partial int avcodec_receive_packet(nint avctx, nint avpkt);
    /// <summary>
    /// The free functions take the handle by ref so FFmpeg can reset the caller's variable to zero
    /// after freeing.
    /// </summary>
    [LibraryImport("avcodec")] internal static partial void avcodec_free_context(ref nint avctx);
    /// <summary>
    /// FFmpeg removes the entries it recognises from options and leaves the rest in the dictionary,
    /// which the caller still owns and must release with av_dict_free.
    /// </summary>
    [LibraryImport("avcodec", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int avcodec_open2(nint avctx, nint codec, ref nint options);

    [LibraryImport("avcodec")] internal static partial nint av_packet_alloc();
    [LibraryImport("avcodec")] internal static partial void av_packet_unref(nint pkt);
    [LibraryImport("avcodec")] internal static partial void av_packet_free(ref nint pkt);

    [LibraryImport("avutil")] internal static partial nint av_frame_alloc();
    [LibraryImport("avutil")] internal static partial void av_frame_free(ref nint frame);
    [LibraryImport("avutil")] internal static partial int av_frame_get_buffer(nint frame, int align);

    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_hwdevice_find_type_by_name(string name);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_hwdevice_ctx_create(ref nint deviceCtx, int type, nint device, nint opts, int flags);
    [LibraryImport("avutil")] internal static partial nint av_hwframe_ctx_alloc(nint deviceCtx);
    [LibraryImport("avutil")] internal static partial int av_hwframe_ctx_init(nint @ref);
    [LibraryImport("avutil")] internal static partial int av_hwframe_get_buffer(nint hwframeCtx, nint frame, int flags);
    [LibraryImport("avutil")] internal static partial int av_hwframe_transfer_data(nint dst, nint src, int flags);
    [LibraryImport("avutil")] internal static partial nint av_buffer_ref(nint buf);
    [LibraryImport("avutil")] internal static partial void av_buffer_unref(ref nint buf);

    [LibraryImport("avutil")] internal static partial void av_log_set_callback(nint callback);
    [LibraryImport("avutil")] internal static partial void av_log_set_level(int level);
    /// <summary>
    /// vl is the raw va_list pointer received by a log callback, and output is cut to lineSize
    /// bytes; printPrefix carries state between calls so a prefix is only printed at the start of a
    /// new line.
    /// </summary>
    [LibraryImport("avutil")] internal static partial void av_log_format_line(
        nint ptr, int level, nint fmt, nint vl, [Out] byte[] line, int lineSize, ref int printPrefix);

    [LibraryImport("avutil")] internal static partial uint avutil_version();
    [LibraryImport("avcodec")] internal static partial uint avcodec_version();
    /// <summary>
    /// These return pointers to strings owned by the library rather than managed strings, so they
    /// must be read with a UTF-8 pointer conversion and never freed.
    /// </summary>
    [LibraryImport("avutil")] internal static partial nint av_version_info();
    [LibraryImport("avcodec")] internal static partial nint avcodec_configuration();
    [LibraryImport("avutil")] internal static partial nint av_get_pix_fmt_name(int pixFmt);

    /// <summary>
    /// On success outConfigs points to a library-owned array and outNumConfigs holds its element
    /// count.
    /// </summary>
    [LibraryImport("avcodec")]
    internal static partial int avcodec_get_supported_config(
        nint avctx, nint codec, int config, uint flags,
        out nint outConfigs, out int outNumConfigs);

    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial nint av_dict_get(nint m, string key, nint prev, int flags);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_dict_count(nint m);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_dict_set(ref nint m, string key, string? value, int flags);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial void av_dict_free(ref nint m);

    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_opt_set(nint obj, string name, string value, int searchFlags);

    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_strerror(int errnum, [Out] byte[] errbuf, nuint errbufSize);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_get_pix_fmt(string name);
    [LibraryImport("avcodec", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial nint avcodec_find_encoder_by_name(string name);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_get_sample_fmt(string name);
    [LibraryImport("avutil", StringMarshalling = StringMarshalling.Utf8)]
    internal static partial int av_channel_layout_copy(nint dst, nint src);
    [LibraryImport("avutil")] internal static partial void av_frame_unref(nint frame);

    /// <summary>
    /// Produces FFmpeg's message for a code with the number appended, for example "message (-22)".
    /// </summary>
    internal static string ErrorText(int code)
    {
        // The zero-filled 256-byte array bounds the message; if nothing is written, the result is
        // just " (code)".
        byte[] buffer = new byte[256];
        av_strerror(code, buffer, (nuint)buffer.Length);
        int end = Array.IndexOf(buffer, (byte)0);
        // If no terminator is found, the whole buffer is decoded.
        if (end < 0) end = buffer.Length;
        return Encoding.UTF8.GetString(buffer, 0, end) + " (" + code.ToString() + ")";
    }

    /// <summary>
    /// Only these two negative codes count as try-again; zero, success values and every other error
    /// return false.
    /// </summary>
    internal static bool IsTryAgain(int code) => code is -11 or -35;
}
