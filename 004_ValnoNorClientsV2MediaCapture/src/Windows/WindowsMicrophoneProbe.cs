/*
 * Opens the default input device for 32-bit float stereo and queues one 250 ms buffer. It polls
 * until the device marks that buffer done or a deadline passes, then copies out the recorded
 * floats and hands them to the downmix. The handle and both unmanaged blocks are released in a
 * finally block, so every return after a successful open frees them.
 */
using System.Runtime.InteropServices;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.Capture.Windows;

/// <summary>Records a short sample from the default microphone through waveIn and returns it as mono (Windows only).</summary>
internal static class WindowsMicrophoneProbe
{
    private const int SampleRate = 48_000;
    /// <summary>
    /// The capture is stereo; the returned buffer is labelled one channel after the downmix.
    /// </summary>
    private const int Channels = 2;
    private const int ProbeMilliseconds = 250;
    /// <summary>
    /// The wave mapper device id, which lets Windows pick the default input device.
    /// </summary>
    private const uint WaveMapper = uint.MaxValue;
    /// <summary>
    /// The header flag the device sets once it has finished with the buffer.
    /// </summary>
    private const uint WhdrDone = 1;

    [StructLayout(LayoutKind.Sequential)]
    private struct WaveFormat
    {
        public ushort FormatTag;
        public ushort Channels;
        public uint SamplesPerSec;
        public uint AvgBytesPerSec;
        public ushort BlockAlign;
        public ushort BitsPerSample;
        /// <summary>
        /// Counts extra format bytes; it stays zero because plain float PCM needs none.
        /// </summary>
        public ushort Size;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct WaveHeader
    {
        public nint Data;
        public uint BufferLength;
        public uint BytesRecorded;
        public nint User;
        public uint Flags;
        public uint Loops;
        public nint Next;
        public nint Reserved;
    }

    [DllImport("winmm.dll")]
    private static extern int waveInOpen(out nint handle, uint device, ref WaveFormat format, nint callback, nint instance, uint flags);

    [DllImport("winmm.dll")]
    private static extern int waveInPrepareHeader(nint handle, nint header, int size);

    [DllImport("winmm.dll")]
    private static extern int waveInAddBuffer(nint handle, nint header, int size);

    [DllImport("winmm.dll")]
    private static extern int waveInStart(nint handle);

    [DllImport("winmm.dll")]
    private static extern int waveInReset(nint handle);

    [DllImport("winmm.dll")]
    private static extern int waveInUnprepareHeader(nint handle, nint header, int size);

    [DllImport("winmm.dll")]
    private static extern int waveInClose(nint handle);

    public static Result<CaptureAudioBuffer, string> Probe()
    {
        // 32-bit float PCM (format tag 3), interleaved stereo.
        var format = new WaveFormat
        {
            FormatTag = 3, Channels = Channels, SamplesPerSec = SampleRate, BitsPerSample = 32,
            BlockAlign = Channels * 4, AvgBytesPerSec = SampleRate * Channels * 4,
        };
        // Callback and flags are zero, so no notification arrives and completion is found by
        // polling the header flags.
        if (waveInOpen(out var handle, WaveMapper, ref format, 0, 0, 0) != 0)
            return Result<CaptureAudioBuffer, string>.AsError("Microphone could not be opened.");
        // Worked example: 48000 * 250 / 1000 = 12000 frames, and 12000 * 2 channels * 4 bytes =
        // 96000 bytes.
        var frames = SampleRate * ProbeMilliseconds / 1000;
        var bytes = frames * Channels * 4;
        var headerSize = Marshal.SizeOf<WaveHeader>();
        var data = Marshal.AllocHGlobal(bytes);
        var header = Marshal.AllocHGlobal(headerSize);
        try
        {
            // The header lives in unmanaged memory because the device updates it in place while
            // recording.
            Marshal.StructureToPtr(new WaveHeader { Data = data, BufferLength = (uint)bytes }, header, false);
            if (waveInPrepareHeader(handle, header, headerSize) != 0 || waveInAddBuffer(handle, header, headerSize) != 0
                || waveInStart(handle) != 0)
                return Result<CaptureAudioBuffer, string>.AsError("Microphone could not be started.");
            // The buffer is marked done once it is full; twice the probe length bounds the wait.
            var deadline = Environment.TickCount64 + (ProbeMilliseconds * 2);
            // The header is copied back from unmanaged memory on each pass, so the device's Flags
            // update is seen.
            while ((Marshal.PtrToStructure<WaveHeader>(header).Flags & WhdrDone) == 0 && Environment.TickCount64 < deadline)
                Thread.Sleep(10);
            // Stops recording and returns a buffer that is still queued, so its BytesRecorded can
            // be read.
            waveInReset(handle);
            // Divides by 4 to count floats, so this is interleaved samples, not frames; after a
            // timeout it can be short of 24000.
            var recorded = (int)Marshal.PtrToStructure<WaveHeader>(header).BytesRecorded / 4;
            var interleaved = new float[recorded];
            Marshal.Copy(data, interleaved, 0, recorded);
            // Unprepared before the finally block closes the handle and frees the memory.
            waveInUnprepareHeader(handle, header, headerSize);
            return Result<CaptureAudioBuffer, string>.AsValue(new CaptureAudioBuffer
            {
                SampleRate = SampleRate, Channels = 1, Samples = AudioDownmix.ToMono(interleaved, Channels),
            });
        }
        finally
        {
            waveInClose(handle);
            Marshal.FreeHGlobal(header);
            Marshal.FreeHGlobal(data);
        }
    }
}
