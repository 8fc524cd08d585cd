using System.Runtime.InteropServices;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>One encoder option passed when the encoder is opened.</summary>
internal sealed record EncoderOption(string Name, string Value);

/// <summary>One ffmpeg encoder candidate.</summary>
/// <param name="Name">ffmpeg encoder name (e.g. "libvpx_vp8" or "av1_nvenc").</param>
/// <param name="Pass">Which open pass this candidate belongs to.</param>
/// <param name="EncoderClass">Reported as <see cref="VideoEncoderClass"/>.</param>
/// <param name="HwDevice">Hardware device to open for this candidate, when any.</param>
/// <param name="HwPixelFormat">Hardware pixel format for this candidate, when any.</param>
/// <param name="SoftwarePixelFormat">Pixel format the encoder consumes.</param>
/// <param name="Options">Extra encoder options, e.g. NVENC rc=cbr.</param>
internal sealed record EncoderCandidate(
    string Name,
    EncoderPass Pass,
    VideoEncoderClass EncoderClass,
    string? HwDevice,
    string? HwPixelFormat,
    NativePixelFormat SoftwarePixelFormat,
    IReadOnlyList<EncoderOption> Options)
{
    /// <summary>Stable key for per-candidate tuning state and attempt logs: encoder name plus pass.</summary>
    public string Key => Name + ":" + Pass.ToString();
}

/// <summary>
/// The ffmpeg encoder allowlist per platform and the priority order of the candidates.
/// </summary>
internal static class EncoderCatalog
{
    public const string Vp8EncoderName = "libvpx_vp8";

    /// <summary>Option value that stands for the requested bitrate.</summary>
    internal const string BitratePlaceholder = "=bitrate";

    /// <summary>
    /// The encoder name handed to the codec lookup: the VP8 pass looks up "libvpx", every other
    /// candidate its own name.
    /// </summary>
    internal static string LookupName(EncoderCandidate candidate)
    {
        // The VP8 candidate's name "libvpx_vp8" differs from the codec name looked up; a rename
        // here must match LookupName.
        return candidate.Pass == EncoderPass.Vp8 ? "libvpx" : candidate.Name;
    }

    /// <summary>
    /// Encoders permitted per platform, keyed by runtime identifier: AV1 first, then HEVC, then H.264,
    /// hardware before software.
    /// </summary>
    public static IReadOnlyList<string> Allowlist(string runtimeIdentifier) => runtimeIdentifier switch
    {
        "win-x64" => new[] { "av1_nvenc", "hevc_nvenc", "h264_nvenc", "av1_qsv", "hevc_qsv", "h264_qsv", "av1_amf", "hevc_amf", "h264_amf", "av1_mf", "hevc_mf", "h264_mf", Vp8EncoderName },
        "win-arm64" => new[] { "av1_mf", "hevc_mf", "h264_mf", Vp8EncoderName },
        "osx-arm64" or "osx-x64" => new[] { "hevc_videotoolbox", "h264_videotoolbox", Vp8EncoderName },
        "linux-x64" => new[] { "av1_nvenc", "hevc_nvenc", "h264_nvenc", "av1_qsv", "hevc_qsv", "h264_qsv", "av1_vaapi", "hevc_vaapi", "h264_vaapi", Vp8EncoderName },
        _ => Array.Empty<string>(),
    };

    public static bool IsAllowlisted(string runtimeIdentifier, string encoderName)
    {
        // Comparison is ordinal and case-sensitive, matching the HashSet in OrderFor.
        foreach (var name in Allowlist(runtimeIdentifier))
        {
            if (name == encoderName)
                return true;
        }

        return false;
    }

    /// <summary>Allowlisted candidates, in the priority order declared for this platform. The ladder walks this order first-open-wins.</summary>
    public static IReadOnlyList<EncoderCandidate> OrderFor(string runtimeIdentifier)
    {
        // Priority comes from the order in All and Hardware, not from the allowlist; the allowlist
        // only filters.
        var allow = new HashSet<string>(Allowlist(runtimeIdentifier), StringComparer.Ordinal);
        var result = new List<EncoderCandidate>();
        // VP8 is yielded last in All, so on every listed platform it is tried only after all
        // hardware candidates.
        foreach (var candidate in All())
        {
            if (allow.Contains(candidate.Name))
                result.Add(candidate);
        }

        return result;
    }

