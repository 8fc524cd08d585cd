/*
 * Builds the client's service graph once: it applies environment and server configuration, creates
 * the session, auth, server and office services, and registers them in a type-keyed container
 * installed as SharedServiceProvider.Provider. It then restores the locale and a stored bearer.
 * ApplyOfficeHostConfiguration can run before or after EnsureInitialized. Run before, it sets
 * _officeHostApplied so init keeps the host's office origin. Run after, it drops the office
 * channel when the origin or transport changed. The service properties stay null until
 * EnsureInitialized has constructed them.
 */
using LorviZo.Config;
using LorviZo.Net;
using LorviZo.Net.MessagePipe;
using LorviZo.Services;
using BrivaLor.Config;
using BrivaLor.Services;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Locales;
using ValnoNor.ClientsV2.ClientLib.Office;
using ValnoNor.ClientsV2.ClientLib.Storage;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

public sealed class ClientsV2ClientBootstrap
{
    /// <summary>
    /// The lock is static, so it serializes initialization across every bootstrap instance, while
    /// _initialized belongs to each instance and lets each one build its graph once.
    /// </summary>
    private static readonly object InitGate = new();
    private bool _initialized;
    private bool _officeHostApplied;

    public ClientsV2ClientBootstrap(ICtLogger logger, ICtLocalStorageService? localStorage = null)
    {
        Logger = logger;
        LocalStorage = localStorage ?? new ClientsV2InMemoryLocalStorage();
        Hub = ClientsV2UiEventHub.Default;
    }

    public ICtLogger Logger { get; }
    public ICtLocalStorageService LocalStorage { get; }
    public ClientsV2UiEventHub Hub { get; }

    public CtSharedEventsService SharedEvents { get; private set; } = null!;
    public AuthService Auth { get; private set; } = null!;
    public SessionService Session { get; private set; } = null!;
    public ServerService Server { get; private set; } = null!;
    public LocaleService Locales { get; private set; } = null!;
    public ServiceHandler Handler { get; private set; } = null!;
    public OfficeCoreService OfficeCore { get; private set; } = null!;
    public OfficeDriveService OfficeDrive { get; private set; } = null!;
    public OfficeTasksService OfficeTasks { get; private set; } = null!;
    public OfficeVelleRexService OfficeVelleRex { get; private set; } = null!;
    public OfficeBookingsService OfficeBookings { get; private set; } = null!;
    public OfficeServiceHandler OfficeHandler { get; private set; } = null!;
    public PortalService Portal { get; private set; } = null!;
    public AccountManager Accounts { get; private set; } = null!;

