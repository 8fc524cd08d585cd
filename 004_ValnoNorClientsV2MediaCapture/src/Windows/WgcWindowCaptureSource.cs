/*
 * Captures one window through Windows.Graphics.Capture on a dedicated background thread and turns
 * sampled frames into pooled, tightly packed BGRA byte buffers published to a channel. Open starts
 * that thread and blocks until it signals or three seconds pass. The thread initializes WinRT and
 * builds, in order, a D3D11 device (hardware, then WARP), a WinRT device wrapper, the capture
 * item, a frame pool and a session, then loops. Each tick polls the pool for its newest frame,
 * copies it through a CPU-readable staging texture and sleeps until the next due time set by the
 * clamped frame rate. COM objects are created and released on that thread, errors go through Fail
 * into _failure for Open to read, and the channel is completed when the thread exits.
 */
using System.Buffers;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Channels;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.Capture.Windows;

/// <summary>
/// Self-paced pull source over <c>Windows.Graphics.Capture</c> for a single window. WGC pushes into
/// the frame pool at its own rate, so this thread samples the pool's latest frame on its own clock.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows10.0.18362")]
internal sealed unsafe class WgcWindowCaptureSource : ICaptureSource
{
  /// <summary>
  /// Open waits this long for the started signal; on expiry it records a failure and disposes the
  /// source.
  /// </summary>
  private static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(3);
  /// <summary>
  /// Passed to _shutdown.Release by Dispose; a false result from that call is logged as a thread
  /// that did not stop.
  /// </summary>
  private static readonly TimeSpan JoinTimeout = TimeSpan.FromSeconds(2);
  /// <summary>
  /// WaitUntil sleeps in chunks no longer than this, so the shutdown state is checked at least
  /// about every 20 ms.
  /// </summary>
  private static readonly TimeSpan WaitSlice = TimeSpan.FromMilliseconds(20);

  /// <summary>
  /// Native flag and enum values for RoInitialize, D3D11CreateDevice, texture creation and Map;
  /// FramePoolBuffers is given to both pool creation and Recreate.
  /// </summary>
  private const int RoInitMultithreaded = 1;
  private const int D3dDriverHardware = 1;
  private const int D3dDriverWarp = 5;
  private const uint D3d11CreateDeviceBgraSupport = 0x20;
  private const uint D3d11SdkVersion = 7;
  private const int D3d11MapRead = 1;
  private const int D3d11UsageStaging = 3;
  private const int D3d11CpuAccessRead = 0x20000;
  private const int PixelFormatBgra8 = 87;
  private const int FramePoolBuffers = 2;
  /// <summary>
  /// IsDeviceLost treats only these two codes as fatal; other failing HRESULTs in the frame path
  /// are retried on the next tick.
  /// </summary>
  private const int DxgiErrorDeviceRemoved = unchecked((int)0x887A0005);
  private const int DxgiErrorDeviceReset = unchecked((int)0x887A0007);

  /// <summary>
  /// Zero-based vtable slots read by ComVtbl.Get; each must belong to the interface the pointer was
  /// obtained as, or a different native method is called.
  /// </summary>
  private const int VtblGraphicsCaptureItemSize = 7;
  private const int VtblFramePoolRecreate = 6;
  private const int VtblFramePoolTryGetNextFrame = 7;
  private const int VtblFramePoolCreateSession = 10;
  private const int VtblFramePoolCreateFreeThreaded = 6;
  private const int VtblSessionStart = 6;
  private const int VtblSessionPutIsCursorCaptureEnabled = 7;
  private const int VtblSessionPutIsBorderRequired = 7;
  private const int VtblSessionPutMinUpdateInterval = 7;
  private const int VtblDirect3D11CaptureFrameSurface = 6;
  private const int VtblDirect3D11CaptureFrameContentSize = 8;
  private const int VtblDxgiInterfaceAccessGetInterface = 3;
  private const int VtblDeviceCreateTexture2D = 5;
  private const int VtblContextMap = 14;
  private const int VtblContextUnmap = 15;
  private const int VtblContextCopySubresourceRegion = 46;
  private const int VtblInteropFactoryCreateForWindow = 3;
  private const int VtblClosableClose = 6;

  /// <summary>
  /// Runtime class names turned into HSTRINGs for RoGetActivationFactory.
  /// </summary>
  private const string ClassGraphicsCaptureItem = "Windows.Graphics.Capture.GraphicsCaptureItem";
  private const string ClassCaptureFramePool = "Windows.Graphics.Capture.Direct3D11CaptureFramePool";

