/*
 * Wraps one live encoder session and keeps a single Encode call working across session failures.
 * Encode passes each frame to the inner session; a success clears the failure count, a
 * buffer-short code goes back to the caller untouched, and other failures are counted until Drop
 * takes over. Drop first tries re-opening the same candidate with tuning disabled, and otherwise
 * marks the candidate failed and asks EncoderLadder for another. Either way, the frame that failed
 * is encoded again on the new session. The first good frame after any swap is flagged as a
 * discontinuity by Stamp. Once the ladder is exhausted, the stored error is returned from then on.
 */
using System;
using System.Collections.Generic;
using PelvaVo.Extensions;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Session encoder that owns the producer-side tier fallback: a runtime failure counts; a device loss
/// or the third consecutive failure first drops the encoder's tuning and re-opens it, otherwise
/// ladders down; an exhausted ladder surfaces the error, and every ladder swap raises
/// <see cref="TierChanged"/>.
/// </summary>
internal sealed class TierFallbackVideoEncoder : IDesktopVideoEncoder
{
    /// <summary>
    /// Inner-encoder debug codes this wrapper branches on; every other failure code counts toward
    /// the consecutive-error limit.
    /// </summary>
    private const int BufferShortCode = 16217;
    private const int DeviceLostCode = 16218;

    private readonly VideoEncoderOpenRequest _request;
    private readonly IEncoderProbe _probe;
    private readonly string _runtimeIdentifier;
    private readonly IReadOnlyCollection<int> _allowedCodecs;
    private readonly Func<IReadOnlySet<string>> _runtimeFailed;
    private readonly ICtLogger _logger;
    private readonly Action<string> _markFailed;
    private readonly Action<EncoderCandidate> _noteOpened;
    /// <summary>
    /// On a ladder swap, _candidate and _inner are replaced together; a bare re-open of a tuned
    /// candidate replaces only _inner.
    /// </summary>
    private EncoderCandidate _candidate;
    private IDesktopVideoEncoder _inner;
    /// <summary>
    /// Runtime failures in a row on the current session. Any success and every session swap reset
    /// it, and a device loss never adds to it.
    /// </summary>
    private int _consecutiveErrors;
    /// <summary>
    /// Set on every session swap and cleared by Stamp once the first successful frame from the new
    /// session has been marked.
    /// </summary>
    private bool _discontinuity;
    /// <summary>
    /// Non-null once the ladder is exhausted; Encode then returns this stored error, and Dispose
    /// skips the inner encoder, which Drop already disposed.
    /// </summary>
    private Result<EncodedVideoFrame, string>? _exhausted;

    public TierFallbackVideoEncoder(
        EncoderCandidate candidate,
        VideoEncoderOpenRequest request,
        IDesktopVideoEncoder inner,
        IEncoderProbe probe,
        string runtimeIdentifier,
        IReadOnlyCollection<int> allowedCodecs,
        Func<IReadOnlySet<string>> runtimeFailed,
        ICtLogger logger,
        Action<string> markFailed,
        Action<EncoderCandidate> noteOpened)
    {
        _candidate = candidate;
        _request = request;
        _inner = inner;
        _probe = probe;
        _runtimeIdentifier = runtimeIdentifier;
        _allowedCodecs = allowedCodecs;
        _runtimeFailed = runtimeFailed;
        _logger = logger;
        _markFailed = markFailed;
        _noteOpened = noteOpened;
    }

    /// <summary>
    /// These identity properties read _candidate, so they report the replacement encoder as soon as
    /// a fallback has happened.
    /// </summary>
    public VideoEncoderClass EncoderClass => _candidate.EncoderClass;

    public string EncoderName => _candidate.Name;

    public EncoderTier Tier => EncoderTierMap.TierOf(_candidate);

    public event EventHandler<EncoderTierChange>? TierChanged;

