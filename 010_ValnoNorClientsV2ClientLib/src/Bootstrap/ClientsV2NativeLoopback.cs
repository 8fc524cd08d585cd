using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Dedicated loopback ports for native clients (headless gRPC + melvotec NativeLoop proxy).
/// Disjoint from Blazor Web UI dev ports <c>5288</c> / <c>5290</c>.
/// </summary>
public static class ClientsV2NativeLoopback
{
    /// <summary>
    /// These constants are not read here. The active port comes from the brand, so the constants
    /// and the brand's port must be kept in step by hand.
    /// </summary>
    public const int ValnoNorPort = 5289;
    public const int VelleRexAppPort = 5291;

    public static int Port => ClientsV2MelvotecMode.Current.Brand.NativeLoopbackPort;

    public static string BaseUrl => BaseUrlFor(Port);

    public static int PortFor(ClientsV2MelvotecModeId mode) =>
        ClientsV2MelvotecBrand.For(mode).NativeLoopbackPort;

    public static string BaseUrlFor(int port) => $"http://127.0.0.1:{port}";

    public static string BaseUrlFor(ClientsV2MelvotecModeId mode) => BaseUrlFor(PortFor(mode));
}