  /// <summary>
  /// Interface IDs for QueryInterface, activation factories, window item creation and the surface's
  /// GetInterface call.
  /// </summary>
  private static readonly Guid IidIDxgiDevice = new("54EC77FA-1377-44E6-8C32-88FD5F44C84C");
  private static readonly Guid IidIDirect3DDxgiInterfaceAccess = new("A9B3D012-3DF2-4EE3-B8D1-8695F457D3C1");
  private static readonly Guid IidID3D11Texture2D = new("6F15AAF2-D208-4E89-9AB4-489535D34F9C");
  private static readonly Guid IidIGraphicsCaptureItemInteropFactory = new("3628E81B-3CAC-4C60-B7F4-23CE0E0C3356");
  private static readonly Guid IidIGraphicsCaptureItem = new("79C3F95B-31F7-4EC2-A464-632EF5D30760");
  private static readonly Guid IidICaptureFramePoolStatics = new("589B103F-6BBC-5DF5-A991-02E28B3B66D5");
  private static readonly Guid IidIGraphicsCaptureSession2 = new("2C39AE40-7D2E-5044-804E-8B6799D4CF9E");
  private static readonly Guid IidIGraphicsCaptureSession3 = new("F2CDD966-22AE-5EA1-9596-3A289344C3BE");
  private static readonly Guid IidMinUpdateIntervalSession = new("67C0EA62-1F85-5061-925A-239BE0AC09CB");
  private static readonly Guid IidIClosable = new("30D5A829-7FA4-4026-83BB-D75BAE4EA99E");

  private readonly nint _hwnd;
  private readonly int _fps;
  private readonly ICtLogger _logger;
  private readonly string _source;
  /// <summary>
  /// Exposed to consumers as Frames; only the capture thread publishes into it and completes it.
  /// </summary>
  private readonly DropOldestFrameSlot _frames = new();
  private readonly CaptureShutdown _shutdown = new();
  private readonly CapturePtsClock _clock = new();
  private readonly long _openedAt;
  /// <summary>
  /// TrySetResult is used because both the success path and the finally block signal it;
  /// asynchronous continuations keep Open's waiters off the capture thread.
  /// </summary>
  private readonly TaskCompletionSource _started = new(TaskCreationOptions.RunContinuationsAsynchronously);
  private readonly Thread _thread;

  /// <summary>
  /// COM pointers owned by the capture thread; zero means not created, and ReleaseCom releases and
  /// zeroes all of them.
  /// </summary>
  private nint _device;
  private nint _context;
  private nint _winrtDevice;
  private nint _item;
  private nint _pool;
  private nint _session;
  private nint _staging;
  /// <summary>
  /// Raw item size the pool was built with, compared to each frame's content size to spot resizes;
  /// the staging fields hold the even-rounded size of the current staging texture.
  /// </summary>
  private int _poolWidth;
  private int _poolHeight;
  private int _stagingWidth;
  private int _stagingHeight;
  /// <summary>
  /// Frames published so far, reported when the thread stops.
  /// </summary>
  private int _framesOut;
  /// <summary>
  /// Set to 1 only when the matching session property call succeeded; both are logged at open.
  /// </summary>
  private int _cursor;
  private int _borderless;
  /// <summary>
  /// Never reset, so the minimized message is logged once per source even if the window is restored
  /// and minimized again.
  /// </summary>
  private int _minimizedLogged;
  /// <summary>
  /// Pairs with the local flag in ThreadMain so LiveSessions is decremented at most once per
  /// source.
  /// </summary>
  private int _counted;
  private int _disposed;
  /// <summary>
  /// Timestamp of the last resize log; zero means none yet.
  /// </summary>
  private long _lastResizeLog;
  /// <summary>
  /// Written by Fail; Open reads _failure after the started signal to decide whether setup
  /// succeeded.
  /// </summary>
  private int _failureHr;
  private WgcKind? _failure;
  private string? _stopReason;
  /// <summary>
  /// Name of the current setup phase, reused as the step in failure logs.
  /// </summary>
  private string _step = "start";

  /// <summary>
  /// Only prepares the thread; Open starts it. A background thread does not keep the process alive,
  /// and the handle is shown in hex, e.g. handle 0x1A2B gives "win:1A2B".
  /// </summary>
  private WgcWindowCaptureSource(nint hwnd, int fps, ICtLogger logger)
  {
    _hwnd = hwnd;
    _fps = fps;
    _logger = logger;
    _source = $"win:{hwnd:X}";
    _openedAt = Stopwatch.GetTimestamp();
    _thread = new Thread(ThreadMain)
    {
      IsBackground = true,
      Name = "wgc-capture",
    };
  }

  /// <summary>
  /// Process-wide count of sources whose session started and whose thread has not yet exited,
  /// changed only with Interlocked.
  /// </summary>
  internal static int LiveSessions;

  /// <summary>
  /// Starts at 0x0 and is replaced by Start and by Recreate with the even-rounded window size.
  /// </summary>
  public CaptureSourceInfo Info { get; private set; } =
      new(0, 0, VideoPixelFormat.Bgra, "wgc");

