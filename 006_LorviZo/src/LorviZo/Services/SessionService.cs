/*
 * Keeps login state and the bearer token in step with shared login events and pipe messages,
 * writing the bearer as JSON to local storage under "CT-BEARER" or clearing it there. The bearer,
 * user, namespace and language live in the shared SessionDataService, which the properties read
 * through. GetAndCacheSessionInfo fills that data from the server, and IsCurrentUserNamespaceAdmin
 * needs it filled first. Dispose removes the subscriptions made in the constructor.
 */
using LorviZo.Models;
using LorviZo.Net.MessagePipe;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;

namespace LorviZo.Services
{
    public class SessionService : IDisposable
    {
        private readonly CtSharedEventsService _sharedEvents;
        private readonly ICtLocalStorageService _ctLocalStorage;
        private readonly ServerService _server;
        private readonly EntityLocales _entityLocales;
        public readonly SessionDataService Data;

        private readonly CtMessagePipe _pipe;
        /// <summary>
        /// Handles returned by pipe registrations, kept so Dispose can unregister them.
        /// </summary>
        private CtPipeHandles _pipeHandles = [];

        public SessionService(
            CtSharedEventsService sharedEvents,
            ICtLocalStorageService ctLocalStorage,
            ServerService server,
            SessionDataService data,
            LocaleService localeService,
            CtMessagePipe pipe
            )
        {
            _server = server;
            _ctLocalStorage = ctLocalStorage;
            _sharedEvents = sharedEvents;
            Data = data;
            _entityLocales = localeService.Repo;
            _pipe = pipe;

            // Event subscriptions
            _sharedEvents.OnLoggedIn += _loginEvent = (object? sender, LoginStateChangeEventArgs args) =>
            {
                // A login event with LoggedIn false only clears the flag; the previous bearer
                // stays in memory and storage.
                LoggedIn = args.LoggedIn;

                if (LoggedIn)
                {
                    Bearer = args.Bearer;
                    _ctLocalStorage.Set("CT-BEARER", args.Bearer.ToJson());
                }

            };

            _sharedEvents.OnLoggedOut += _logoutEvent = (s, args) =>
            {
                LoggedIn = false;
                Bearer = null;
                _ctLocalStorage.Set("CT-BEARER", null);
            };

            // A new bearer replaces the stored and in-memory token but leaves LoggedIn as it is.
            _sharedEvents.OnNewBearer += _newBearerEvent = (s, args) =>
            {
                _ctLocalStorage.Set("CT-BEARER", args.Bearer.ToJson());
                Bearer = args.Bearer;
            };

            _sharedEvents.OnFullAppEnabled += _fullAppEvent = (object? sender, FullAppEnabledEventArgs args) =>
            {
                FullInit = true;
            };

            // This pipe path clears the bearer and stored token but, unlike the shared logout
            // event, leaves LoggedIn unchanged.
            var loggedOutMsgHandle = _pipe.Register<LoggedOutMsg>(async _ => {
                Bearer = null;
                _ctLocalStorage.Set("CT-BEARER", null);
            });
            
            _pipeHandles.Add(loggedOutMsgHandle);
        }

        #region Event Handlers

        /// <summary>
        /// The handlers are kept in fields because Dispose must remove the same delegate instances
        /// that were added; a new lambda would not match.
        /// </summary>
        private EventHandler<FullAppEnabledEventArgs>? _fullAppEvent;
        private EventHandler<LoginStateChangeEventArgs>? _loginEvent;
        private EventHandler<LoggedOutEventArgs>? _logoutEvent;
        private EventHandler<NewBearerEventArgs>? _newBearerEvent;

        #endregion

        public bool LoggedIn { get => _loggedIn; set => _loggedIn = value; }

        public bool GotInfo { get; private set; }
        public bool FullInit { get; set; }

        // Convenience properties to read from "Data"
        public Bearer? Bearer { get => Data.Bearer; set => Data.Bearer = value; }
        public User? User => Data.User;
        public Guid SelectedNamespaceId => Data.SelectedNamespace.Id;
        private bool _loggedIn = false;
        public ClientLanguage Language => Data.Language;

