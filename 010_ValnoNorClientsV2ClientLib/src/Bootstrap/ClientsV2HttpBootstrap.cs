using System.Net.Http;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Process-wide HTTP setup for clients that connect to plaintext native gRPC on loopback.
/// Required on Windows/.NET where HTTP/2-without-TLS is disabled by default and surfaces as
/// gRPC status: Unimplemented.
/// </summary>
public static class ClientsV2HttpBootstrap
{
    private static int _http2UnencryptedApplied;

    public static void EnsureHttp2UnencryptedSupport()
    {
        // Interlocked.Exchange makes only the first caller set the switch, even when calls race.
        // The switch needs to be set before HTTP handlers are created for it to take effect.
        if (Interlocked.Exchange(ref _http2UnencryptedApplied, 1) != 0)
        {
            return;
        }

        AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
    }
}
