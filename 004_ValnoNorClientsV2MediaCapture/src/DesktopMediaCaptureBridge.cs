/*
 * Routes media.capture.* bridge commands to a capture catalog and wraps each outcome in a
 * BridgeInvokeResponse, with success payloads serialized to JSON by the shared options. Open
 * checks the requested id against a fresh listing from the catalog, opens a preview and keeps one
 * OpenSession per id in a lock-guarded dictionary. Read pulls the next frame from that session,
 * encodes it as a BMP, puts it in the artifact store and returns the artifact id. Close disposes
 * sessions and releases their stored artifacts. A given id must be opened before it can be read.
 * The encoders command waits on an optional probe and otherwise answers with a single VP8 entry.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// The media-capture bridge command surface, owned by Media. It implements
/// <see cref="ValnoNor.ClientsV2.ClientLib.Media.IDesktopMediaCapture"/> and routes the
/// <c>media.capture.*</c> command names. Physical source enumeration and preview are
/// <c>media.capture.list</c> / <c>media.capture.openPreview</c> here.
/// </summary>
public sealed class DesktopMediaCaptureBridge : IDesktopMediaCapture
{
    public const string Capabilities  = "media.capture.capabilities";
    public const string ListSources   = "media.capture.list";
    public const string OpenPreview   = "media.capture.openPreview";
    public const string ReadPreview   = "media.capture.readPreview";
    public const string ClosePreview  = "media.capture.close";
    public const string ProbeMic      = "media.capture.probeMic";
    public const string Encoders      = "media.capture.encoders";

    /// <summary>
    /// Camel-case naming applies to every object serialized by Ok, including the catalog's source
    /// and capability objects, so their property names reach the UI in camelCase.
    /// </summary>
    private static readonly JsonSerializerOptions Json = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
    };

    private readonly IMediaCaptureCatalog _catalog;
    private readonly BridgeBinaryArtifactStore _store;
    private readonly ICtLogger _logger;
    private readonly IVideoEncoderAvailability? _encoders;
    /// <summary>
    /// Guards _sessions and the OpenSession state changed by Remember and Dispose; catalog calls,
    /// frame reads and BMP encoding run outside the lock.
    /// </summary>
    private readonly object _gate = new();

    /// <summary>
    /// Keyed by source id with ordinal comparison, so each id has at most one open preview.
    /// </summary>
    private readonly Dictionary<string, OpenSession> _sessions =
        new(StringComparer.Ordinal);

    public DesktopMediaCaptureBridge(IMediaCaptureCatalog catalog, BridgeBinaryArtifactStore store, ICtLogger logger,
        IVideoEncoderAvailability? encoders = null)
    {
        _catalog = catalog;
        _store = store;
        _logger = logger;
        _encoders = encoders;
    }

    public async Task<BridgeInvokeResponse> InvokeAsync(
        string command,
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The token is checked once on entry; apart from the encoder wait, the handlers below
        // never look at it again.
        cancellationToken.ThrowIfCancellationRequested();
        // Encoders is the only awaited handler, so it is dispatched before the switch, whose arms
        // all return synchronously.
        if (command == Encoders)
        {
            return await EncodersOf(correlationId, cancellationToken).ConfigureAwait(false);
        }
        return command switch
        {
            Capabilities => CapabilitiesOf(correlationId),
            ListSources => List(correlationId, payload),
            OpenPreview => Open(correlationId, payload),
            ReadPreview => Read(correlationId, payload),
            ClosePreview => Close(correlationId, payload),
            ProbeMic => Probe(correlationId),
            _ => Fail(correlationId, "Unknown capture command.")
        };
    }

    private async Task<BridgeInvokeResponse> EncodersOf(string correlationId, CancellationToken cancellationToken)
    {
        // Absent the probe, keep the Media UI constructible with a VP8 fallback entry.
        if (_encoders is null)
        {
            return Ok(correlationId, Vp8Fallback());
        }
        // If cancellation fires during this wait, the exception leaves InvokeAsync instead of
        // turning into a Fail response.
        var ready = await _encoders.WhenReady.WaitAsync(cancellationToken).ConfigureAwait(false);
        // A failed probe gets the same fallback answer as having no probe at all.
        if (ready.IsError)
        {
            return Ok(correlationId, Vp8Fallback());
        }
        var entries = new List<object>(ready.Value.Entries.Count);
        foreach (var entry in ready.Value.Entries)
        {
            entries.Add(new
            {
                name = entry.Name,
                codec = VideoEncoderLabels.CodecName(entry.Codec),
                wireCodec = entry.WireCodec,
                family = VideoEncoderLabels.FamilyName(entry.Family),
                available = entry.Available,
                status = VideoEncoderLabels.StatusName(entry.Status),
                label = VideoEncoderLabels.Label(entry.Family, entry.Codec)
            });
        }
        return Ok(correlationId, new { entries, probed = true });
    }

    private static object Vp8Fallback()
    {
        return new
        {
            entries = new[]
            {
                new
                {
                    name = "libvpx_vp8",
                    codec = "vp8",
                    wireCodec = 4,
                    family = "Libvpx",
                    available = false,
                    status = "NotProbed",
                    label = "VP8 (software)"
                }
            },
            probed = true
        };
    }

    private BridgeInvokeResponse CapabilitiesOf(string correlationId)
    {
        // Called on every capabilities request, before the groups are read.
        _catalog.WarmEncoder(); // start the encoder probe while the UI binds
        return Ok(correlationId, new { groups = _catalog.GetCapabilities() });
    }

    private BridgeInvokeResponse List(string correlationId, JsonElement? payload)
    {
        // A missing or non-string group becomes an empty string, and the catalog decides what that
        // yields.
        var group = ReadString(payload, "group") ?? "";
        var result = _catalog.List(group);
        return result.IsError ? Fail(correlationId, result.Error!) : Ok(correlationId, new { sources = result.Value });
    }

    private BridgeInvokeResponse Open(string correlationId, JsonElement? payload)
    {
        var id = ReadString(payload, "id");
        // The id is rejected if it is null or empty, longer than 256 characters, or absent from a
        // fresh listing of its group; IsEnumerated runs a new List call on each open.
        if (string.IsNullOrEmpty(id) || id!.Length > 256 || !IsEnumerated(id))
        {
            // Only a source the shell itself enumerated ({group}:{index}) may be opened, never a
            // Webview-supplied device id, URL, or path.
            return Fail(correlationId, "Capture source was not found.");
        }

        // Missing values take these defaults, so a payload of just an id opens at 640x360 and 10
        // fps; the values are not range-checked here and go straight to the catalog.
        var w = ReadInt(payload, "w", 640);
        var h = ReadInt(payload, "h", 360);
        var fps = ReadInt(payload, "fps", 10);

        // Runs outside the lock, so a failed open leaves any existing session for this id
        // untouched.
        var opened = _catalog.OpenPreview(id, w, h, fps);
        if (opened.IsError)
        {
            return Fail(correlationId, opened.Error!);
        }

        lock (_gate)
        {
            // Reopening an id disposes the old preview and releases its artifacts before the new
            // session takes its place.
            if (_sessions.Remove(id, out var previous))
            {
                previous.Dispose(_store);
            }

            // The requested size is stored only as a placeholder; Remember replaces it with the
            // real frame size on the first stored frame.
            _sessions[id] = new OpenSession(opened.Value!, w, h);
        }

        return Ok(correlationId, new { opened = true, id, w, h, fps });
    }

    private BridgeInvokeResponse Read(string correlationId, JsonElement? payload)
    {
        var id = ReadString(payload, "id");

        OpenSession session;
        lock (_gate)
        {
            if (id is null || !_sessions.TryGetValue(id, out var found))
            {
                return Fail(correlationId, "Preview is not open.");
            }
            session = found;
        }

        CaptureFrame? frame;
        try
        {
            // A null result means no new frame is available yet.
            frame = session.Preview.TryRead();
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "capture preview read failed", null, "clientsv2.capture.preview.fail");
            return Fail(correlationId, "Preview read failed.");
        }

        // No new frame yet: hand back the held artifact.
        if (frame is not null)
        {
            // Only BGRA32 frames are accepted; any other format fails this read but keeps the
            // session open.
            if (frame.Format != CapturePixelFormat.Bgra32)
            {
                return Fail(correlationId, "Preview frame was not BGRA.");
            }

            var bmp = BmpPreviewEncoder.EncodeBgra(frame.Data, frame.Width, frame.Height, frame.Stride);
            // The returned id is what the UI later uses to fetch the BMP bytes.
            var artifactId = _store.Store(bmp, "image/bmp");
            lock (_gate)
            {
                session.Remember(artifactId, bmp.Length, frame.Width, frame.Height, _store);
            }
        }

        // ArtifactId stays null until a first frame has been stored, so only reads before that
        // report noFrame; after that, a read with no new frame returns the last artifact again
        // with noFrame false.
        if (session.ArtifactId is null)
        {
            return Ok(correlationId, new { noFrame = true, id });
        }

        return Ok(correlationId, new
        {
            noFrame = false,
            id,
            artifactId = session.ArtifactId,
            contentType = "image/bmp",
            byteLength = session.ByteLength,
            w = session.FrameWidth,
            h = session.FrameHeight
        });
    }

    private BridgeInvokeResponse Close(string correlationId, JsonElement? payload)
    {
        var id = ReadString(payload, "id");
        lock (_gate)
        {
            // A missing or empty id closes every session. An unknown id changes nothing, yet the
            // reply still says closed.
            if (string.IsNullOrEmpty(id))
            {
                foreach (var session in _sessions.Values)
                {
                    session.Dispose(_store);
                }
                _sessions.Clear();
            }
            else if (_sessions.Remove(id, out var session))
            {
                session.Dispose(_store);
            }
        }

        return Ok(correlationId, new { closed = true });
    }

    private BridgeInvokeResponse Probe(string correlationId)
    {
        var result = _catalog.ProbeMicrophone();
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        // Peak is the largest absolute sample, e.g. samples 0.2, -0.7, 0.5 give 0.7; with no
        // samples it stays 0.
        var peak = 0f;
        foreach (var sample in result.Value!.Samples)
        {
            var abs = Math.Abs(sample);
            if (abs > peak)
            {
                peak = abs;
            }
        }

        return Ok(correlationId, new
        {
            sampleRate = result.Value.SampleRate,
            channels = result.Value.Channels,
            samples = result.Value.Samples.Length,
            peak
        });
    }

    /// <summary>True when a supplied capture id matches one the shell enumerated:
    /// {group}:{index} where {index} is within the returned list.</summary>
    private bool IsEnumerated(string id)
    {
        // The prefix selects the group to list, e.g. "cam:1" looks in cameras; the whole id must
        // then equal a listed Id exactly, so "cam:01" fails unless the catalog lists that exact
        // string.
        var group = id.StartsWith("screen:", StringComparison.Ordinal) ? "screens"
            : id.StartsWith("win:", StringComparison.Ordinal) ? "windows"
            : id.StartsWith("cam:", StringComparison.Ordinal) ? "cameras"
            : null;
        if (group is null)
        {
            return false;
        }

        var listed = _catalog.List(group);
        if (listed.IsError)
        {
            return false;
        }
        foreach (var source in listed.Value!)
        {
            if (string.Equals(source.Id, id, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }

    private static BridgeInvokeResponse Ok(string correlationId, object payload)
    {
        return new BridgeInvokeResponse(
            correlationId,
            true,
            JsonSerializer.SerializeToElement(payload, Json),
            null,
            null);
    }

    private static BridgeInvokeResponse Fail(string correlationId, string error)
    {
        return new BridgeInvokeResponse(correlationId, false, null, error, null);
    }

    private static string? ReadString(JsonElement? payload, string name)
    {
        // Returns null when the payload is absent, is not a JSON object, or lacks the property.
        if (payload is not { ValueKind: JsonValueKind.Object } element ||
            !element.TryGetProperty(name, out var property))
        {
            return null;
        }
        // A present property that is not a JSON string also yields null.
        return property.ValueKind == JsonValueKind.String ? property.GetString() : null;
    }

    private static int ReadInt(JsonElement? payload, string name, int fallback)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } element ||
            !element.TryGetProperty(name, out var property))
        {
            return fallback;
        }
        // A number that has a fraction or lies outside the Int32 range yields the fallback, e.g.
        // 640.5 gives the default.
        return property.TryGetInt32(out var value) ? value : fallback;
    }

    /// <summary>One open preview plus the artifact id currently holding its last stored frame.</summary>
    private sealed class OpenSession
    {
        public OpenSession(ICapturePreview preview, int width, int height)
        {
            Preview = preview;
            FrameWidth = width;
            FrameHeight = height;
        }

        public ICapturePreview Preview { get; }
        public string? ArtifactId { get; private set; }
        public string? PreviousArtifactId { get; private set; }
        public int ByteLength { get; private set; }
        public int FrameWidth { get; private set; }
        public int FrameHeight { get; private set; }

        /// <summary>
        /// Keeps at most two artifacts per session. For frames A1, A2, A3: after A1 the current is
        /// A1; after A2 the previous is A1 and the current A2; on A3, A1 is released, the previous
        /// becomes A2 and the current A3.
        /// </summary>
        public void Remember(string artifactId, int byteLength, int width, int height,
            BridgeBinaryArtifactStore store)
        {
            // Hold one frame back in the store so a repeated read of it stays addressable. The
            // frame before that can now be released.
            if (PreviousArtifactId is not null)
            {
                store.Release(PreviousArtifactId);
            }
            PreviousArtifactId = ArtifactId;
            ArtifactId = artifactId;
            ByteLength = byteLength;
            FrameWidth = width;
            FrameHeight = height;
        }

        /// <summary>
        /// Disposes the preview, then releases both held artifacts; the session is not meant to be
        /// used afterwards.
        /// </summary>
        public void Dispose(BridgeBinaryArtifactStore store)
        {
            Preview.Dispose();
            if (ArtifactId is not null)
            {
                store.Release(ArtifactId);
            }
            if (PreviousArtifactId is not null)
            {
                store.Release(PreviousArtifactId);
            }
        }
    }
}
