using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Caps software VP8 requests before they reach the inner probe, so every open of a VP8
/// candidate uses the capped picture, frame rate and bitrate. Other candidates pass through unchanged.
/// </summary>
internal sealed class Vp8CappingProbe : IEncoderProbe
{
    private readonly IEncoderProbe _inner;

    public Vp8CappingProbe(IEncoderProbe inner) => _inner = inner;

    /// <summary>
    /// Both open paths cap the request, so no open of a VP8 candidate can skip the cap.
    /// </summary>
    public Result<IEncoderSession, string> TryOpen(EncoderCandidate candidate, VideoEncoderOpenRequest request) =>
        _inner.TryOpen(candidate, Capped(candidate, request));

    public Result<IEncoderSession, string> OpenSession(EncoderCandidate candidate, VideoEncoderOpenRequest request) =>
        _inner.OpenSession(candidate, Capped(candidate, request));

    public bool TuningEnabled(string candidateKey) => _inner.TuningEnabled(candidateKey);

    public void DisableTuning(string candidateKey) => _inner.DisableTuning(candidateKey);

    public string AppliedTuningKeys(string candidateKey) => _inner.AppliedTuningKeys(candidateKey);

    /// <summary>
    /// The candidate's pass decides capping, not its name; hardware requests are returned as given.
    /// </summary>
    private static VideoEncoderOpenRequest Capped(EncoderCandidate candidate, VideoEncoderOpenRequest request)
    {
        if (candidate.Pass != EncoderPass.Vp8)
        {
            return request;
        }

        var cap = Vp8Profile.Cap(request);
        // Only picture, frame rate and bitrate take the capped values; every other request setting
        // is kept.
        return request.WithPicture(cap.Width, cap.Height, cap.FramesPerSecond, cap.BitrateBps);
    }
}
