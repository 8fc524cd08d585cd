/*
 * Defines the wire protocol for a native video publish session on a WebSocket channel. Inbound
 * JSON text messages are size-checked, sorted by their "type" field into typed inbound objects,
 * and their numeric fields are clamped into fixed ranges. Outbound JSON events (opened, encoder,
 * target, ended) are written with camelCase names and null properties left out. Binary media
 * frames carry a 16-byte little-endian header, with one layout for encoded packets and one for
 * preview images, each with a write method and a try-read method. Opened and encoder events are
 * refused unless tier, codec and encoder class agree.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

public static class NativePublishProtocol
{
    public const string WebSocketChannel = "ws";
    public const int MaxTextBytes = 4096;
    public const int MaxPacketPayload = 262144;
    /// <summary>
    /// The width and height caps depend on whether an open request carries a resolution field: with
    /// it, up to 3840x2160; without it, the legacy 1920x1080 cap applies.
    /// </summary>
    public const int MinDimension = 64, MaxWidth = 3840, MaxHeight = 2160, LegacyMaxWidth = 1920, LegacyMaxHeight = 1080;
    /// <summary>
    /// Screen and window sources are capped by MaxScreenFps and other sources by MaxFps; both are
    /// 60 here.
    /// </summary>
    public const int MinFps = 1, MaxFps = 60, MaxScreenFps = 60;
    public const int MinBitrateBps = 100_000, MaxBitrateBps = 10_000_000;
    public const int MaxEncoderName = 32;
    public const int MaxKeyframeIntervalS = 30, PreviewMaxWidth = 320, PreviewMaxHeight = 180;
    /// <summary>
    /// Packet layout: byte 0 is the type, byte 1 the flags, bytes 2-3 zero, bytes 4-7 the payload
    /// length and bytes 8-15 the timestamp in microseconds. The preview layout puts width at 4,
    /// height at 6 and length at 8, and zeroes bytes 1-3 and 12-15.
    /// </summary>
    public const int PacketHeaderBytes = 16;
    public const byte PacketType = 2, PreviewType = 4;
    /// <summary>
    /// Flags are bits OR-ed into header byte 1, so a keyframe that is also a discontinuity gives
    /// flags 3.
    /// </summary>
    public const byte FlagKeyframe = 1, FlagDiscontinuity = 2;
    private static readonly JsonSerializerOptions Json = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    /// <summary>
    /// Only the exact, case-sensitive "ws" passes, and the constant is returned rather than the
    /// caller's string.
    /// </summary>
    public static Result<string, string> ValidateChannel(string channel)
        => string.Equals(channel, WebSocketChannel, StringComparison.Ordinal) ? Result<string, string>.AsValue(WebSocketChannel) : Result<string, string>.AsError("unknown channel", NativePublishDebugCodes.UnknownChannel);
    /// <summary>
    /// Checking the byte length before decoding means oversized input is rejected without building
    /// a string.
    /// </summary>
    public static Result<NativePublishInbound, string> ParseText(ReadOnlySpan<byte> utf8)
        => utf8.Length > MaxTextBytes ? Invalid<NativePublishInbound>(NativePublishDebugCodes.TextTooLarge) : ParseText(Encoding.UTF8.GetString(utf8));
    public static Result<NativePublishInbound, string> ParseText(string text)
    {
        // The limit counts UTF-8 bytes, not chars: 4096 ASCII chars pass, but 2049 two-byte chars
        // (4098 bytes) fail.
        if (Encoding.UTF8.GetByteCount(text) > MaxTextBytes) return Invalid<NativePublishInbound>(NativePublishDebugCodes.TextTooLarge);
        try
        {
            using var doc = JsonDocument.Parse(text);
            var root = doc.RootElement;
            // The root must be a JSON object with a string "type"; arrays, scalars or a missing or
            // non-string type all give InvalidRequest.
            if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("type", out var type) || type.ValueKind != JsonValueKind.String) return Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest);
            // Type names match case-sensitively. "keyframe" and "close" carry no fields, so any
            // other properties on them are ignored.
            return type.GetString() switch
            {
                "open" => ParseOpen(root),
                "keyframe" => Result<NativePublishInbound, string>.AsValue(new NativePublishKeyframeInbound()),
                "reconfigure" => ParseReconfigure(root),
                "switch" => ParseSwitch(root),
                "close" => Result<NativePublishInbound, string>.AsValue(new NativePublishCloseInbound()),
                _ => Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest)
            };
        }
        catch (JsonException) { return Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest); }
    }
    /// <summary>
    /// Each listed tier allows exactly one codec and class pair, and any other tier value fails;
    /// for example HevcHardware with a software encoder gives TierMismatch.
    /// </summary>
    public static Result<bool, string> ValidateAgreement(NativeVideoTier tier, NativeVideoCodec codec, NativeEncoderClass encoderClass)
    {
        var ok = tier switch
        {
            NativeVideoTier.Av1Hardware => codec == NativeVideoCodec.Av1 && encoderClass == NativeEncoderClass.Hardware,
            NativeVideoTier.HevcHardware => codec == NativeVideoCodec.Hevc && encoderClass == NativeEncoderClass.Hardware,
            NativeVideoTier.H264Hardware => codec == NativeVideoCodec.H264 && encoderClass == NativeEncoderClass.Hardware,
            NativeVideoTier.Vp8Software => codec == NativeVideoCodec.Vp8 && encoderClass == NativeEncoderClass.Software,
            _ => false
        };
        return ok ? Result<bool, string>.AsValue(true) : Result<bool, string>.AsError("tier mismatch", NativePublishDebugCodes.TierMismatch);
    }
    public static Result<string, string> SerializeOpened(NativeEncoderInfo info)
    {
        // Validating first ensures a mismatched encoder description never produces a successful
        // opened message; the error and debug code are passed through unchanged.
        var agreement = ValidateAgreement(info.Tier, info.Codec, info.EncoderClass);
        if (agreement.IsError) return Result<string, string>.AsError(agreement.Error, agreement.DebugCode);
        // Labels lose control characters and are cut to 128 chars (format to 64).
        return Result<string, string>.AsValue(JsonSerializer.Serialize(new { type = "opened", ok = true, tier = ToTierWire(info.Tier), encoder = ClampLabel(info.EncoderName, 128), @class = ToClassWire(info.EncoderClass), codec = ToCodecWire(info.Codec), width = info.Width, height = info.Height, fps = info.Fps, bitrateBps = info.BitrateBps, indicator = ClampLabel(info.Indicator, 128), format = info.CaptureFormat == null ? null : ClampLabel(info.CaptureFormat, 64) }, Json));
    }
    /// <summary>
    /// The enum name is written into both the error and the code fields.
    /// </summary>
    public static string SerializeOpenedFailure(NativeCaptureErrorCode code) => JsonSerializer.Serialize(new { type = "opened", ok = false, error = code.ToString(), code = code.ToString() }, Json);
    public static Result<string, string> SerializeEncoder(NativeEncoderChangeReason reason, NativeEncoderInfo info)
    {
        var agreement = ValidateAgreement(info.Tier, info.Codec, info.EncoderClass);
        if (agreement.IsError) return Result<string, string>.AsError(agreement.Error, agreement.DebugCode);
        // Any reason other than Fallback, Resize or Preference goes on the wire as "switch".
        var wireReason = reason == NativeEncoderChangeReason.Fallback ? "fallback" : reason == NativeEncoderChangeReason.Resize ? "resize" : reason == NativeEncoderChangeReason.Preference ? "preference" : "switch";
        return Result<string, string>.AsValue(JsonSerializer.Serialize(new { type = "encoder", reason = wireReason, tier = ToTierWire(info.Tier), encoder = ClampLabel(info.EncoderName, 128), @class = ToClassWire(info.EncoderClass), codec = ToCodecWire(info.Codec), width = info.Width, height = info.Height, fps = info.Fps, bitrateBps = info.BitrateBps }, Json));
    }
    /// <summary>
    /// Values are serialized as given, with no clamping.
    /// </summary>
    public static string SerializeTarget(int width, int height, int fps, int bitrateBps) => JsonSerializer.Serialize(new { type = "target", width, height, fps, bitrateBps }, Json);
    public static string SerializeEnded(NativeCaptureErrorCode code) => JsonSerializer.Serialize(new { type = "ended", code = code.ToString() }, Json);
    /// <summary>
    /// dest must hold at least 16 bytes or the span writes throw. The length is cast unchecked, so
    /// -1 is written as 4294967295.
    /// </summary>
    public static void WritePacketHeader(Span<byte> dest, bool keyframe, bool discontinuity, int length, ulong ptsMicros)
    {
        dest[0] = PacketType; byte flags = 0; if (keyframe) flags |= FlagKeyframe; if (discontinuity) flags |= FlagDiscontinuity; dest[1] = flags;
        // Bytes 2-3 are written as zero.
        BinaryPrimitives.WriteUInt16LittleEndian(dest[2..], 0); BinaryPrimitives.WriteUInt32LittleEndian(dest[4..], unchecked((uint)length)); BinaryPrimitives.WriteUInt64LittleEndian(dest[8..], ptsMicros);
    }
    /// <summary>
    /// The outputs are reset first, so a false return leaves them all zero or false.
    /// </summary>
    public static bool TryReadPacketHeader(ReadOnlySpan<byte> src, out bool keyframe, out bool discontinuity, out int length, out ulong ptsMicros)
    {
        keyframe = false; discontinuity = false; length = 0; ptsMicros = 0;
        // Only the size and the type byte are checked; reserved bytes and unknown flag bits are
        // ignored.
        if (src.Length < PacketHeaderBytes || src[0] != PacketType) return false;
        // Casting the length back to int makes any value above int.MaxValue negative; for example
        // 0xFFFFFFFF reads as -1.
        keyframe = (src[1] & FlagKeyframe) != 0; discontinuity = (src[1] & FlagDiscontinuity) != 0; length = (int)BinaryPrimitives.ReadUInt32LittleEndian(src[4..]); ptsMicros = BinaryPrimitives.ReadUInt64LittleEndian(src[8..]); return true;
    }
    /// <summary>
    /// The preview header is the same 16-byte size as the packet header, but stores width and
    /// height as 16-bit values instead of flags and a timestamp.
    /// </summary>
    public static void WritePreviewHeader(Span<byte> dest, ushort width, ushort height, int length)
    {
        dest[0] = PreviewType; dest[1] = 0; BinaryPrimitives.WriteUInt16LittleEndian(dest[2..], 0); BinaryPrimitives.WriteUInt16LittleEndian(dest[4..], width); BinaryPrimitives.WriteUInt16LittleEndian(dest[6..], height); BinaryPrimitives.WriteUInt32LittleEndian(dest[8..], unchecked((uint)length)); BinaryPrimitives.WriteUInt32LittleEndian(dest[12..], 0);
    }
    public static bool TryReadPreviewHeader(ReadOnlySpan<byte> src, out ushort width, out ushort height, out int length)
    {
        width = height = 0; length = 0;
        // A buffer whose type byte is PacketType is rejected here, which keeps the two layouts
        // apart.
        if (src.Length < PacketHeaderBytes || src[0] != PreviewType) return false;
        width = BinaryPrimitives.ReadUInt16LittleEndian(src[4..]); height = BinaryPrimitives.ReadUInt16LittleEndian(src[6..]); length = (int)BinaryPrimitives.ReadUInt32LittleEndian(src[8..]); return true;
    }
    /// <summary>
    /// An ordinal, case-sensitive prefix test: "screen:" or "win:" marks a screen source, which
    /// ParseOpen uses to choose the fps cap.
    /// </summary>
    public static bool IsScreenSource(string sourceId) => sourceId.StartsWith("screen:", StringComparison.Ordinal) || sourceId.StartsWith("win:", StringComparison.Ordinal);

    private static Result<NativePublishInbound, string> ParseOpen(JsonElement root)
    {
        // Every field is required with the right JSON kind, and the version must be the integer 1.
        // Ids must be non-empty, at most 128 chars and free of control characters. Any failure
        // gives InvalidRequest.
        if (!root.TryGetProperty("v", out var v) || v.ValueKind != JsonValueKind.Number || !v.TryGetInt32(out var proto) || proto != 1
            || !TryReadId(root, "token", 128, out var token) || !TryReadId(root, "sourceId", 128, out var sourceId)
            || !TryReadInt(root, "width", out var width) || !TryReadInt(root, "height", out var height)
            || !TryReadInt(root, "fps", out var fps) || !TryReadInt(root, "bitrateBps", out var bitrate)
            || !TryReadInt(root, "keyframeIntervalMaxS", out var keyframe)
            || !root.TryGetProperty("preview", out var previewElement) || previewElement.ValueKind != JsonValueKind.String)
            return Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest);
        // An unknown preview string becomes a cast -1, which the negativity test on the next line
        // rejects.
        var preview = previewElement.GetString() switch { "decode" => NativePreviewMode.Decode, "raw" => NativePreviewMode.Raw, _ => (NativePreviewMode)(-1) };
        if ((int)preview < 0 || !TryReadCodecs(root, out var codecs)) return Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest);
        var fpsMax = IsScreenSource(sourceId) ? MaxScreenFps : MaxFps;
        ReadPublishOptions(root, out var preferredEncoder, out var videoMode, out var bitrateCeiling);
        // Any non-null resolution value, even an unrecognized one, unlocks the larger width and
        // height caps.
        var resolution = ReadResolution(root);
        var maxWidth = resolution.HasValue ? MaxWidth : LegacyMaxWidth;
        var maxHeight = resolution.HasValue ? MaxHeight : LegacyMaxHeight;
        // Out-of-range numbers are clamped, not rejected. Without a resolution field, width 1921
        // becomes 1920 and 65 becomes 64; with one, 4000 becomes 3840. Fps 0 becomes 1, a bitrate
        // of 50000 becomes 100000, and a keyframe interval of 45 becomes 30.
        return Result<NativePublishInbound, string>.AsValue(new NativePublishOpenInbound(token, sourceId, ClampEven(width, MinDimension, maxWidth), ClampEven(height, MinDimension, maxHeight), ClampInt(fps, MinFps, fpsMax), ClampInt(bitrate, MinBitrateBps, MaxBitrateBps), ClampInt(keyframe, 1, MaxKeyframeIntervalS), preview, codecs, preferredEncoder, videoMode, bitrateCeiling, resolution));
    }
    /// <summary>
    /// Only bitrateBps is required. The Has flags record whether a key was present, not whether its
    /// value was valid, so "videoMode": 5 gives HasVideoMode true with VideoMode "smooth".
    /// </summary>
    private static Result<NativePublishInbound, string> ParseReconfigure(JsonElement root)
    {
        if (!TryReadInt(root, "bitrateBps", out var bitrate)) return Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest);
        var hasPreferred = root.TryGetProperty("preferredEncoder", out _);
        var hasMode = root.TryGetProperty("videoMode", out _);
        var hasCeiling = root.TryGetProperty("bitrateCeilingBps", out _);
        ReadPublishOptions(root, out var preferred, out var mode, out var ceiling);
        var resolution = ReadResolution(root);
        return Result<NativePublishInbound, string>.AsValue(new NativePublishReconfigureInbound(
            ClampInt(bitrate, MinBitrateBps, MaxBitrateBps), hasPreferred, hasPreferred ? preferred : null,
            hasMode, hasMode ? mode : null, hasCeiling, hasCeiling ? ceiling : null, resolution.HasValue, resolution));
    }
    /// <summary>
    /// An absent or null field gives null. A non-string value or an unknown string such as "4k"
    /// falls back to P1080.
    /// </summary>
    private static NativeVideoResolution? ReadResolution(JsonElement root)
    {
        if (!root.TryGetProperty("resolution", out var element) || element.ValueKind == JsonValueKind.Null)
            return null;
        if (element.ValueKind != JsonValueKind.String)
            return NativeVideoResolution.P1080;
        return element.GetString() switch
        {
            "720p" => NativeVideoResolution.P720,
            "native" => NativeVideoResolution.Native,
            _ => NativeVideoResolution.P1080
        };
    }
    /// <summary>
    /// Options that are absent or rejected fall back to defaults: no preferred encoder, "smooth"
    /// mode and no ceiling. This lets ParseOpen and ParseReconfigure share the same reading.
    /// </summary>
    private static void ReadPublishOptions(JsonElement root, out string preferred, out string mode, out int? ceiling)
    {
        preferred = null;
        if (root.TryGetProperty("preferredEncoder", out var pe) && pe.ValueKind == JsonValueKind.String)
        {
            // The name is trimmed before checking, so " enc_1 " is kept as "enc_1". "auto" is
            // treated the same as no preference.
            var value = (pe.GetString() ?? "").Trim();
            if (value.Length > 0 && value.Length <= MaxEncoderName && !string.Equals(value, "auto", StringComparison.Ordinal) && IsEncoderName(value))
                preferred = value;
        }
        mode = "smooth";
        if (root.TryGetProperty("videoMode", out var vm) && vm.ValueKind == JsonValueKind.String)
            mode = vm.GetString() switch { "quality" => "quality", "ultrafast" => "ultrafast", _ => "smooth" };
        ceiling = null;
        // A fractional or out-of-int ceiling leaves it null; a valid one is clamped to the bitrate
        // range, so 20000000 becomes 10000000.
        if (root.TryGetProperty("bitrateCeilingBps", out var bc) && bc.ValueKind == JsonValueKind.Number && bc.TryGetInt32(out var parsedCeiling))
            ceiling = ClampInt(parsedCeiling, MinBitrateBps, MaxBitrateBps);
    }
    /// <summary>
    /// Only ASCII lowercase letters, digits and underscore are allowed, so "Enc-1" fails. An empty
    /// string passes here, but callers already require a length above zero.
    /// </summary>
    private static bool IsEncoderName(string value)
    {
        foreach (var c in value)
            if (!(c >= '0' && c <= '9') && !(c >= 'a' && c <= 'z') && c != '_')
                return false;
        return true;
    }
    /// <summary>
    /// A switch request needs only a sourceId, which must follow the same id rules as in ParseOpen.
    /// </summary>
    private static Result<NativePublishInbound, string> ParseSwitch(JsonElement root) => TryReadId(root, "sourceId", 128, out var source) ? Result<NativePublishInbound, string>.AsValue(new NativePublishSwitchInbound(source)) : Invalid<NativePublishInbound>(NativePublishDebugCodes.InvalidRequest);
    private static bool TryReadCodecs(JsonElement root, out int[] codecs)
    {
        // An absent or null allowedCodecs is valid and yields an empty array.
        codecs = Array.Empty<int>(); if (!root.TryGetProperty("allowedCodecs", out var value) || value.ValueKind == JsonValueKind.Null) return true;
        if (value.ValueKind != JsonValueKind.Array) { codecs = null!; return false; } var list = new List<int>();
        // A single bad element, whether non-integer or outside 1 to 4, rejects the whole request.
        // Duplicates are kept.
        foreach (var item in value.EnumerateArray()) { if (item.ValueKind != JsonValueKind.Number || !item.TryGetInt32(out var codec) || codec < 1 || codec > 4) { codecs = null!; return false; } list.Add(codec); }
        codecs = list.ToArray(); return true;
    }
    /// <summary>
    /// TryGetInt32 fails on values such as 1.5 or 3000000000, so those count as missing.
    /// </summary>
    private static bool TryReadInt(JsonElement root, string name, out int value) { value = 0; return root.TryGetProperty(name, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out value); }
    private static bool TryReadId(JsonElement root, string name, int maxChars, out string value)
    {
        value = null; if (!root.TryGetProperty(name, out var e) || e.ValueKind != JsonValueKind.String) return false; var text = e.GetString();
        // The length limit counts UTF-16 chars.
        if (string.IsNullOrEmpty(text) || text.Length > maxChars || HasControl(text!)) return false; value = text; return true;
    }
    private static bool HasControl(string text) { foreach (var c in text) if (char.IsControl(c)) return true; return false; }
    private static int ClampInt(int value, int min, int max) => value < min ? min : value > max ? max : value;
    /// <summary>
    /// The value is clamped first, and an odd result is rounded down; min itself is returned only
    /// if rounding drops below it. For example, 2161 becomes 2160 and 63 becomes 64.
    /// </summary>
    private static int ClampEven(int value, int min, int max) { var result = ClampInt(value, min, max); if ((result & 1) != 0) result--; return result >= min ? result : min; }
    /// <summary>
    /// maxChars counts only kept characters, so dropped control characters do not use up the limit.
    /// </summary>
    private static string ClampLabel(string value, int maxChars) { var sb = new StringBuilder(Math.Min(value.Length, maxChars)); foreach (var c in value) { if (sb.Length >= maxChars) break; if (!char.IsControl(c)) sb.Append(c); } return sb.ToString(); }
    /// <summary>
    /// Any tier not listed maps to "vp8-sw". ValidateAgreement has already rejected unknown tiers
    /// in the callers here, so this fallback is reached by Vp8Software.
    /// </summary>
    private static string ToTierWire(NativeVideoTier tier) => tier switch { NativeVideoTier.Av1Hardware => "av1-hw", NativeVideoTier.HevcHardware => "hevc-hw", NativeVideoTier.H264Hardware => "h264-hw", _ => "vp8-sw" };
    private static string ToCodecWire(NativeVideoCodec codec) => codec switch { NativeVideoCodec.Av1 => "av1", NativeVideoCodec.Hevc => "hevc", NativeVideoCodec.H264 => "h264", _ => "vp8" };
    private static string ToClassWire(NativeEncoderClass encoderClass) => encoderClass == NativeEncoderClass.Software ? "software" : "hardware";
    /// <summary>
    /// All parse failures share the message "invalid request" and differ only by debug code.
    /// </summary>
    private static Result<T, string> Invalid<T>(int debugCode) => Result<T, string>.AsError("invalid request", debugCode);
}