    /// <summary>
    /// Indicator and Stats follow whichever inner session is current, not the session the wrapper
    /// was built with.
    /// </summary>
    public string Indicator => _inner.Indicator;

    public VideoEncoderStats Stats => _inner.Stats;

    public void RequestKeyframe()
    {
        _inner.RequestKeyframe();
    }

    public Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame)
    {
        if (_exhausted is not null)
        {
            return _exhausted;
        }
        var encoded = _inner.Encode(frame);
        if (encoded.IsSuccess)
        {
            _consecutiveErrors = 0;
            return Stamp(encoded);
        }
        // Returned untouched, so it neither resets nor advances the count: for example, fail,
        // buffer-short, fail leaves the count at 2.
        if (encoded.DebugCode == BufferShortCode)
        {
            return encoded; // transient
        }
        // Device loss drops at once but is not counted, and is logged as attempt 1. Otherwise
        // failures 1 and 2 return the error while the frame is skipped, and failure 3 goes to
        // Drop.
        var deviceLost = encoded.DebugCode == DeviceLostCode;
        if (!deviceLost)
        {
            _consecutiveErrors++;
        }
        var attempt = deviceLost ? 1 : _consecutiveErrors;
        var dropping = deviceLost || attempt >= 3;
        LogRuntime(encoded, attempt, deviceLost, dropping);
        if (!dropping)
        {
            return encoded; // transient: stay on tier, drop this frame
        }
        // Drop re-encodes this same frame on the replacement session, so the caller gets that
        // frame's new result instead of the failure.
        return Drop(frame);
    }

    public void Dispose()
    {
        if (_exhausted is null)
        {
            _inner.Dispose();
        }
    }

    /// <summary>
    /// Either re-opens the failed candidate without tuning or walks the ladder to a new candidate.
    /// It then encodes the given frame on the new session and returns that result through Stamp.
    /// </summary>
    private Result<EncodedVideoFrame, string> Drop(VideoFrameBuffer frame)
    {
        var failed = _candidate;
        // Taken only while tuning is still on. Because tuning is disabled before the re-open, a
        // later drop on the same candidate skips this branch and goes to the ladder.
        if (_probe.TuningEnabled(failed.Key))
        {
            var keys = _probe.AppliedTuningKeys(failed.Key);
            _probe.DisableTuning(failed.Key);
            _logger.LogInfo("Dropped encoder tuning for {0}", new object[] { failed.Name }, new Dictionary<string, object>
            {
                ["encoder"] = failed.Name,
                ["keys"] = keys,
                ["stage"] = "runtime",
                ["code"] = 0,
                ["attempt"] = 1,
                ["trigger"] = "runtime",
            }, "media.ffmpeg.encoder.tuning_dropped");
            // If this bare open fails, control falls through to the ladder step with tuning
            // already disabled and the old session still in _inner.
            var bare = _probe.OpenSession(failed, _request);
            if (bare.IsSuccess)
            {
                // The old session is disposed only after the bare one has opened, so a failed
                // re-open leaves the ladder step to dispose it.
                _inner.Dispose();
                _inner = DesktopMediaEncoderFactory.CreateInner(failed, _request, bare.Value, _probe);
                _consecutiveErrors = 0;
                _discontinuity = true;
                _inner.RequestKeyframe();
                var retried = _inner.Encode(frame);
                if (retried.IsSuccess)
                {
                    _consecutiveErrors = 0;
                }
                // No TierChanged event and no _noteOpened call on this path, since the candidate
                // itself is unchanged.
                return Stamp(retried);
            }
        }
        // The failure is recorded before the ladder is consulted. The failed candidate is also
        // passed to SelectLogged, and the runtime-failed set is read after the marking.
        _markFailed(failed.Key);
        _inner.Dispose();
        var runtimeFailed = _runtimeFailed();
        var selected = EncoderLadder.SelectLogged(_runtimeIdentifier, _request, _probe, _allowedCodecs, runtimeFailed, failed, _logger, "runtime", out var attempts);
        if (selected.IsError)
        {
            _logger.LogError(null, selected.Error, new Dictionary<string, object>
            {
                ["encoder"] = failed.Name,
                ["rid"] = _runtimeIdentifier,
                ["attempts"] = attempts.Text,
                ["runtimeFailed"] = string.Join(",", runtimeFailed),
                ["trigger"] = "runtime",
            }, "media.ffmpeg.encoder.fallback_exhausted", selected.DebugCode);
            // Ladder exhausted: the error is surfaced and kept, so later Encode calls return it and
            // neither they nor Dispose reach the already disposed _inner.
            return _exhausted = new Result<EncodedVideoFrame, string>(selected.Error, selected.DebugCode);
        }
        // On success the new candidate and session replace the old pair and the count resets.
        // Observers are told through _noteOpened, the log and TierChanged before the frame is
        // re-encoded.
        _candidate = selected.Value.Candidate;
        _inner = DesktopMediaEncoderFactory.CreateInner(_candidate, _request, selected.Value.Session, _probe);
        _consecutiveErrors = 0;
        _discontinuity = true;
        _noteOpened(_candidate);
        _logger.LogInfo("Video encoder fell back to {0}", new object[] { _candidate.Name }, new Dictionary<string, object>
        {
            ["encoder"] = _candidate.Name,
            ["tier"] = Tier.ToString(),
            ["failed"] = failed.Name,
        }, "media.ffmpeg.encoder.fallback");
        TierChanged?.Invoke(this, new EncoderTierChange(Tier, EncoderName, EncoderClass, "fallback"));
        // A keyframe is requested on the new session before the failed frame is encoded again, as
        // on the bare re-open path.
        _inner.RequestKeyframe();
        var routed = _inner.Encode(frame);
        if (routed.IsSuccess)
        {
            _consecutiveErrors = 0;
        }
        return Stamp(routed);
    }

    /// <summary>
    /// Uses the call name and native code that EncoderOpenFailure.TryParse finds in the error text,
    /// falling back to "encode" and the result's DebugCode. A dropping failure is logged as an
    /// error. A tolerated one goes to a lazy debug entry whose text and data are built only if that
    /// level is wanted.
    /// </summary>
    private void LogRuntime(Result<EncodedVideoFrame, string> encoded, int consecutive, bool deviceLost, bool dropping)
    {
        var call = "encode";
        var native = encoded.DebugCode;
        if (EncoderOpenFailure.TryParse(encoded.Error, out var failure))
        {
            call = failure.Call;
            native = failure.NativeCode;
        }
        var data = new Dictionary<string, object>
        {
            ["encoder"] = _candidate.Name,
            ["tier"] = Tier.ToString(),
            ["consecutive"] = consecutive,
            ["deviceLost"] = deviceLost,
            ["call"] = call,
            ["code"] = native,
            ["error"] = encoded.Error,
            ["framesEncoded"] = _inner.Stats.FramesEncoded,
        };
        if (dropping)
        {
            _logger.LogError(null, encoded.Error, data, "media.ffmpeg.encoder.runtime_error");
            return;
        }
        _logger.LogDebugLazy(() => $"Video encoder runtime error {_candidate.Name}", null, () => data,
            "media.ffmpeg.encoder.runtime_error", 0);
    }

    /// <summary>
    /// Only the first successful frame after a swap gets the flag. If the retried encode failed,
    /// _discontinuity stays set and the next success carries it. The frame is copied through a
    /// with-expression and wrapped in a new result.
    /// </summary>
    private Result<EncodedVideoFrame, string> Stamp(Result<EncodedVideoFrame, string> encoded)
    {
        if (!_discontinuity || encoded.IsError)
        {
            return encoded;
        }
        _discontinuity = false;
        var frame = encoded.Value;
        frame = frame with { Discontinuity = true };
        return new Result<EncodedVideoFrame, string>(frame);
    }
}
