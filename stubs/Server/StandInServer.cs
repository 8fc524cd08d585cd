// Stand-in for the back-ends the client reaches, which cannot be had here: the main API (gRPC, in Dev
// http://localhost:18940, and its HTTP origin http://localhost:18941, e.g. batch-scan uploads
// PUT /api/batch-bill-scans/uploads/{n}), the office API (gRPC, http://localhost:18946, and its files host
// http://127.0.0.1:18949: PUT /api/drive/upload-jobs/{jobId}/chunks/{index}) and the
// VelleRex edge (gRPC session/permissions/media, SignalR hub /hubs/chat, POST /api/uploads then PUT) and the
// customer portal (Dev http://localhost:18942: JSON posted to /api/..., e.g. /api/Support/OpenTicket). Files
// uploaded through any route or RPC are served back at GET /api/files/{id}.
// Everything listens on loopback; every port serves every generated service (gRPC and gRPC-Web) and the
// HTTP routes. Start it with `dotnet run --project stubs/Server` (settings in appsettings.json, override on
// the command line, e.g. --StandIn:EdgePort=18948), or in-process from tests with StartAsync().
using System.Buffers;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Grpc.AspNetCore.Server.Model;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Server.Kestrel.Core.Features;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace StandInServer;

public sealed class StandInServer : IAsyncDisposable
{
    private readonly WebApplication _app;

    private StandInServer(WebApplication app, Backend backend, string bindAddress, int mainGrpcPort, int mainHttpPort, int officeGrpcPort, int edgePort, int officeHttpPort, int portalPort)
    {
        _app = app;
        Backend = backend;
        MainGrpcUrl = $"http://{bindAddress}:{mainGrpcPort}";
        MainHttpUrl = $"http://{bindAddress}:{mainHttpPort}";
        OfficeGrpcUrl = $"http://{bindAddress}:{officeGrpcPort}";
        EdgeUrl = $"http://{bindAddress}:{edgePort}";
        OfficeHttpUrl = $"http://{bindAddress}:{officeHttpPort}";
        PortalUrl = $"http://{bindAddress}:{portalPort}";
    }

    /// <summary>What the client's ConfigurationProvider.ServerUrl points at.</summary>
    public string MainGrpcUrl { get; }
    public string MainHttpUrl { get; }
    /// <summary>What OfficeConfigurationProvider.OfficeServerUrl points at.</summary>
    public string OfficeGrpcUrl { get; }
    /// <summary>Handed out as the hostname / native gRPC URL of every VelleRex server record.</summary>
    public string EdgeUrl { get; }
    /// <summary>What OfficeConfigurationProvider.OfficeNativeHttpBaseUrl points at (Drive upload chunks).</summary>
    public string OfficeHttpUrl { get; }
    /// <summary>What AppUrlResolver.CustomerPortalUrl points at (fixed in Dev: http://localhost:18942).</summary>
    public string PortalUrl { get; }
    public Backend Backend { get; }