  public ChannelReader<RentedCaptureFrame> Frames => _frames;

  public string? StopReason => _stopReason;

  /// <summary>
  /// Blocks the caller until setup finishes or StartTimeout passes; the rate is clamped first, so a
  /// request of 120 captures at 60.
  /// </summary>
  public static Result<ICaptureSource, string> Open(
      nint hwnd,
      int framesPerSecond,
      ICtLogger logger)
  {
    int fps = ClampFps(framesPerSecond);
    WgcWindowCaptureSource source = new(hwnd, fps, logger);
    source._thread.Start();
    // A false result means timeout only; the thread may still be running, and Dispose is what asks
    // it to stop.
    if (!source._started.Task.Wait(StartTimeout))
    {
      source.Fail(unchecked((int)0x800705B4U), "timeout");
      source.Dispose();
      return source.Failure();
    }

    // A non-null kind means setup (or an early loop step) failed, so the source is disposed and
    // the classified failure returned instead of the source.
    if (source._failure is not null)
    {
      source.Dispose();
      return source.Failure();
    }

    return new Result<ICaptureSource, string>(source);
  }

  /// <summary>
  /// Limits the rate to 1..60, e.g. 0 becomes 1 and 240 becomes 60.
  /// </summary>
  internal static int ClampFps(int requested) => Math.Clamp(requested, 1, 60);

  /// <summary>
  /// Only the first call acts; later calls see 1 and return. COM cleanup is not done here but in
  /// the thread's finally block.
  /// </summary>
  public void Dispose()
  {
    if (Interlocked.Exchange(ref _disposed, 1) != 1)
    {
      if (!_shutdown.Release(_thread, static () => { }, JoinTimeout))
      {
        _logger.LogError(
            null,
            "WGC capture thread did not stop.",
            new Dictionary<string, object?> { ["source"] = _source, ["reason"] = _stopReason ?? "timeout" },
            "media.capture.wgc.stopped");
      }
    }
  }

  /// <summary>
  /// Falls back to Other when nothing was classified, and returns the kind's name as the message
  /// with WgcFailure.Code as the code.
  /// </summary>
  private Result<ICaptureSource, string> Failure()
  {
    WgcKind kind = _failure ?? WgcKind.Other;
    return new Result<ICaptureSource, string>(kind.ToString(), WgcFailure.Code(kind));
  }

  /// <summary>
  /// Each call overwrites the previous step, HRESULT and classification, so the last failure
  /// recorded wins.
  /// </summary>
  private void Fail(int hr, string step)
  {
    _step = step;
    _failureHr = hr;
    _failure = WgcFailure.Classify(hr);
    _logger.LogError(
        null,
        "WGC window capture failed.",
        new Dictionary<string, object?>
        {
          ["source"] = _source,
          ["step"] = step,
          ["hr"] = ComVtbl.HResult(hr),
          ["mapped"] = _failure.ToString(),
        },
        "media.capture.wgc.failed");
  }

  private void ThreadMain()
  {
    // Zero and one are both accepted as success. The early exit below sits outside the try, so it
    // signals and completes the channel itself; nothing has been created yet to release.
    int hr = NativeCaptureMethods.RoInitialize(RoInitMultithreaded);
    if (hr != 0 && hr != 1)
    {
      Fail(hr, "RoInitialize");
      _started.TrySetResult();
      _frames.Complete();
      return;
    }

    bool counted = false;
    try
    {
      // On a failing HRESULT, _step already names the phase reached, and the finally block
      // releases whatever was created before it.
      hr = Start();
      if (hr != 0)
      {
        Fail(hr, _step);
        return;
      }

      Interlocked.Increment(ref LiveSessions);
      counted = true;
      _counted = 1;
      LogOpened();
      // Signalled only after the session has started, so Open returns a running source.
      _started.TrySetResult();
      Loop();
    }
    catch (Exception exception)
    {
      // Keeps a stop reason set earlier, such as from the loop.
      _stopReason ??= exception.GetType().Name;
      _logger.LogError(
          exception,
          "WGC capture faulted.",
          new Dictionary<string, object?> { ["source"] = _source, ["step"] = _step },
          "media.capture.wgc.failed");
      // Records a generic failure only when no more specific one was recorded.
      if (_failure is null)
      {
        Fail(unchecked((int)0x80004005), _step);
      }
    }
    finally
    {
      // COM objects are released on the thread that created them, before consumers see the channel
      // complete.
      ReleaseCom();
      if (counted && Interlocked.Exchange(ref _counted, 0) == 1)
      {
        Interlocked.Decrement(ref LiveSessions);
      }

      _frames.Complete();
      // Repeats the signal for exits that never reached it, so Open is released at once rather
      // than at the timeout.
      _started.TrySetResult();
      _logger.LogInfo(
          "WGC window capture stopped.",
          null,
          new Dictionary<string, object?>
          {
            ["source"] = _source,
            ["reason"] = _stopReason ?? _failure?.ToString() ?? "disposed",
            ["frames"] = _framesOut,
          },
          "media.capture.wgc.stopped");
    }
  }

