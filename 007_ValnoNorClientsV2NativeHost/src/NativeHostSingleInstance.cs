/*
 * Keeps one NativeHost process running as primary for each mutex name. The first process to create
 * the named mutex becomes primary. It publishes its process id, in a named memory map on Windows
 * or a primary.pid file elsewhere, and opens an activation channel: a named auto-reset event on
 * Windows, a Unix socket listener elsewhere. A later launch finds the mutex already there, spawns
 * a copy of itself with --activate and gets null back; that helper reads the primary's id, grants
 * it foreground on Windows, and signals the channel. The primary's background listener polls the
 * channel every 500 ms and brings the main window forward on each signal, until Dispose cancels it
 * and tears everything down.
 */
using System.IO.MemoryMappedFiles;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using PelvaVo.Types;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Per-user primary/secondary coordination (<see cref="MutexName"/>).</summary>
internal sealed class NativeHostSingleInstance : IDisposable
{
    /// <summary>
    /// Matched by ordinal equality against whole arguments, so only this exact lowercase token puts
    /// the process into helper mode.
    /// </summary>
    public const string ActivateArgument = "--activate";

    /// <summary>
    /// Each of these names is read from the current brand on every access, so the mutex, event and
    /// map names follow whichever brand is active.
    /// </summary>
    public static string MutexName =>
        ClientsV2MelvotecMode.Current.Brand.NativeHostMutexName;

    public static string ActivateEventName =>
        ClientsV2MelvotecMode.Current.Brand.NativeHostActivateEventName;

    public static string PrimaryPidMapName =>
        ClientsV2MelvotecMode.Current.Brand.NativeHostPrimaryPidMapName;

    /// <summary>
    /// Room for exactly one Int32 process id, written and read at offset 0.
    /// </summary>
    private const int PrimaryPidMapBytes = 4;

    /// <summary>
    /// Created with createdNew true in TryAcquirePrimary and held until Dispose, so later launches
    /// see the name as already existing.
    /// </summary>
    private readonly Mutex _mutex;
    /// <summary>
    /// Only one of the activation channel fields is set in a primary, chosen by platform;
    /// ListenForActivateAsync picks its loop from whichever is non-null.
    /// </summary>
    private readonly EventWaitHandle? _activateEvent;
    private readonly NativeHostUnixActivationSocket? _unixActivationSocket;
    /// <summary>
    /// Null off Windows, where the id lives in a file instead; on Windows holding this open keeps
    /// the named mapping readable by helpers.
    /// </summary>
    private readonly MemoryMappedFile? _primaryPidMap;
    /// <summary>
    /// Besides stopping the listener, its cancelled state marks the instance as already disposed.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private Task? _listenerTask;

    private NativeHostSingleInstance(Mutex mutex, EventWaitHandle? activateEvent, NativeHostUnixActivationSocket? unixActivationSocket, MemoryMappedFile? primaryPidMap)
    {
        _mutex = mutex;
        _activateEvent = activateEvent;
        _unixActivationSocket = unixActivationSocket;
        _primaryPidMap = primaryPidMap;
    }

    /// <summary>
    /// New NativeHost launches from MSI shortcuts/Run with <c>--activate</c> only signal the primary process, then exit.
    /// </summary>
    public static bool TrySignalRunningInstanceAndExit(string[] args, ICtLogger? logger = null)
    {
        // Without the flag this returns false and the caller carries on with normal startup.
        if (!args.Contains(ActivateArgument, StringComparer.Ordinal))
        {
            return false;
        }

        logger?.LogDebugLazy(
            () => "Activate helper process handling --activate",
            eventName: "clientsv2.native.singleinstance.activate.helper",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["pid"] = Environment.ProcessId,
            });

        // The primary's id from the memory map is passed to the Windows foreground grant before
        // signaling; if no valid id is published, that step is skipped and the signal is still
        // sent.
        if (OperatingSystem.IsWindows() && TryReadPrimaryProcessId(out var primaryProcessId))
        {
            NativeHostPhotinoPlatformWindows.TryGrantForegroundToProcess(primaryProcessId);
        }