    public static string CurrentRuntimeIdentifier()
    {
        // Any Windows architecture other than Arm64 is treated as x64.
        if (OperatingSystem.IsWindows())
            return RuntimeInformation.OSArchitecture == Architecture.Arm64 ? "win-arm64" : "win-x64";

        // Any macOS architecture other than X64 is treated as arm64.
        if (OperatingSystem.IsMacOS())
            return RuntimeInformation.OSArchitecture == Architecture.X64 ? "osx-x64" : "osx-arm64";

        // Linux always maps to linux-x64 whatever its architecture.
        if (OperatingSystem.IsLinux())
            return "linux-x64";

        return "unknown";
    }

    private static IEnumerable<EncoderCandidate> All()
    {
        foreach (var hw in Hardware())
        {
            yield return hw;
        }

        yield return Vp8();
    }

    /// <summary>
    /// Hardware candidates in priority order: AV1 first, then HEVC, then H.264.
    /// </summary>
    private static IEnumerable<EncoderCandidate> Hardware()
    {
        yield return Hw("av1_nvenc", null, null, NvencCbr());
        yield return Hw("av1_qsv", null, null, QsvCbr());
        yield return Hw("av1_amf", null, null, Av1AmfCbr());
        // VAAPI candidates alone name a hardware device and hardware pixel format; the rest open
        // without a device.
        yield return Hw("av1_vaapi", "vaapi", "vaapi", VaapiCbr());
        yield return Hw("av1_mf", null, null, Mf());

        yield return Hw("hevc_nvenc", null, null, NvencCbr());
        yield return Hw("hevc_qsv", null, null, QsvCbr());
        yield return Hw("hevc_amf", null, null, AmfCbr());
        yield return Hw("hevc_vaapi", "vaapi", "vaapi", VaapiCbr());
        yield return Hw("hevc_videotoolbox", null, null, Vt());
        yield return Hw("hevc_mf", null, null, Mf());

        yield return Hw("h264_nvenc", null, null, NvencCbr());
        yield return Hw("h264_qsv", null, null, QsvCbr());
        yield return Hw("h264_amf", null, null, AmfCbr());
        yield return Hw("h264_vaapi", "vaapi", "vaapi", VaapiCbr());
        yield return Hw("h264_videotoolbox", null, null, Vt());
        yield return Hw("h264_mf", null, null, Mf());
    }

    private static EncoderCandidate Vp8()
    {
        // VP8 takes I420 input, while every hardware candidate takes NV12.
        return new EncoderCandidate(
            Vp8EncoderName,
            EncoderPass.Vp8,
            VideoEncoderClass.Software,
            null,
            null,
            NativePixelFormat.I420,
            Array.Empty<EncoderOption>());
    }

    private static EncoderCandidate Hw(
        string name,
        string? device,
        string? hwPix,
        IReadOnlyList<EncoderOption> options)
    {
        return new EncoderCandidate(
            name,
            EncoderPass.Hardware,
            VideoEncoderClass.Hardware,
            device,
            hwPix,
            NativePixelFormat.Nv12,
            options);
    }

    /// <summary>NVENC: constant bitrate with forced IDR frames.</summary>
    private static EncoderOption[] NvencCbr() => [new("rc", "cbr"), new("forced-idr", "1")];

    /// <summary>QSV: maxrate set to the requested bitrate, with forced IDR frames.</summary>
    private static EncoderOption[] QsvCbr() => [new("maxrate", BitratePlaceholder), new("forced_idr", "1")];

    /// <summary>AMF: constant bitrate with forced IDR frames.</summary>
    private static EncoderOption[] AmfCbr() => [new("rc", "cbr"), new("forced_idr", "1")];

    /// <summary>AV1 on AMF: constant bitrate with forced IDR frames and a minimum I-frame QP.</summary>
    private static EncoderOption[] Av1AmfCbr() => [new("rc", "cbr"), new("forced_idr", "1"), new("min_qp_i", "240")];

    /// <summary>VAAPI: constant bitrate.</summary>
    private static EncoderOption[] VaapiCbr() => [new("rc_mode", "CBR")];

    /// <summary>VideoToolbox: hardware only, constant bitrate.</summary>
    private static EncoderOption[] Vt() => [new("allow_sw", "0"), new("require_sw", "0"), new("constant_bit_rate", "1")];

    /// <summary>MediaFoundation: hardware encoding, constant bitrate.</summary>
    private static EncoderOption[] Mf() => [new("hw_encoding", "1"), new("rate_control", "cbr")];
}

/// <summary>
/// The candidate the ladder settled on, with its open session.
/// </summary>
internal sealed record LadderSelection(EncoderCandidate Candidate, IEncoderSession Session);