  /// <summary>
  /// Returns the first failing HRESULT or the session Start result. Objects created before a
  /// failure remain in fields for ReleaseCom to release.
  /// </summary>
  private int Start()
  {
    _step = "device";
    // When hardware creation fails, any pointers it wrote are dropped before retrying with WARP.
    int hr = CreateDevice(D3dDriverHardware);
    if (hr != 0)
    {
      ReleasePair(ref _context, ref _device);
      hr = CreateDevice(D3dDriverWarp);
    }

    if (hr != 0)
    {
      return hr;
    }

    _step = "winrt-device";
    Guid iidDxgi = IidIDxgiDevice;
    hr = ComVtbl.QueryInterface(_device, iidDxgi, out nint dxgi);
    if (hr != 0)
    {
      return hr;
    }

    try
    {
      // The intermediate DXGI pointer is needed only for this call and is released whether it
      // succeeded or not.
      hr = NativeCaptureMethods.CreateDirect3D11DeviceFromDXGIDevice(dxgi, out _winrtDevice);
    }
    finally
    {
      ComVtbl.Release(dxgi);
    }

    if (hr != 0)
    {
      return hr;
    }

    _step = "item";
    hr = CreateItem();
    if (hr != 0)
    {
      return hr;
    }

    _step = "size";
    hr = ComVtbl.Get<GetSizeDelegate>(_item, VtblGraphicsCaptureItemSize)(
        _item, out NativeCaptureMethods.SizeInt32 itemSize);
    if (hr != 0)
    {
      return hr;
    }

    _poolWidth = itemSize.Width;
    _poolHeight = itemSize.Height;
    // e.g. a 1921x1081 window gives Info 1920x1080; a width of 1 rounds to 0 and setup fails with
    // an error HRESULT.
    int evenWidth = Even(itemSize.Width);
    int evenHeight = Even(itemSize.Height);
    if (evenWidth < 2 || evenHeight < 2)
    {
      return unchecked((int)0x80070057U);
    }

    // Info uses the even size while the pool below is created with the raw size.
    Info = new CaptureSourceInfo(evenWidth, evenHeight, VideoPixelFormat.Bgra, "wgc");

    _step = "pool";
    hr = CreatePool(itemSize);
    if (hr != 0)
    {
      return hr;
    }

    _step = "session";
    hr = ComVtbl.Get<CreateSessionDelegate>(_pool, VtblFramePoolCreateSession)(
        _pool, _item, out _session);
    if (hr != 0)
    {
      return hr;
    }

    // Applied before Start; each option is best-effort and its failure does not stop setup.
    ApplySessionOptions();
    _step = "start";
    return ComVtbl.Get<StartDelegate>(_session, VtblSessionStart)(_session);
  }

  private void Loop()
  {
    // Ticks per frame on the Stopwatch clock, e.g. a 10,000,000 Hz frequency at 30 fps gives
    // 333,333; Math.Max keeps it at least one tick.
    long interval = Math.Max(1, Stopwatch.Frequency / _fps);
    long due = Stopwatch.GetTimestamp();
    // Runs while _shutdown.Callback returns zero; a non-zero result ends capture without recording
    // a failure.
    while (_shutdown.Callback(nint.Zero) == 0)
    {
      // A closed window ends capture with a reason but no Fail call, so _failure stays null.
      if (!NativeCaptureMethods.IsWindow(_hwnd))
      {
        _stopReason = "DeviceNotFound";
        return;
      }

      // While minimized no frames are pulled and nothing is published, but pacing continues so
      // restoration is noticed within one interval.
      if (NativeCaptureMethods.IsIconic(_hwnd))
      {
        if (Interlocked.Exchange(ref _minimizedLogged, 1) == 0)
        {
          _logger.LogInfo(
              "WGC window is minimized; holding the last frame.",
              null,
              new Dictionary<string, object?> { ["source"] = _source },
              "media.capture.wgc.minimized");
        }

        due = NextDue(due, interval);
        if (!WaitUntil(due))
        {
          return;
        }

        continue;
      }

      if (!PumpFrame())
      {
        return;
      }

      due = NextDue(due, interval);
      if (!WaitUntil(due))
      {
        return;
      }
    }
  }

