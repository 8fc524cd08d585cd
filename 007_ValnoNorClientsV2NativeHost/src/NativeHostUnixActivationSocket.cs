using System.Net.Sockets;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Unix activation channel: the primary instance listens on a per-user Unix domain socket beside
/// its PID file, and an <c>--activate</c> launch connects to it to ask for the window.
/// </summary>
internal sealed class NativeHostUnixActivationSocket : IDisposable
{
    private readonly Socket _listener;
    private readonly string _socketPath;

    private NativeHostUnixActivationSocket(Socket listener, string socketPath)
    {
        _listener = listener;
        _socketPath = socketPath;
    }

    public static string ResolveDefaultSocketPath() =>
        Path.Combine(
            ClientsV2MelvotecMode.Current.Brand.NativeRoamingRoot(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)),
            "activate.sock");

    /// <summary>Connects once and sends one byte; false when no primary listens at the path.</summary>
    public static bool TrySignal(string socketPath, ICtLogger? logger)
    {
        try
        {
            using var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            socket.Connect(new UnixDomainSocketEndPoint(socketPath));
            socket.Send([1]);
            logger?.LogDebugLazy(() => "Unix activation socket signaled", eventName: "clientsv2.native.singleinstance.activate.signal");
            return true;
        }
        catch (SocketException ex)
        {
            logger?.LogDebugLazy(
                () => "Unix activation socket missing — no primary instance",
                dataLazy: () => new Dictionary<string, object?> { ["error"] = ex.SocketErrorCode.ToString() },
                eventName: "clientsv2.native.singleinstance.activate.missing");
            return false;
        }
    }

    /// <summary>
    /// Binds the socket for the primary instance. A file left at the path by an instance that
    /// crashed is removed first; the caller already holds the single-instance mutex.
    /// </summary>
    public static NativeHostUnixActivationSocket? StartListener(string socketPath, ICtLogger logger)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(socketPath)!);
            if (File.Exists(socketPath))
                File.Delete(socketPath);

            var listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            listener.Bind(new UnixDomainSocketEndPoint(socketPath));
            listener.Listen(4);
            logger.LogDebugLazy(
                () => "Unix activation socket listening",
                dataLazy: () => new Dictionary<string, object?> { ["socketPath"] = socketPath },
                eventName: "clientsv2.native.singleinstance.acquire.unix.socket");
            return new NativeHostUnixActivationSocket(listener, socketPath);
        }
        catch (Exception ex) when (ex is SocketException or IOException or UnauthorizedAccessException)
        {
            logger.LogError(ex, "Unix activation socket could not be opened", new Dictionary<string, object?>
            {
                ["socketPath"] = socketPath,
            }, "clientsv2.native.singleinstance.acquire.unix.socket.failed");
            return null;
        }
    }

    /// <summary>Waits up to <paramref name="timeout"/> for one activation; true when a launch connected.</summary>
    public bool TryAcceptActivation(CancellationToken ct, TimeSpan timeout)
    {
        try
        {
            if (ct.IsCancellationRequested || !_listener.Poll(timeout, SelectMode.SelectRead))
                return false;

            using var client = _listener.Accept();
            client.ReceiveTimeout = 1000;
            client.Receive(new byte[1]);
            return true;
        }
        catch (Exception ex) when (ex is SocketException or ObjectDisposedException)
        {
            return false;
        }
    }

    public void Dispose()
    {
        _listener.Dispose();
        try
        {
            File.Delete(_socketPath);
        }
        catch (IOException)
        {
        }
    }
}
