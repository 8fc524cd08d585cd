/*
 * Opens encoder sessions for a candidate and request, either by trial or for real, and tracks per
 * candidate whether tuning stays enabled and which tuning keys were applied.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal interface IEncoderProbe
{
    Result<IEncoderSession, string> TryOpen(EncoderCandidate candidate, VideoEncoderOpenRequest request);

    Result<IEncoderSession, string> OpenSession(EncoderCandidate candidate, VideoEncoderOpenRequest request);

    bool TuningEnabled(string candidateKey);

    void DisableTuning(string candidateKey);

    string AppliedTuningKeys(string candidateKey);
}