  /// <summary>
  /// Returns true to keep looping and false to stop. Every COM pointer obtained here is released in
  /// the finally block; those never obtained stay zero.
  /// </summary>
  private bool PumpFrame()
  {
    int hr = ComVtbl.Get<TryGetNextFrameDelegate>(_pool, VtblFramePoolTryGetNextFrame)(
        _pool, out nint frame);
    // Device loss here is the only fatal outcome of the poll itself.
    if (IsDeviceLost(hr))
    {
      _stopReason = "DeviceRemoved";
      Fail(hr, "frame");
      return false;
    }

    if (hr != 0 || frame == nint.Zero)
    {
      // No frame is a resample opportunity, not an error.
      return true;
    }

    nint surface = nint.Zero;
    nint access = nint.Zero;
    nint texture = nint.Zero;
    try
    {
      // The frame's content size is compared to the raw size the pool was built with.
      hr = ComVtbl.Get<GetSizeDelegate>(frame, VtblDirect3D11CaptureFrameContentSize)(
          frame, out NativeCaptureMethods.SizeInt32 content);
      if (hr != 0)
      {
        return !StopIfLost(hr, "content-size");
      }

      if (content.Width != _poolWidth || content.Height != _poolHeight)
      {
        // Recreating the pool invalidates this frame, so close it first.
        CloseAndRelease(ref frame);
        // No frame is published on this tick; the next tick reads from the resized pool.
        // CloseAndRelease zeroed frame, so the finally block does not release it again.
        hr = Recreate(content);
        if (hr != 0)
        {
          return !StopIfLost(hr, "recreate");
        }

        LogResized(content.Width, content.Height);
        return true;
      }

      // e.g. content 801x601 is copied as 800x600; sizes below 2 skip the tick silently.
      int width = Even(content.Width);
      int height = Even(content.Height);
      if (width < 2 || height < 2)
      {
        return true;
      }

      hr = ComVtbl.Get<GetPointerDelegate>(frame, VtblDirect3D11CaptureFrameSurface)(
          frame, out surface);
      if (hr != 0 || surface == nint.Zero)
      {
        // StopIfLost is true only for device loss, so the negation keeps the loop running for
        // other errors and for a success code with a null pointer.
        return !StopIfLost(hr, "surface");
      }

      Guid iidAccess = IidIDirect3DDxgiInterfaceAccess;
      hr = ComVtbl.QueryInterface(surface, iidAccess, out access);
      if (hr != 0)
      {
        return !StopIfLost(hr, "access");
      }

      Guid iidTexture = IidID3D11Texture2D;
      hr = ComVtbl.Get<GetInterfaceDelegate>(access, VtblDxgiInterfaceAccessGetInterface)(
          access, ref iidTexture, out texture);
      if (hr != 0 || texture == nint.Zero)
      {
        return !StopIfLost(hr, "texture");
      }

      // A failed staging creation already called Fail, so its HRESULT decides whether the reason
      // reads DeviceRemoved.
      if (!EnsureStaging(width, height))
      {
        if (_stopReason is null)
        {
          _stopReason = IsDeviceLost(_failureHr) ? "DeviceRemoved" : "staging";
        }

        return false;
      }

      // The source region starts at the origin and covers one depth slice.
      NativeCaptureMethods.Box box = new()
      {
        Left = 0,
        Top = 0,
        Front = 0,
        // Right and Bottom are exclusive, so an odd last row or column is dropped.
        Right = (uint)width,
        Bottom = (uint)height,
        Back = 1,
      };
      // The copy returns nothing; errors are only seen through the Map result below.
      ComVtbl.Get<CopyBoxDelegate>(_context, VtblContextCopySubresourceRegion)(
          _context, _staging, 0, 0, 0, 0, texture, 0, ref box);
      hr = ComVtbl.Get<MapDelegate>(_context, VtblContextMap)(
          _context, _staging, 0, D3d11MapRead, 0, out NativeCaptureMethods.MappedSubresource mapped);
      if (hr != 0 || mapped.Data == nint.Zero)
      {
        return !StopIfLost(hr, "map");
      }

      try
      {
        // Publish runs inside try so the staging texture is unmapped even if it throws.
        Publish(mapped, width, height);
      }
      finally
      {
        ComVtbl.Get<UnmapDelegate>(_context, VtblContextUnmap)(_context, _staging, 0);
      }

      return true;
    }
    finally
    {
      ComVtbl.Release(texture);
      ComVtbl.Release(access);
      ComVtbl.Release(surface);
      ComVtbl.Release(frame);
    }
  }

