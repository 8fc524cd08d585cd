/*
 * Declares the shared capture contracts. A public source exposes metadata, a channel of rented
 * frames and an optional stop reason. Internal interfaces cover screen-permission checks and a
 * direct try-read/wait path for frames alongside that channel.
 */
using System;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

public enum ScreenCaptureResolutionMode
{
    Native,
    Capped,
}

public enum CaptureFormatKind
{
    Camera,
    Screen,
    Window,
}

internal interface ICapturePermissionNative
{
    bool ScreenPreflight();

    bool RequestScreenAccess();
}

internal interface ICaptureFrameShare
{
    bool TryReadDirect(out RentedCaptureFrame? item);

    ValueTask<bool> WaitDirectAsync(CancellationToken cancellationToken);

    Task DirectCompletion { get; }
}

public interface ICaptureSource : IDisposable
{
    CaptureSourceInfo Info { get; }

    ChannelReader<RentedCaptureFrame> Frames { get; }

    string? StopReason { get; }
}
