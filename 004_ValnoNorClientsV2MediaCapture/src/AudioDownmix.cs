using System;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// Deterministic interleaved-to-mono downmix. Channels are summed in their stored order and
/// divided once, so a given interleaved buffer always yields the same mono buffer.
/// </summary>
public static class AudioDownmix
{
    /// <summary>
    /// Averages an interleaved buffer of <paramref name="channels"/> channels down to one channel.
    /// A mono input is returned as-is. A trailing partial frame is dropped.
    /// </summary>
    public static float[] ToMono(float[] interleaved, int channels)
    {
        // A zero or negative channel count cannot define a frame, so it is rejected before any
        // division by it.
        if (channels <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(channels));
        }
        if (channels == 1)
        {
            // Mono input returns the same array instance, not a copy, so writes to the result also
            // change the input.
            return interleaved;
        }

        // Integer division drops the partial frame, e.g. 7 samples over 2 channels give 3 frames
        // and the seventh sample is unused.
        var frameCount = interleaved.Length / channels;
        var mono = new float[frameCount];
        for (var frame = 0; frame < frameCount; frame++)
        {
            var sum = 0f;
            var baseIndex = frame * channels;
            for (var channel = 0; channel < channels; channel++)
            {
                sum += interleaved[baseIndex + channel];
            }
            mono[frame] = sum / channels;
        }

        return mono;
    }
}