        if (OperatingSystem.IsWindows())
        {
            try
            {
                // OpenExisting throws WaitHandleCannotBeOpenedException when no event of this name
                // exists, which is logged as no primary; other exceptions are not caught here.
                using var activateEvent = EventWaitHandle.OpenExisting(ActivateEventName);
                activateEvent.Set();
                logger?.LogDebugLazy(() => "Windows activation event signaled", eventName: "clientsv2.native.singleinstance.activate.signal");
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                logger?.LogDebugLazy(() => "Windows activation event missing — no primary instance", eventName: "clientsv2.native.singleinstance.activate.missing");
            }
        }
        else
        {
            // Off Windows the helper connects to the same default socket path the primary's
            // listener was started on.
            NativeHostUnixActivationSocket.TrySignal(NativeHostUnixActivationSocket.ResolveDefaultSocketPath(), logger);
        }

        // True even when no primary was reached, so the helper exits either way.
        return true;
    }

    /// <summary>
    /// Returns null and signals the existing primary instance when another NativeHost is already running.
    /// </summary>
    public static NativeHostSingleInstance? TryAcquirePrimary(ICtLogger logger)
    {
        logger.LogDebugLazy(
            () => "Attempting primary-instance acquisition",
            eventName: "clientsv2.native.singleinstance.acquire.begin",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["pid"] = Environment.ProcessId,
                ["platform"] = OperatingSystem.IsWindows() ? "windows" : "unix",
            });

        // createdNew tells whether this call made the name; when it already existed this process
        // does not own it, so the handle is dropped and the launch is forwarded to the primary
        // through an --activate helper.
        var mutex = new Mutex(initiallyOwned: true, MutexName, out var createdNew);
        if (!createdNew)
        {
            mutex.Dispose();
            SpawnActivateProcess(logger);
            logger.LogInfo("Second launch detected — activating existing NativeHost instance", eventName: "clientsv2.native.secondlaunch.activate");
            return null;
        }

        EventWaitHandle? activateEvent = null;
        NativeHostUnixActivationSocket? unixSocket = null;
        if (OperatingSystem.IsWindows())
        {
            // AutoReset means each Set releases a single WaitOne and resets, so one helper signal
            // yields one foreground attempt.
            activateEvent = new EventWaitHandle(initialState: false, EventResetMode.AutoReset, ActivateEventName);
            logger.LogDebugLazy(
                () => "Windows activation event created",
                eventName: "clientsv2.native.singleinstance.acquire.windows.event",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["eventName"] = ActivateEventName,
                });
        }
        else
        {
            unixSocket = NativeHostUnixActivationSocket.StartListener(NativeHostUnixActivationSocket.ResolveDefaultSocketPath(), logger);
        }

        // On Windows the returned map is stored in the instance so the name stays published; off
        // Windows the file is written and null comes back. File errors here are not caught and
        // leave TryAcquirePrimary.
        MemoryMappedFile? primaryPidMap = PublishPrimaryProcessId(Environment.ProcessId, logger);
        logger.LogDebugLazy(
            () => "Primary NativeHost instance acquired",
            eventName: "clientsv2.native.singleinstance.acquire.primary",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["pid"] = Environment.ProcessId,
                ["activationMechanism"] = OperatingSystem.IsWindows() ? "event" : "unix-socket",
            });

        return new NativeHostSingleInstance(mutex, activateEvent, unixSocket, primaryPidMap);
    }

    public static void SpawnActivateProcess(ICtLogger logger)
    {
        // When the executable path is unknown, no helper is spawned and the second launch just
        // returns null without signaling.
        var processPath = Environment.ProcessPath;
        if (string.IsNullOrWhiteSpace(processPath))
        {
            logger.LogDebug("Skipped activate spawn — ProcessPath unavailable", eventName: "clientsv2.native.activate.spawn.skipped");
            return;
        }

        try
        {
            // The helper receives only --activate; the arguments of the second launch are not
            // forwarded.
            var startInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = processPath,
                Arguments = ActivateArgument,
                UseShellExecute = true,
            };
            System.Diagnostics.Process.Start(startInfo);
            logger.LogInfo("Spawned activate helper process", eventName: "clientsv2.native.activate.spawn");
        }
        catch (Exception ex)
        {
            // Failure is logged and swallowed; TryAcquirePrimary still returns null.
            logger.LogError(ex, "Failed to spawn activate helper process", eventName: "clientsv2.native.activate.spawn.failed");
        }
    }

    public void StartActivationListener(Func<PhotinoWindow?> getMainWindow, ICtLogger logger)
    {
        // Run on the thread pool because both loops block in timed waits; the task is kept so
        // Dispose can wait for it.
        _listenerTask = Task.Run(() => ListenForActivateAsync(getMainWindow, logger, _cts.Token));
    }

    private async Task ListenForActivateAsync(Func<PhotinoWindow?> getMainWindow, ICtLogger logger, CancellationToken ct)
    {
        // If neither channel is set, the task completes at once and no activations are handled.
        if (_activateEvent is not null)
        {
            await ListenForWindowsActivateAsync(getMainWindow, logger, ct).ConfigureAwait(false);
            return;
        }

        if (_unixActivationSocket is not null)
        {
            await ListenForUnixActivateAsync(getMainWindow, logger, ct).ConfigureAwait(false);
        }
    }

    private async Task ListenForWindowsActivateAsync(Func<PhotinoWindow?> getMainWindow, ICtLogger logger, CancellationToken ct)
    {
        while (!ct.IsCancellationRequested)
        {
            try
            {
                // A 500 ms timed wait lets the loop re-check cancellation about twice a second; a
                // timeout just loops again.
                if (!_activateEvent!.WaitOne(TimeSpan.FromMilliseconds(500)))
                {
                    continue;
                }
            }
            catch (ObjectDisposedException) when (ct.IsCancellationRequested)
            {
                // Dispose may dispose the event while the wait is in progress; that exception ends
                // the loop only once cancellation is requested, otherwise it faults the task.
                break;
            }

            logger.LogDebugLazy(() => "Windows activation event received", eventName: "clientsv2.native.singleinstance.activate.received");
            // getMainWindow is called on each signal, so a window created after the listener
            // started is used; a null result is passed on unchanged.
            await BringToForegroundFromListenerAsync(getMainWindow(), logger).ConfigureAwait(false);
        }
    }

    private async Task ListenForUnixActivateAsync(Func<PhotinoWindow?> getMainWindow, ICtLogger logger, CancellationToken ct)
    {
        while (!ct.IsCancellationRequested)
        {
            // False means no activation was accepted within this 500 ms slice, so cancellation is
            // checked again.
            if (!_unixActivationSocket!.TryAcceptActivation(ct, TimeSpan.FromMilliseconds(500)))
            {
                continue;
            }

            await BringToForegroundFromListenerAsync(getMainWindow(), logger).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Both loops share this call, passing the "clientsv2.native.activate" string to the foreground
    /// helper.
    /// </summary>
    private static Task BringToForegroundFromListenerAsync(PhotinoWindow? window, ICtLogger logger) =>
        NativeHostPhotinoForeground.TryBringToForegroundAsync(window, logger, "clientsv2.native.activate");

    internal static bool TryReadPrimaryProcessId(out int processId)
    {
        processId = 0;
        if (!OperatingSystem.IsWindows())
        {
            return TryReadPrimaryProcessIdFromFile(out processId);
        }

        try
        {
            // Opened read-only; a missing map throws FileNotFoundException, and both caught
            // exceptions mean no primary has published.
            using var map = MemoryMappedFile.OpenExisting(PrimaryPidMapName, MemoryMappedFileRights.Read);
            using var accessor = map.CreateViewAccessor(0, PrimaryPidMapBytes, MemoryMappedFileAccess.Read);
            processId = accessor.ReadInt32(0);
            // Zero or negative counts as not published, so a mapping that holds 0 yields false.
            return processId > 0;
        }
        catch (FileNotFoundException)
        {
            return false;
        }
        catch (WaitHandleCannotBeOpenedException)
        {
            return false;
        }
    }

    /// <summary>
    /// Resolves to primary.pid under the brand's roaming root inside the user's ApplicationData
    /// folder.
    /// </summary>
    private static string ResolvePrimaryPidFilePath() =>
        Path.Combine(
            ClientsV2MelvotecMode.Current.Brand.NativeRoamingRoot(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)),
            "primary.pid");

    private static bool TryReadPrimaryProcessIdFromFile(out int processId)
    {
        processId = 0;
        var pidPath = ResolvePrimaryPidFilePath();
        if (!File.Exists(pidPath))
        {
            return false;
        }

        try
        {
            // Trim drops surrounding whitespace such as a trailing newline: "1234\n" gives 1234
            // and true, while "0", "abc" or any read exception give false.
            return int.TryParse(File.ReadAllText(pidPath).Trim(), out processId) && processId > 0;
        }
        catch
        {
            return false;
        }
    }

    private static MemoryMappedFile? PublishPrimaryProcessId(int processId, ICtLogger? logger = null)
    {
        if (!OperatingSystem.IsWindows())
        {
            var pidPath = ResolvePrimaryPidFilePath();
            // The roaming root may not exist yet, so it is created first; WriteAllText replaces
            // any file already present.
            Directory.CreateDirectory(Path.GetDirectoryName(pidPath)!);
            File.WriteAllText(pidPath, processId.ToString());
            logger?.LogDebugLazy(
                () => "Primary PID published to file",
                eventName: "clientsv2.native.singleinstance.pidfile.publish",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["pid"] = processId,
                    ["pidFilePath"] = pidPath,
                });
            return null;
        }

        // CreateOrOpen reuses a mapping of this name if one already exists instead of failing.
        var map = MemoryMappedFile.CreateOrOpen(
            PrimaryPidMapName,
            PrimaryPidMapBytes,
            MemoryMappedFileAccess.ReadWrite);
        // Only the view accessor is disposed here; the map itself is returned open to the caller.
        using var accessor = map.CreateViewAccessor(0, PrimaryPidMapBytes, MemoryMappedFileAccess.ReadWrite);
        accessor.Write(0, processId);
        return map;
    }

    public void Dispose()
    {
        // A second Dispose call sees the cancelled token and does nothing.
        if (_cts.IsCancellationRequested)
        {
            return;
        }

        _cts.Cancel();

        try
        {
            // Waits at most 2 s, about four 500 ms polls; a faulted task's exception is swallowed,
            // and teardown continues even if the loop is still running.
            _listenerTask?.Wait(TimeSpan.FromSeconds(2));
        }
        catch
        {
        }

        // Channels are disposed only after cancellation, which is what lets the Windows loop treat
        // ObjectDisposedException as a normal exit.
        _activateEvent?.Dispose();
        _unixActivationSocket?.Dispose();

        _primaryPidMap?.Dispose();

        // Only off Windows is there a pid file to remove; on Windows disposing the map is the
        // cleanup.
        if (!OperatingSystem.IsWindows())
        {
            TryDeletePrimaryPidFile();
        }

        // The mutex handle is closed after the channel and id store are gone.
        _mutex.Dispose();
        _cts.Dispose();
    }

    private static void TryDeletePrimaryPidFile()
    {
        try
        {
            var pidPath = ResolvePrimaryPidFilePath();
            // Any error while deleting is ignored, so Dispose does not throw from here.
            if (File.Exists(pidPath))
            {
                File.Delete(pidPath);
            }
        }
        catch
        {
        }
    }
}