  /// <summary>
  /// Packs rows tightly, since the mapped row pitch can exceed width*4. e.g. width 800 gives
  /// 3200-byte rows; with RowPitch 3328, source rows start 3328 bytes apart but land 3200 apart,
  /// 1,920,000 bytes for 600 rows. A pitch smaller than a row drops the frame.
  /// </summary>
  private void Publish(NativeCaptureMethods.MappedSubresource mapped, int width, int height)
  {
    int rowBytes = width * 4;
    if (mapped.RowPitch < rowBytes)
    {
      return;
    }

    int bytes = rowBytes * height;
    // The rented array can be longer than needed, so the frame carries the exact byte count and a
    // callback that returns the array to the shared pool.
    byte[] scratch = ArrayPool<byte>.Shared.Rent(bytes);
    // The unmap releases the GPU resource, so the rows must be copied before it returns.
    for (int row = 0; row < height; row++)
    {
      Marshal.Copy(
          mapped.Data + (row * mapped.RowPitch),
          scratch,
          row * rowBytes,
          rowBytes);
    }

    RentedCaptureFrame frame = new(
        scratch,
        bytes,
        VideoPixelFormat.Bgra,
        width,
        height,
        _clock.Next(),
        static rented => ArrayPool<byte>.Shared.Return(rented));
    _frames.Publish(frame);
    _framesOut++;
  }

  /// <summary>
  /// True only for device loss, after recording it; zero and other failures return false, e.g. a
  /// success code with a null surface skips just this tick.
  /// </summary>
  private bool StopIfLost(int hr, string step)
  {
    if (!IsDeviceLost(hr) && hr != 0)
    {
      return false;
    }

    if (IsDeviceLost(hr))
    {
      _stopReason = "DeviceRemoved";
      Fail(hr, step);
      return true;
    }

    // Transient per-frame failure; the next tick tries again.
    return false;
  }

  /// <summary>
  /// Keeps the device, pixel format and buffer count, changing only the size. Pool size is updated
  /// on success even when too small for Info, which then keeps its previous value while PumpFrame
  /// skips such frames.
  /// </summary>
  private int Recreate(NativeCaptureMethods.SizeInt32 size)
  {
    int hr = ComVtbl.Get<RecreateDelegate>(_pool, VtblFramePoolRecreate)(
        _pool,
        _winrtDevice,
        PixelFormatBgra8,
        FramePoolBuffers,
        size);
    if (hr == 0)
    {
      _poolWidth = size.Width;
      _poolHeight = size.Height;
      int evenWidth = Even(size.Width);
      int evenHeight = Even(size.Height);
      if (evenWidth >= 2 && evenHeight >= 2)
      {
        Info = new CaptureSourceInfo(evenWidth, evenHeight, VideoPixelFormat.Bgra, "wgc");
      }
    }

    return hr;
  }

  /// <summary>
  /// The staging texture is reused while the even size matches; any change releases it and creates
  /// a new one at the new size.
  /// </summary>
  private bool EnsureStaging(int width, int height)
  {
    if (_staging != nint.Zero && _stagingWidth == width && _stagingHeight == height)
    {
      return true;
    }

    ComVtbl.Release(_staging);
    _staging = nint.Zero;
    NativeCaptureMethods.Texture2DDesc desc = new()
    {
      Width = width,
      Height = height,
      MipLevels = 1,
      ArraySize = 1,
      Format = PixelFormatBgra8,
      SampleCount = 1,
      Usage = D3d11UsageStaging,
      CpuAccessFlags = D3d11CpuAccessRead,
    };
    int hr = ComVtbl.Get<CreateTextureDelegate>(_device, VtblDeviceCreateTexture2D)(
        _device, ref desc, nint.Zero, out _staging);
    if (hr != 0)
    {
      Fail(hr, "staging");
      return false;
    }

    _stagingWidth = width;
    _stagingHeight = height;
    return true;
  }

  /// <summary>
  /// Uses the default adapter and no explicit feature levels, writing directly into _device and
  /// _context and discarding the chosen feature level.
  /// </summary>
  private int CreateDevice(int driver)
  {
    return NativeCaptureMethods.D3D11CreateDevice(
        nint.Zero,
        driver,
        nint.Zero,
        D3d11CreateDeviceBgraSupport,
        nint.Zero,
        0,
        D3d11SdkVersion,
        out _device,
        out _,
        out _context);
  }

  /// <summary>
  /// Creates the capture item for _hwnd through the interop factory; the HSTRING and factory are
  /// released on every path, and only _item is kept.
  /// </summary>
  private int CreateItem()
  {
    int hr = CreateHString(ClassGraphicsCaptureItem, out nint name);
    if (hr != 0)
    {
      return hr;
    }

    try
    {
      Guid factoryIid = IidIGraphicsCaptureItemInteropFactory;
      hr = NativeCaptureMethods.RoGetActivationFactory(name, ref factoryIid, out nint factory);
      if (hr != 0)
      {
        return hr;
      }

      try
      {
        Guid itemIid = IidIGraphicsCaptureItem;
        return ComVtbl.Get<CreateForHandleDelegate>(
            factory, VtblInteropFactoryCreateForWindow)(
            factory, _hwnd, ref itemIid, out _item);
      }
      finally
      {
        ComVtbl.Release(factory);
      }
    }
    finally
    {
      NativeCaptureMethods.WindowsDeleteString(name);
    }
  }