    public static async Task Main(string[] args)
    {
        var config = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true)
            .AddCommandLine(args)
            .Build();
        var s = config.GetSection("StandIn");
        await using var server = await StartAsync(
            s.GetValue("MainGrpcPort", 18940), s.GetValue("MainHttpPort", 18941), s.GetValue("OfficeGrpcPort", 18946),
            s.GetValue("EdgePort", 18948), s["BindAddress"] ?? "127.0.0.1", config, s.GetValue("OfficeHttpPort", 18949), s.GetValue("PortalPort", 18942));
        Console.WriteLine($"Stand-in server: main {server.MainGrpcUrl} (HTTP {server.MainHttpUrl}), office {server.OfficeGrpcUrl} (HTTP {server.OfficeHttpUrl}), edge {server.EdgeUrl}, portal {server.PortalUrl}. Ctrl+C stops it.");
        await server._app.WaitForShutdownAsync();
    }

    /// <summary>
    /// Starts the stand-in in this process. A port of 0 takes a free loopback port.
    /// </summary>
    public static async Task<StandInServer> StartAsync(
        int mainGrpcPort = 0, int mainHttpPort = 0, int officeGrpcPort = 0, int edgePort = 0,
        string bindAddress = "127.0.0.1", IConfiguration? configuration = null, int officeHttpPort = 0, int portalPort = 0)
    {
        var address = IPAddress.Parse(bindAddress);
        int[] ports = [FreePort(address, mainGrpcPort), FreePort(address, mainHttpPort), FreePort(address, officeGrpcPort), FreePort(address, edgePort), FreePort(address, officeHttpPort), FreePort(address, portalPort)];
        var backend = new Backend($"http://{bindAddress}:{ports[3]}");

        var builder = WebApplication.CreateSlimBuilder();
        if (configuration is not null)
            builder.Configuration.AddConfiguration(configuration);
        else
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
        // Kestrel's warning that cleartext HTTP/2 is off does not hold here (see SniffHttp2Async).
        builder.Logging.AddFilter("Microsoft.AspNetCore.Server.Kestrel", LogLevel.Error);
        builder.WebHost.ConfigureKestrel(k =>
        {
            // Prior-knowledge HTTP/2 connections are marked as negotiated; their requests still say http.
            k.AllowAlternateSchemes = true;
            // Cleartext HTTP/1.1 and HTTP/2 (prior knowledge) on each port: gRPC, SignalR and plain HTTP alike.
            foreach (var port in ports.Distinct())
                k.Listen(address, port, o =>
                {
                    o.Protocols = HttpProtocols.Http1AndHttp2;
                    o.Use(next => async connection =>
                    {
                        await SniffHttp2Async(connection);
                        await next(connection);
                    });
                });
        });
        builder.Services.AddSingleton(backend);
        builder.Services.AddGrpc(o => o.EnableDetailedErrors = true);
        builder.Services.TryAddEnumerable(ServiceDescriptor.Singleton<IServiceMethodProvider<GeneratedServices>, GeneratedServices.MethodProvider>());
        builder.Services.AddSignalR();

        var app = builder.Build();
        app.UseWebSockets();
        app.UseGrpcWeb(new GrpcWebOptions { DefaultEnabled = true });
        app.MapGrpcService<GeneratedServices>();
        app.MapHub<ChatHub>("/hubs/chat");
        MapUploads(app, backend);
        Backend.MapAuthorize(app, backend);
        await app.StartAsync();
        return new StandInServer(app, backend, bindAddress, ports[0], ports[1], ports[2], ports[3], ports[4], ports[5]);
    }

    private static void MapUploads(WebApplication app, Backend backend)
    {
        // Main API: batch bill-scan file upload; the file is kept under a temporary id.
        app.MapPut("/api/batch-bill-scans/uploads/{fileNumber:int}", async (int fileNumber, int fileFormat, HttpRequest request) =>
        {
            var id = Guid.NewGuid();
            backend.Files[id] = (request.ContentType, await ReadAllAsync(request));
            return Results.Json(new { tempFileId = id, fileFormat });
        });
        // Files uploaded through any route or RPC, by id (the url a read of an uploaded file answers).
        app.MapGet("/api/files/{id:guid}", (Guid id) =>
            backend.Files.TryGetValue(id, out var file) ? Results.Bytes(file.Bytes, file.ContentType ?? "application/octet-stream") : Results.NotFound());
        // Customer portal: the JSON posted to any other /api path is kept and echoed back.
        app.MapPost("/api/{**path}", async (string path, HttpRequest request) =>
        {
            var body = await request.ReadFromJsonAsync<System.Text.Json.JsonElement>();
            backend.PortalPosts.Enqueue((path, body));
            return Results.Json(body);
        });
        // Edge: register an upload (JSON: channelId, byteLength, fileName, contentType), then PUT its bytes.
        app.MapPost("/api/uploads", async (HttpRequest request) =>
        {
            var upload = await request.ReadFromJsonAsync<EdgeUpload>() ?? new EdgeUpload(Guid.Empty, 0, null, null);
            var id = Guid.NewGuid();
            backend.EdgeUploads[id] = upload;
            return Results.Json(new { id });
        });
        app.MapPut("/api/uploads/{id:guid}", async (Guid id, HttpRequest request) =>
        {
            if (!backend.EdgeUploads.TryGetValue(id, out var upload))
                return Results.NotFound("Unknown upload id.");
            var mediaType = upload.ContentType ?? request.ContentType ?? "application/octet-stream";
            backend.Files[id] = (mediaType, await ReadAllAsync(request));
            return Results.Json(new { id, mediaType });
        });
        // Office files host: Drive upload-job chunks, in order; the bytes so far are kept as the job's file, named by the job id.
        app.MapPut("/api/drive/upload-jobs/{jobId}/chunks/{index:int}", async (string jobId, int index, HttpRequest request) =>
        {
            var sent = await ReadAllAsync(request);
            backend.Files.AddOrUpdate(Backend.FileKey(jobId), (request.ContentType, sent),
                (_, kept) => (kept.ContentType, index == 0 ? sent : [.. kept.Bytes, .. sent]));
            return Results.Json(new { fileId = jobId, index });
        });
    }

    private static async Task<byte[]> ReadAllAsync(HttpRequest request)
    {
        using var buffer = new MemoryStream();
        await request.Body.CopyToAsync(buffer);
        return buffer.ToArray();
    }

    private static readonly byte[] Http2Preface = "PRI * HTTP/2.0"u8.ToArray();

    /// <summary>
    /// Kestrel speaks only HTTP/1.1 on a cleartext port that allows both; a connection that opens with the
    /// HTTP/2 preface is marked as having negotiated h2, so it is served as HTTP/2.
    /// </summary>
    private static async Task SniffHttp2Async(ConnectionContext connection)
    {
        var input = connection.Transport.Input;
        while (true)
        {
            var result = await input.ReadAsync();
            var head = result.Buffer.Slice(0, Math.Min(result.Buffer.Length, Http2Preface.Length)).ToArray();
            input.AdvanceTo(result.Buffer.Start, head.Length < Http2Preface.Length ? result.Buffer.End : result.Buffer.Start);
            if (!head.AsSpan().SequenceEqual(Http2Preface.AsSpan(0, head.Length)) || result.IsCompleted)
                return;
            if (head.Length == Http2Preface.Length)
            {
                connection.Features.Set<ITlsConnectionFeature>(new PriorKnowledgeHttp2());
                connection.Features.Set<ITlsApplicationProtocolFeature>(new PriorKnowledgeHttp2());
                return;
            }
        }
    }

    private sealed class PriorKnowledgeHttp2 : ITlsConnectionFeature, ITlsApplicationProtocolFeature
    {
        public X509Certificate2? ClientCertificate { get; set; }
        public ReadOnlyMemory<byte> ApplicationProtocol => SslApplicationProtocol.Http2.Protocol;
        public Task<X509Certificate2?> GetClientCertificateAsync(CancellationToken cancellationToken) => Task.FromResult<X509Certificate2?>(null);
    }

    private static int FreePort(IPAddress address, int port)
    {
        if (port != 0)
            return port;
        using var probe = new TcpListener(address, 0);
        probe.Start();
        return ((IPEndPoint)probe.LocalEndpoint).Port;
    }

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
    }
}

public sealed record EdgeUpload(Guid ChannelId, long ByteLength, string? FileName, string? ContentType);
