/*
 * Builds and caches the gRPC call pipeline the client uses to reach the configured server. The
 * Invoker property creates an invoker through _buildInvoker on first use. _buildInvoker reuses or
 * recreates the GrpcChannel from _buildChannel and wraps it in interceptors that stamp
 * _lastRequestDate and add language and bearer metadata. _channel, _channelAddress and
 * _lastRequestDate are the shared state: a changed server URL, or enough idle time, makes the next
 * Invoker read rebuild the invoker and, if idle long enough, the channel.
 * ServiceHandlerConfiguration chooses gRPC-Web or native transport and may add a logging
 * interceptor.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using LorviZo.Config;
using LorviZo.Net;
using LorviZo.Services.Interceptors;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Microsoft.Extensions.DependencyInjection;

namespace LorviZo.Services;

public class ServiceHandler : IDisposable
{
    private readonly LocaleService _localeService;

    /// <summary>
    /// Dispose disposes only this client.
    /// </summary>
    public readonly HttpClient HttpClient = new();
    private readonly ICtLogger? _logger;
    private GrpcChannel? _channel;
    /// <summary>
    /// Server URL the current channel was built for, compared case-insensitively with
    /// ConfigurationProvider.ServerUrl to spot a changed endpoint.
    /// </summary>
    private string? _channelAddress;
    private ServiceHandlerConfiguration _configuration;
    private CallInvoker? _invoker;
    /// <summary>
    /// Start time of the latest call, set by an interceptor; it starts at construction, so a new
    /// handler counts as recently used.
    /// </summary>
    private DateTime _lastRequestDate = DateTime.UtcNow;

    public ServiceHandler(LocaleService localeService, ServiceHandlerConfiguration configuration,
        ICtLogger? logger = null)
    {
        _localeService = localeService;
        _configuration = configuration;
        _logger = logger;
    }

    public OAuthClient? SubApp
    {
        get { return _configuration.SubApp; }
    }

    public CallInvoker Invoker
    {
        get
        {
            // The first read builds the invoker. It is rebuilt when the URL no longer matches or
            // no call has started for five minutes. For example, a last call six minutes ago
            // triggers a rebuild, and because that also passes _buildInvoker's four-minute limit,
            // a new channel is made too. A gap of 4.5 minutes rebuilds nothing, since only this
            // five-minute check calls _buildInvoker after the first read.
            _invoker ??= _buildInvoker();

            // Check cache
            if (!string.Equals(_channelAddress, ConfigurationProvider.ServerUrl, StringComparison.OrdinalIgnoreCase) ||
                _lastRequestDate <= DateTime.UtcNow - TimeSpan.FromMinutes(5))
                _invoker = _buildInvoker();

            return _invoker;
        }
    }

    private GrpcChannel _buildChannel()
    {
        // gRPC-Web wraps a plain HttpClientHandler, so calls travel as gRPC-Web requests rather
        // than native HTTP/2 gRPC.
        if (_configuration.UseGrpcWeb)
        {
            var webHttpHandler = new HttpClientHandler();
            var handler = new GrpcWebHandler(GrpcWebMode.GrpcWeb, webHttpHandler);
            // Recorded so Invoker and _buildInvoker can detect a later change of ServerUrl.
            _channelAddress = ConfigurationProvider.ServerUrl;
            return GrpcChannel.ForAddress(new Uri(ConfigurationProvider.ServerUrl), new GrpcChannelOptions
            {
                MaxSendMessageSize = ServerConfigData.MaxRequestSizeBytes,
                MaxReceiveMessageSize = ServerConfigData.MaxRequestSizeBytes,
                HttpHandler = handler
            });
        }

        // Native gRPC. On Android an explicit ConnectCallback opens the TCP socket.

        var address = new Uri(ConfigurationProvider.ServerUrl);
        _channelAddress = ConfigurationProvider.ServerUrl;

        HttpMessageHandler? httpHandler = null;

        // On other platforms httpHandler stays null, and GrpcChannel uses its default handler.
        if (OperatingSystem.IsAndroid())
            httpHandler = new SocketsHttpHandler
            {
                ConnectCallback = async (context, cancellationToken) =>
                {
                    // NoDelay avoids Nagle's algorithm stalling small gRPC frames.
                    var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                    try
                    {
                        await socket.ConnectAsync(context.DnsEndPoint, cancellationToken)
                            .ConfigureAwait(false);
                        // With ownsSocket set, disposing the stream also closes the socket.
                        return new NetworkStream(socket, ownsSocket: true);
                    }
                    catch
                    {
                        // A failed or cancelled connect releases the unconnected socket before the
                        // exception propagates.
                        socket.Dispose();
                        throw;
                    }
                }
            };

        // The lazy delegates build the message and data dictionary only when the logger evaluates
        // them; "default" is logged when no custom handler was set.
        _logger?.LogDebugLazy(() =>
                $"gRPC channel target {address.Host}:{address.Port}",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["host"] = address.Host,
                ["port"] = address.Port,
                ["handler"] = httpHandler?.GetType().Name ?? "default"
            }, eventName: "clientlib.grpc.channel.target");

        return GrpcChannel.ForAddress(address, new GrpcChannelOptions
        {
            MaxSendMessageSize = ServerConfigData.MaxRequestSizeBytes,
            MaxReceiveMessageSize = ServerConfigData.MaxRequestSizeBytes,
            HttpHandler = httpHandler
        });
    }

    /// <summary>
    ///     Builds GrpcChannelOptions for the native gRPC path.
    ///     Exposed for testing.
    /// </summary>
    internal static GrpcChannelOptions BuildNativeChannelOptions()
    {
        // Follows _buildChannel's platform choice with no real connect path: on Android, the
        // ConnectCallback throws; elsewhere the handler stays null.
        HttpMessageHandler? httpHandler = null;

        if (OperatingSystem.IsAndroid())
            httpHandler = new SocketsHttpHandler
            {
                ConnectCallback = (_, _) =>
                    throw new InvalidOperationException("test only")
            };

        return new GrpcChannelOptions { HttpHandler = httpHandler };
    }

    private CallInvoker _buildInvoker()
    {
        // The channel is reused unless none exists, the URL changed, or the last call started more
        // than four minutes ago.
        if (_channel == null || !string.Equals(_channelAddress, ConfigurationProvider.ServerUrl,
                StringComparison.OrdinalIgnoreCase) ||
            _lastRequestDate < DateTime.UtcNow - TimeSpan.FromMinutes(4))
            _channel = _buildChannel();

        // Each Intercept wraps the invoker before it, so interceptors added later run first; these
        // metadata interceptors run on every call.
        CallInvoker invoker = _channel
            .Intercept(new BaseInterceptor())
            .Intercept(x =>
            {
                // Stamped per call; this value feeds the idle checks here and in Invoker.
                _lastRequestDate = DateTime.UtcNow;
                return x;
            })
            .Intercept(x =>
            {
                try
                {
                    // Sends the current language's enum name as the ct-client-lang header.
                    x.Add("ct-client-lang", Enum.GetName(_localeService.CurrentLanguage)!);
                    return x;
                }
                catch (Exception)
                {
                    throw;
                }
            })
            .Intercept(x =>
            {
                try
                {
                    // The session is resolved per call from the shared provider; if that or ToJson
                    // throws, the call goes ahead without ct-bearer.
                    var session = SharedServiceProvider.Provider.GetService<SessionService>()!;
                    if (session.Bearer != null) x.Add("ct-bearer", session.Bearer.ToJson());

                    return x;
                }
                catch (Exception)
                {
                    return x;
                }
            });

        // The logging interceptor is applied last, so it wraps the whole chain.
        var factory = _configuration.RpcLoggingInterceptorFactory;
        if (factory != null)
            invoker = invoker.Intercept(factory());

        return invoker;
    }

    public void Dispose()
    {
        HttpClient.Dispose();
    }
}

public class ServiceHandlerConfiguration
{
    /// <summary>
    /// True selects the gRPC-Web branch in _buildChannel; false uses native gRPC.
    /// </summary>
    public bool UseGrpcWeb { get; init; }

    /// <summary>
    ///     Factory for the per-RPC logging interceptor. When null, no logging interceptor is attached.
    /// </summary>
    public Func<Interceptor>? RpcLoggingInterceptorFactory { get; init; }

    public OAuthClient? SubApp { get; init; }
}