  /// <summary>
  /// Builds the pool through the statics factory's free-threaded creation, so this thread polls it
  /// directly; the HSTRING and factory are released on every path.
  /// </summary>
  private int CreatePool(NativeCaptureMethods.SizeInt32 size)
  {
    int hr = CreateHString(ClassCaptureFramePool, out nint name);
    if (hr != 0)
    {
      return hr;
    }

    try
    {
      Guid statics = IidICaptureFramePoolStatics;
      hr = NativeCaptureMethods.RoGetActivationFactory(name, ref statics, out nint factory);
      if (hr != 0)
      {
        return hr;
      }

      try
      {
        return ComVtbl.Get<CreateFreeThreadedDelegate>(
            factory, VtblFramePoolCreateFreeThreaded)(
            factory,
            _winrtDevice,
            PixelFormatBgra8,
            FramePoolBuffers,
            size,
            out _pool);
      }
      finally
      {
        ComVtbl.Release(factory);
      }
    }
    finally
    {
      NativeCaptureMethods.WindowsDeleteString(name);
    }
  }

  /// <summary>
  /// Each option sits on its own interface that may be absent; a failed query or call leaves
  /// capture running. e.g. 30 fps gives 10,000,000 / 30 = 333,333 ticks, about 33.3 ms.
  /// </summary>
  private void ApplySessionOptions()
  {
    // Minimum update interval in 100 ns ticks, matching the requested rate.
    long minUpdate = TimeSpan.TicksPerSecond / _fps;

    Guid cursorIid = IidIGraphicsCaptureSession2;
    if (ComVtbl.QueryInterface(_session, cursorIid, out nint cursorSession) == 0)
    {
      // Capture the pointer as part of the image.
      if (ComVtbl.Get<PutByteDelegate>(
          cursorSession,
          VtblSessionPutIsCursorCaptureEnabled)(cursorSession, 1) == 0)
      {
        _cursor = 1;
      }

      ComVtbl.Release(cursorSession);
    }

    Guid borderIid = IidIGraphicsCaptureSession3;
    if (ComVtbl.QueryInterface(_session, borderIid, out nint borderSession) == 0)
    {
      // Ask WGC not to draw its capture border around the window.
      if (ComVtbl.Get<PutByteDelegate>(
          borderSession,
          VtblSessionPutIsBorderRequired)(borderSession, 0) == 0)
      {
        _borderless = 1;
      }

      ComVtbl.Release(borderSession);
    }

    Guid minIid = IidMinUpdateIntervalSession;
    if (ComVtbl.QueryInterface(_session, minIid, out nint minSession) == 0)
    {
      // The result is ignored and no flag records it.
      ComVtbl.Get<PutLongDelegate>(
          minSession,
          VtblSessionPutMinUpdateInterval)(minSession, minUpdate);
      ComVtbl.Release(minSession);
    }
  }

  /// <summary>
  /// Session and pool are closed before release, device last; every field ends zero, so a second
  /// call does nothing.
  /// </summary>
  private void ReleaseCom()
  {
    CloseAndRelease(ref _session);
    CloseAndRelease(ref _pool);
    ComVtbl.Release(_staging);
    ComVtbl.Release(_item);
    ComVtbl.Release(_winrtDevice);
    ComVtbl.Release(_context);
    ComVtbl.Release(_device);
    _staging = _item = _winrtDevice = _context = _device = nint.Zero;
  }

  /// <summary>
  /// Closes the object through IClosable when it supports it, then releases it and zeroes the
  /// caller's variable so it cannot be released twice.
  /// </summary>
  private static void CloseAndRelease(ref nint com)
  {
    if (com == nint.Zero)
    {
      return;
    }

    Guid closableIid = IidIClosable;
    if (ComVtbl.QueryInterface(com, closableIid, out nint closable) == 0)
    {
      ComVtbl.Get<CloseDelegate>(closable, VtblClosableClose)(closable);
      ComVtbl.Release(closable);
    }

    ComVtbl.Release(com);
    com = nint.Zero;
  }

  /// <summary>
  /// Releases both pointers and zeroes them, used to clear a failed device creation before the
  /// retry.
  /// </summary>
  private static void ReleasePair(ref nint first, ref nint second)
  {
    ComVtbl.Release(first);
    ComVtbl.Release(second);
    first = nint.Zero;
    second = nint.Zero;
  }

  private void LogOpened()
  {
    _logger.LogInfo(
        "WGC window capture opened.",
        null,
        new Dictionary<string, object?>
        {
          ["source"] = _source,
          ["width"] = Info.Width,
          ["height"] = Info.Height,
          ["cursor"] = _cursor,
          ["borderless"] = _borderless,
          ["elapsedMs"] = (long)Stopwatch.GetElapsedTime(_openedAt).TotalMilliseconds,
          ["osBuild"] = Environment.OSVersion.Version.ToString(),
        },
        "media.capture.wgc.opened");
  }