        /// <summary>
        /// Fetches user, profile, org, subscription, namespaces and permissions from the server
        /// and populates the session data. Fires GotInfo event on completion.
        /// Returns the fetched result object.
        /// </summary>
        public async Task<Result<GetSessionResult, string>> GetAndCacheSessionInfo()
        {
            // The five requests run one after another, and all of them run before any result is
            // checked.
            var usrResult = await _server.GetUserAsync();
            var prfResult = await _server.GetMyProfileAsync();
            var orgResult = await _server.GetMyMetaOrgAsync();
            var subResult = await _server.GetSubscriptionAsync();
            var nsResult = await _server.GetNamespacesAsync();

            // Only a failed user fetch aborts: Logout raises the shared logout event, which clears
            // the bearer, and the other results are discarded without touching Data.
            if (usrResult.IsError)
            {
                await Logout();
                return new Result<GetSessionResult, string>(_entityLocales.CouldNotGetSessionInformation);
            }

            // Roles are fetched by user id, so this waits until the user fetch has succeeded; a
            // failed role fetch keeps the previous roles.
            var roleResult = await _server.GetAllUserRolesAsync(usrResult.Value!.Id);

            Data.User = usrResult.Value!;

            // The org result pairs a found flag with the org; Data.Org changes only when the call
            // succeeded and the flag is true.
            if (orgResult is not null
                && !orgResult.IsError
                && orgResult.Value.Item1)
            {
                Data.Org = orgResult.Value.Item2!;
            }

            if (!subResult.IsError)
                Data.OrgSubscription = subResult.Value!.Subscription;

            if (!nsResult.IsError)
                Data.Namespaces = nsResult.Value!;

            if (!prfResult.IsError)
                Data.Profile = prfResult.Value!;

            if (!roleResult.IsError)
                Data.NamespaceRoles = roleResult.Value!;

            // The flag is set before the event fires so handlers already see GotInfo as true;
            // failed parts leave their Data fields as they were.
            GotInfo = true;
            _sharedEvents.GotInfo(new GotInfoEventArgs());
            // A failed subscription fetch is passed on as its error, like the other parts.
            var sub = subResult.IsError ? new Result<OrgSubscription, string>(subResult.Error, subResult.DebugCode) : new Result<OrgSubscription, string>(subResult.Value.Subscription);
            // The user and role results are not part of the returned object.
            return new Result<GetSessionResult, string>(new GetSessionResult(prfResult, orgResult, sub, nsResult));
        }

        /// <summary>
        /// True when the user holds NamespaceConfig on the selected namespace, or is an admin or
        /// owner of the organisation.
        /// </summary>
        public bool IsCurrentUserNamespaceAdmin
        {
            get
            {
                // Counts only roles on the selected namespace that include the NamespaceConfig
                // permission key.
                var asNsAdmin = Data.NamespaceRoles.Any(x => x.NamespaceId == SelectedNamespaceId && x.Permissions.Any(p => p.Key == ValnoNorPermissionType.NamespaceConfig));
                // Requires User to be set, so call only after session info has been fetched; a user
                // with no organisation is no org admin.
                var isOrgAdmin = Data.Org is not null && (Data.Org.Admins.Contains(User!.Id) || Data.Org.OwnerUserId == User.Id);

                return asNsAdmin || isOrgAdmin;
            }
        }

        /// <summary>
        /// Only raises the shared logout event; the handler registered in the constructor does the
        /// clearing.
        /// </summary>
        public async Task Logout()
        {
            _sharedEvents.LoggedOut(new LoggedOutEventArgs());
        }

        /// <summary>
        /// Removes the exact delegates saved in the fields and releases the pipe registrations, so
        /// the event source and pipe stop calling into this instance.
        /// </summary>
        public void Dispose()
        {
            _sharedEvents.OnLoggedIn -= _loginEvent;
            _sharedEvents.OnLoggedOut -= _logoutEvent;
            _sharedEvents.OnNewBearer -= _newBearerEvent;
            _sharedEvents.OnFullAppEnabled -= _fullAppEvent;
            
            _pipe.Unregister(_pipeHandles);
        }
    }
}
