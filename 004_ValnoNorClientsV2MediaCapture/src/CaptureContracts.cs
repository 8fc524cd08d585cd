using PelvaVo.Types;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// The capture surface the media bridge drives: group availability, enumerated sources, previews and the
/// microphone probe.
/// </summary>
public interface IMediaCaptureCatalog
{
    IReadOnlyList<CaptureGroupState> GetCapabilities();

    Result<IReadOnlyList<CaptureSourceDescriptor>, string> List(string group);

    Result<ICapturePreview, string> OpenPreview(string id, int width, int height, int framesPerSecond);

    Result<CaptureAudioBuffer, string> ProbeMicrophone();

    /// <summary>Starts the encoder probe early; a no-op until the host binds a warm-up.</summary>
    void WarmEncoder();
}

/// <summary>An open preview; TryRead returns null while no new frame is queued.</summary>
public interface ICapturePreview : IDisposable
{
    CaptureFrame? TryRead();
}

public enum CapturePixelFormat
{
    Bgra32,
}

/// <summary>One preview frame, owned by the caller.</summary>
public sealed class CaptureFrame
{
    public CapturePixelFormat Format { get; init; }
    public int Width { get; init; }
    public int Height { get; init; }
    public int Stride { get; init; }
    public long TimestampQpc { get; init; }
    public byte[] Data { get; init; } = [];
}

/// <summary>One enumerated source: an id of the form {prefix}:{index}, its kind and a display label.</summary>
public sealed class CaptureSourceDescriptor
{
    public required string Id { get; init; }
    public required string Kind { get; init; }
    public required string Label { get; init; }
}

/// <summary>A short microphone sample.</summary>
public sealed class CaptureAudioBuffer
{
    public int SampleRate { get; init; }
    public int Channels { get; init; }
    public float[] Samples { get; init; } = [];
}

/// <summary>A source id resolved against the current enumeration, ready to open.</summary>
internal sealed class FfmpegPreparedCapture
{
    public required CaptureFormatKind Kind { get; init; }
    public CaptureDeviceEntry? Device { get; init; }
    public IReadOnlyCollection<CaptureDeviceEntry> Snapshot { get; init; } = [];
    public CaptureGeometry Geometry { get; init; }
    public string? Display { get; init; }
    public bool TitleStillMatches { get; init; } = true;
}