    public void EnsureInitialized()
    {
        lock (InitGate)
        {
            // _initialized is set only at the very end, so if any construction step outside the
            // two storage try blocks throws, the next call reruns the whole sequence.
            if (_initialized)
            {
                return;
            }

            ClientsV2AppEnvBootstrap.ApplyFromBakedAppMode();
            // If the baked app mode left no server URL, configuration falls back to Dev on Desktop
            // so the handlers below have an origin.
            if (string.IsNullOrEmpty(ConfigurationProvider.ServerUrl))
            {
                ConfigurationProvider.ApplyConfiguration(AppEnvMode.Dev, AppPlatform.Desktop);
            }

            var services = new ClientsV2WasmServiceProvider();
            services.Register<ICtLocalStorageService>(LocalStorage);
            Locales = new LocaleService();
            services.Register(Locales);
            services.Register(Logger);
            // The provider is installed before the later registrations, but it is the same
            // dictionary instance, so services added further down are still visible through it. A
            // second bootstrap instance initializing would replace this global provider.
            SharedServiceProvider.Provider = services;

            SharedEvents = new CtSharedEventsService();
            var pipe = new CtMessagePipe();
            var handler = new ServiceHandler(
                Locales,
                new ServiceHandlerConfiguration
                {
                    UseGrpcWeb = OperatingSystem.IsBrowser(),
                    RpcLoggingInterceptorFactory = () => new ClientsV2GrpcLoggingInterceptor(Logger),
                    SubApp = ClientsV2MelvotecMode.Current.ToOAuthClient()
                },
                Logger);
            var sessionData = new SessionDataService(LocalStorage);
            var clientCache = new ClientCacheService();
            Handler = handler;
            // Construction order matters: Server needs the handler and session data, Session needs
            // Server, and Auth needs Session.
            Server = new ServerService(handler, Locales, sessionData, SharedEvents, clientCache, Logger);
            Session = new SessionService(SharedEvents, LocalStorage, Server, sessionData, Locales, pipe);
            Auth = new AuthService(SharedEvents, handler, Locales, Session, LocalStorage, Logger);

            var officeUseGrpcWeb = OfficeConfigurationProvider.ResolveUseGrpcWeb(
                ConfigurationProvider.AppEnvMode,
                OperatingSystem.IsBrowser());
            // Default office configuration is applied only when neither the static host config nor
            // this instance's ApplyOfficeHostConfiguration has already set an office origin, so an
            // earlier host call is not overwritten.
            if (!ClientsV2HostApiConfig.IsApplied && !_officeHostApplied)
            {
                OfficeConfigurationProvider.ApplyConfiguration(
                    ConfigurationProvider.AppEnvMode,
                    officeUseGrpcWeb,
                    explicitOfficeServerUrl: null);
            }

            OfficeHandler = new OfficeServiceHandler(new OfficeServiceHandlerConfiguration
            {
                UseGrpcWeb = officeUseGrpcWeb,
                SessionAccessor = () => new ClientsV2OfficeSessionBridge(Session)
            });
            OfficeCore = new OfficeCoreService(OfficeHandler);
            OfficeDrive = new OfficeDriveService(OfficeHandler);
            OfficeTasks = new OfficeTasksService(OfficeHandler);
            OfficeVelleRex = new OfficeVelleRexService(OfficeHandler);
            OfficeBookings = new OfficeBookingsService(OfficeHandler);

            services.Register(SharedEvents);
            services.Register(pipe);
            services.Register(handler);
            services.Register(sessionData);
            services.Register(Server);
            services.Register(Session);
            services.Register(Auth);
            services.Register(new PortalService());
            Accounts = new AccountManager();
            services.Register(Accounts);
            // Portal is read back from the container, so it is the same instance registered a few
            // lines above.
            Portal = services.GetService<PortalService>();

            new ClientsV2SharedEventsBridge(SharedEvents, Hub).Attach();
            try
            {
                // Storage failures here and in the bearer restore are logged under the same event
                // name and swallowed, so initialization still completes and _initialized is set.
                new ClientsV2LocaleService(this).InitializeFromStorage();
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "Local storage failed during locale restore; continuing.",
                    new Dictionary<string, object?> { ["exceptionType"] = ex.GetType().FullName },
                    "clientsv2.bootstrap.storage.failed");
            }

            try
            {
                TryRestorePersistedBearer();
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "Local storage failed during bearer restore; continuing signed out.",
                    new Dictionary<string, object?> { ["exceptionType"] = ex.GetType().FullName },
                    "clientsv2.bootstrap.storage.failed");
            }

            _initialized = true;
        }
    }

    /// <summary>Applies the browser-host office API origin without re-running full client init.</summary>
    public void ApplyOfficeHostConfiguration(string? officeServerUrl = null, string? filesPublicBase = null)
    {
        var mode = ConfigurationProvider.AppEnvMode;
        var useGrpcWeb = OfficeConfigurationProvider.ResolveUseGrpcWeb(mode, OperatingSystem.IsBrowser());
        var previousUrl = OfficeConfigurationProvider.OfficeServerUrl;
        var previousGrpcWeb = OfficeConfigurationProvider.UseGrpcWeb;

        var resolvedOfficeServerUrl = ClientsV2HostApiConfig.ResolveOfficeServerUrl(officeServerUrl);
        OfficeConfigurationProvider.ApplyConfiguration(mode, useGrpcWeb, resolvedOfficeServerUrl, null);
        // This flag is recorded even before init, so a later EnsureInitialized skips its default
        // office configuration.
        _officeHostApplied = true;
        if (_initialized &&
            (!string.Equals(previousUrl, OfficeConfigurationProvider.OfficeServerUrl, StringComparison.OrdinalIgnoreCase) ||
             previousGrpcWeb != OfficeConfigurationProvider.UseGrpcWeb))
        {
            // Before init there is no handler yet; it is created later from the configuration
            // applied here.
            OfficeHandler?.InvalidateChannel();
        }
    }

    private void TryRestorePersistedBearer()
    {
        // A bearer that is already set takes precedence over the persisted one.
        if (Session.Bearer is not null)
        {
            return;
        }

        // The bearer is stored as JSON under 'CT-BEARER'; an absent or blank value leaves
        // Session.Bearer unset.
        var bearerJson = LocalStorage.Get("CT-BEARER");
        if (string.IsNullOrWhiteSpace(bearerJson))
        {
            return;
        }

        // A value that deserializes to null leaves the session untouched; a parse exception
        // propagates to EnsureInitialized, which logs it and continues signed out.
        var bearer = bearerJson.FromJson<Bearer>();
        if (bearer is not null)
        {
            Session.Bearer = bearer;
        }
    }
}
