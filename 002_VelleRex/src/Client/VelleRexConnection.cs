/*
 * Declares client configuration types: transport options for an edge session client, file upload
 * limits as a record, and a mapping from hub callback names to hub states.
 */
using System.Runtime.CompilerServices;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Microsoft.AspNetCore.SignalR.Client;
using VelleRex.Proto.Edge.V1;

namespace VelleRex.Client;

public sealed class VelleRexEdgeSessionClientOptions
{
    public HttpMessageHandler? HttpMessageHandler { get; init; }

    public bool DisposeHttpMessageHandler { get; init; }

    public Uri? NativeGrpcBaseUrl { get; init; }

    public bool Passive { get; init; }

    /// <summary>
    /// Defaults to gRPC-Web only when running in a browser, and to native gRPC otherwise.
    /// </summary>
    public bool UseGrpcWeb { get; init; } = OperatingSystem.IsBrowser();
}

public sealed record VelleRexFileUploadSettings(
    bool AllowAllFileTypes,
    int MediaRetentionDays,
    long MaxUploadBytes,
    IReadOnlyList<string> AllowedExtensions);

public static class VelleRexHubStateMap
{
    /// <summary>
    /// Through nameof, each constant's value equals its own identifier, so "Reconnecting" is the
    /// string matched.
    /// </summary>
    public const string Reconnecting = nameof(Reconnecting);
    public const string Reconnected = nameof(Reconnected);
    public const string Closed = nameof(Closed);

    /// <summary>
    /// Matches exact callback names, so "Closed" gives VelleRexHubState.Closed. Any other name,
    /// including a different casing, throws ArgumentOutOfRangeException.
    /// </summary>
    public static VelleRex.Client.VelleRexHubState FromCallback(string callbackName) => callbackName switch
    {
        Reconnecting => VelleRex.Client.VelleRexHubState.Reconnecting,
        Reconnected => VelleRex.Client.VelleRexHubState.Reconnected,
        Closed => VelleRex.Client.VelleRexHubState.Closed,
        _ => throw new ArgumentOutOfRangeException(nameof(callbackName), callbackName, "Unknown hub callback.")
    };
}