  private void LogResized(int width, int height)
  {
    // Drag-resize fires continuously; one event per second keeps the log survivable.
    long now = Stopwatch.GetTimestamp();
    long last = Interlocked.Read(ref _lastResizeLog);
    // The first resize always logs; e.g. resizes at 0.0, 0.4 and 1.2 seconds log the first and the
    // third.
    if (last != 0 && Stopwatch.GetElapsedTime(last, now) < TimeSpan.FromSeconds(1))
    {
      return;
    }

    Interlocked.Exchange(ref _lastResizeLog, now);
    _logger.LogDebugLazy(
        () => "WGC window capture resized",
        null,
        () => new Dictionary<string, object?>
        {
          ["source"] = _source,
          ["width"] = width,
          ["height"] = height,
        },
        "media.capture.wgc.resized");
  }

  /// <summary>
  /// When the loop has fallen behind, the next due time snaps to now instead of queueing catch-up
  /// ticks. e.g. interval 33 ms, due 0, now 50: 33 is past, so 50 is returned and the next wait
  /// ends at once.
  /// </summary>
  private static long NextDue(long due, long interval)
  {
    long next = due + interval;
    long now = Stopwatch.GetTimestamp();
    return next < now ? now : next;
  }

  /// <summary>
  /// True once the due time is reached, false as soon as shutdown is seen. Sleeps round up, e.g.
  /// 7.3 ms left sleeps 8 ms, and 45 ms left is slept as 20, 20 and 5.
  /// </summary>
  private bool WaitUntil(long due)
  {
    while (_shutdown.Callback(nint.Zero) == 0)
    {
      TimeSpan remaining = Stopwatch.GetElapsedTime(Stopwatch.GetTimestamp(), due);
      if (remaining <= TimeSpan.Zero)
      {
        return true;
      }

      TimeSpan slice = remaining < WaitSlice ? remaining : WaitSlice;
      Thread.Sleep((int)Math.Max(1, Math.Ceiling(slice.TotalMilliseconds)));
    }

    return false;
  }

  /// <summary>
  /// Clears the low bit of values above 1, e.g. 7 becomes 6 and 8 stays 8; 1, 0 and negatives give
  /// 0.
  /// </summary>
  private static int Even(int value) => value > 1 ? value & ~1 : 0;

  private static bool IsDeviceLost(int hr) =>
      hr == DxgiErrorDeviceRemoved ||
      hr == DxgiErrorDeviceReset;

  /// <summary>
  /// WindowsCreateString copies the text into the HSTRING, so the temporary UTF-16 buffer is freed
  /// here; callers must delete the returned HSTRING.
  /// </summary>
  private static int CreateHString(string value, out nint hstring)
  {
    nint buffer = Marshal.StringToHGlobalUni(value);
    try
    {
      return NativeCaptureMethods.WindowsCreateString(buffer, (uint)value.Length, out hstring);
    }
    finally
    {
      Marshal.FreeHGlobal(buffer);
    }
  }

  /// <summary>
  /// Managed signatures for native vtable slots; each must match the native argument order, and all
  /// return an HRESULT except the copy and unmap calls.
  /// </summary>
  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int CloseDelegate(nint self);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate void CopyBoxDelegate(
      nint self,
      nint destination,
      uint destinationSubresource,
      uint x,
      uint y,
      uint z,
      nint source,
      uint sourceSubresource,
      ref NativeCaptureMethods.Box box);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int CreateForHandleDelegate(
      nint self,
      nint handle,
      ref Guid iid,
      out nint result);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int CreateFreeThreadedDelegate(
      nint self,
      nint device,
      int pixelFormat,
      int buffers,
      NativeCaptureMethods.SizeInt32 size,
      out nint pool);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int CreateSessionDelegate(nint self, nint item, out nint session);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int CreateTextureDelegate(
      nint self,
      ref NativeCaptureMethods.Texture2DDesc desc,
      nint initial,
      out nint texture);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int GetInterfaceDelegate(nint self, ref Guid iid, out nint pointer);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int GetPointerDelegate(nint self, out nint pointer);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int GetSizeDelegate(nint self, out NativeCaptureMethods.SizeInt32 size);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int MapDelegate(
      nint self,
      nint resource,
      int subresource,
      int mapType,
      int mapFlags,
      out NativeCaptureMethods.MappedSubresource mapped);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int PutByteDelegate(nint self, byte value);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int PutLongDelegate(nint self, long value);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int RecreateDelegate(
      nint self,
      nint device,
      int pixelFormat,
      int buffers,
      NativeCaptureMethods.SizeInt32 size);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int StartDelegate(nint self);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int TryGetNextFrameDelegate(nint self, out nint frame);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  private delegate int UnmapDelegate(nint self, nint resource, int subresource);
}
