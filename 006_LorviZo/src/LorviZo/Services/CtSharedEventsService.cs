using LorviZo.Static;
using PelvaVo.Models;
namespace LorviZo.Services
{
    /// <summary>
    /// A service class that manages the Event pub-sub system to minimize subscription logic
    /// </summary>
    public class CtSharedEventsService
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscribers never throws
        /// a null reference; removing these initializers would break every raise method below.
        /// </summary>
        public event EventHandler<ErrorAlertEventArgs> OnErrorAlert = delegate { };
        public event EventHandler<WarningAlertEventArgs> OnWarningAlert = delegate { };
        public event EventHandler<InfoAlertEventArgs> OnInfoAlert = delegate { };
        public event EventHandler<SuccessAlertEventArgs> OnSuccessAlert = delegate { };
        public event EventHandler<LoginStateChangeEventArgs> OnLoggedIn = delegate { };
        public event EventHandler<RegisteredEventArgs> OnRegistered = delegate { };
        public event EventHandler<LoggedOutEventArgs> OnLoggedOut = delegate { };
        public event EventHandler<GotInfoEventArgs> OnGotInfo = delegate { };
        public event EventHandler<NewBearerEventArgs> OnNewBearer = delegate { };
        public event EventHandler<FullAppEnabledEventArgs> OnFullAppEnabled = delegate { };
        public event EventHandler<GotCreditDataEventArgs> OnGetCreditData = delegate { };
        public event EventHandler<NamespacesUpdatedEventArgs> OnNamespacesUpdated = delegate { };
        /// <summary>
        /// Constructs a service class used for idempotently managing events
        /// </summary>
        public CtSharedEventsService()
        {
            // Subscribes to a static event for the life of the process, so each instance stays
            // reachable from it and every instance raises its own logout when an unauthorized
            // signal arrives.
            SharedStaticEvents.OnUnauthorized += (s, args) =>
            {
                // An unauthorized signal is relayed as an ordinary logout, so subscribers handle
                // both cases through the one logout event.
                OnLoggedOut(null, new LoggedOutEventArgs());
            };
        }

        /// <summary>
        /// Alert raisers pass a null sender; subscribers get only the message text and cannot tell
        /// which caller raised it.
        /// </summary>
        public void ErrorAlert(string text)
        {
            OnErrorAlert(null, new ErrorAlertEventArgs(text));
        }
        public void WarningAlert(string text)
        {
            OnWarningAlert(null, new WarningAlertEventArgs(text));
        }
        public void InfoAlert(string text)
        {
            OnInfoAlert(null, new InfoAlertEventArgs(text));
        }
        public void SuccessAlert(string text)
        {
            OnSuccessAlert(null, new SuccessAlertEventArgs(text));
        }
        /// <summary>
        /// This is the only raiser that forwards a caller-supplied sender, so login subscribers may
        /// see a non-null sender where all other events give null.
        /// </summary>
        public void LoggedIn(object sender, LoginStateChangeEventArgs args)
        {
            OnLoggedIn(sender, args);
        }
        public void Registered(string username)
        {
            OnRegistered(null, new RegisteredEventArgs(username));
        }
        /// <summary>
        /// Logout subscribers receive the caller's args as given, without building new ones here.
        /// </summary>
        public void LoggedOut(LoggedOutEventArgs args)
        {
            OnLoggedOut(null, args);
        }
        public void GotInfo(GotInfoEventArgs args)
        {
            OnGotInfo(null, args);
        }
        /// <summary>
        /// Wraps the new bearer so subscribers that keep tokens can take it up without asking the
        /// server again.
        /// </summary>
        public void NewBearer(Bearer bearer)
        {
            OnNewBearer(null, new NewBearerEventArgs(bearer));
        }
        public void FullAppEnabled(FullAppEnabledEventArgs args)
        {
            OnFullAppEnabled(null, args);
        }
        public void GotCreditData(ClientCreditData data)
        {
            OnGetCreditData(null, new GotCreditDataEventArgs(data));
        }
        /// <summary>
        /// The list is handed on as is, so subscribers share the caller's instance rather than a
        /// copy.
        /// </summary>
        public void NamespacesUpdated(List<Namespace> namespaces)
        {
            OnNamespacesUpdated(null, new NamespacesUpdatedEventArgs(namespaces));
        }
    }
    /// <summary>
    /// Event arg for informing a namespace set update signal
    /// </summary>
    public record struct NamespacesUpdatedEventArgs(List<Namespace> Namespaces);
    /// <summary>
    /// EventService arg for announcing the pass from server service to credit card viewmodel
    /// </summary>
    public record struct GotCreditDataEventArgs(ClientCreditData Data);
    /// <summary>
    /// Event arg that communicates a new bearer has been attained
    /// </summary>
    public record struct NewBearerEventArgs(Bearer Bearer);
    /// <summary>
    /// Event arg for communicating when get info has finished within a LoginVm
    /// </summary>
    public record struct GotInfoEventArgs();
    /// <summary>
    /// Event arg for communicating when full app is enabled from login vm
    /// </summary>
    public record struct FullAppEnabledEventArgs();
    /// <summary>
    /// Event arg for communicating when the client has logged out
    /// </summary>
    public record struct LoggedOutEventArgs();
    /// <summary>
    /// Event arg for a client error alert
    /// </summary>
    /// <param name="Message">Message of the alert</param>
    public record struct ErrorAlertEventArgs(string Message);
    /// <summary>
    /// Event arg for a client warning alert
    /// </summary>
    public record struct WarningAlertEventArgs(string Message);
    /// <summary>
    /// Event Arg for a client info alert
    /// </summary>
    public record struct InfoAlertEventArgs(string Message);
    /// <summary>
    /// Event arg for client success alert
    /// </summary>
    public record struct SuccessAlertEventArgs(string Message);
    /// <summary>
    /// Event arg for login state change
    /// </summary>
    public record struct LoginStateChangeEventArgs(bool LoggedIn, Bearer Bearer = null!);
    /// <summary>
    /// Event arg for a guest user registering
    /// </summary>
    public record struct RegisteredEventArgs(string Username);
}
