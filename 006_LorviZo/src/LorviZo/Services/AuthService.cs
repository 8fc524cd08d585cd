using LorviZo.Net.MessagePipe;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using ValnoNor.Proto;

using static ValnoNor.Proto.LoginExchange;
using static ValnoNor.Proto.RegisterExchange;
using Grpc.Core;
using VoidResult = PelvaVo.Types.VoidResult<string>;

namespace LorviZo.Services;

/// <summary>
/// Client for the login and register exchanges. Every public method catches exceptions, logs them
/// and returns UnknownError instead of throwing.
/// </summary>
public class AuthService
{
    private readonly CtSharedEventsService _sharedEvents;
    private readonly LocaleService _localeService;
    private readonly SessionService _sessionService;
    private readonly ICtLocalStorageService _ctLocalStorage;
    private readonly ICtLogger _logger;
    private readonly ServiceHandler _handler;

    private readonly LoginExchangeClient _loginClient;
    private readonly RegisterExchangeClient _registerClient;


    public AuthService(CtSharedEventsService sharedEvents, ServiceHandler handler, LocaleService localeService,
        SessionService sessionService, ICtLocalStorageService ctLocalStorage, ICtLogger logger)
    {
        _sharedEvents = sharedEvents;
        _localeService = localeService;
        _sessionService = sessionService;
        _ctLocalStorage = ctLocalStorage;
        _handler = handler;
        _logger = logger;
        // Both clients share the handler's invoker. Later methods build more LoginExchangeClient
        // instances on that same invoker.
        _loginClient = new LoginExchangeClient(_handler.Invoker);
        _registerClient = new RegisterExchangeClient(_handler.Invoker);
    }

    public Bearer? Bearer => _sessionService.Bearer;
    
    /// <summary>
    /// Checks if the local auth state is valid and dispatches that the user is authenticated.
    /// </summary>
    /// <remarks>
    /// This is designed to be invoked after an app restart. Not upon changing pages as the page instance is destroyed.
    /// </remarks>
    /// <returns>Status code value for being authenticated (or not).</returns>
    public async ValueTask<VoidResult> CheckLocalAuthStateAsync()
    {
        try
        {
            // Grab our saved bearer we created at first login.
            var json = _ctLocalStorage.Get("CT-BEARER");

            // A missing stored bearer means no earlier login is saved on this device.
            if (json is null)
                return new VoidResult(_localeService.Repo.NotLoggedIn);
            
            var localBearer = json.FromJson<Bearer>();

            // A null parse result is treated the same as a missing entry.
            if (localBearer is null)
                return new VoidResult(_localeService.Repo.NotLoggedIn);
            
            // The server decides whether the stored bearer is still accepted. Only after that is
            // the login announced.
            var r = await _loginClient
                .VerifyBearerRpcAsync(new VerifyBearerMessage

                    { Bearer = localBearer.ToProto() });

            if (!r.Valid)
                return new VoidResult(_localeService.Repo.NotLoggedIn);

            // The stored bearer is broadcast as is; it is neither refreshed nor re-saved here. The
            // sender is null, unlike Login2FaAsync, which passes this.
            _sharedEvents.LoggedIn(null, new LoginStateChangeEventArgs(true, localBearer));
            return VoidResult.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Checks if an email is available for registration.
    /// </summary>
    /// <param name="email">Email to test availability.</param>
    /// <returns>Whether the email is available.</returns>
    public async Task<VoidResult> CheckEmail(string email)
    {
        try
        {
            var res = await _registerClient.CheckEmailRpcAsync(new CheckEmailMessage { Email = email });

            // A taken email is reported with the EmailInvalid message.
            if (!res.Available) return new VoidResult(_localeService.Repo.EmailInvalid);

            return new VoidResult();
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Checks if a username is available for registration.
    /// </summary>
    /// <param name="username">Username to test availability.</param>
    /// <returns>Whether the username is available.</returns>
    public async Task<VoidResult> CheckUsername(string username)
    {
        try
        {
            var res = await _registerClient.CheckUsernameRpcAsync(new CheckUsernameMessage { Username = username });

            // A taken username is reported with the UsernameInvalid message.
            if (!res.Available) return new VoidResult(_localeService.Repo.UsernameInvalid);

            return new VoidResult();
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Registers a user to the database.
    /// </summary>
    /// <param name="username">Username to use for the new account.</param>
    /// <param name="email">Email to use for the new account.</param>
    /// <param name="password">Password to use for the new account.</param>
    /// <returns>Whether the account was created, and an error message if not.</returns>
    public async Task<VoidResult> Register(string username, string email, string password)
    {
        try
        {
            var res = await _registerClient.RegisterRpcAsync(new RegisterMessage
            {
                Email = email,
                Username = username,
                Password = password
            });

            if (!res.Success)
            {
                // On failure, the server's own message is both alerted and returned. On success,
                // only the alert carries the localized text.
                _sharedEvents.ErrorAlert(res.InfoMessage);
                return new VoidResult(res.InfoMessage);
            }
            
            _sharedEvents.SuccessAlert(_localeService.Repo.RegisterSuccess);
            return new VoidResult();
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Login to a user account with a Username or Email and a Password.
    /// </summary>
    /// <param name="login">
    /// Username or Email to use for login.
    /// </param>
    /// <param name="password">
    /// Password to use for login.
    /// </param>
    /// <returns>
    ///     The OTP Id, or an error message if the login was rejected.
    /// </returns>
    public async Task<Result<Guid, string>> Login(string login, string password)
    {
        try
        {
            var res = await _loginClient.LoginRpcAsync(new LoginMessage
            {
                Login = login,
                Password = password,
            });


            // Success yields only an OTP id. The bearer comes later from Login2FaAsync.
            if (!res.Success) return new Result<Guid, string>(res.InfoMessage);

            // Guid.Parse throws on a malformed id, which ends in the catch as UnknownError.
            return new Result<Guid, string>(Guid.Parse(res.OtpId));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // This is the only method that also alerts on an exception; the others just log and
            // return.
            _sharedEvents.ErrorAlert(_localeService.Repo.UnknownError);
            
            return new Result<Guid, string>(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Uses an OTP to complete a login operation.
    /// </summary>
    /// <param name="otpId">The OTP Id.</param>
    /// <param name="code">The OTP Code.</param>
    public async Task<Result<Bearer, string>> Login2FaAsync(Guid otpId, string code)
    {
        try
        {
            var res = await _loginClient.Login2FARpcAsync(new Login2FAMessage
            {
                OtpId = otpId.ToString(),
                OtpCode = code,
                SubApp = (int?)_handler.SubApp
            });

            if (!res.Success)
            {
                // A rejected code is broadcast as a logged-out state change before the error
                // alert.
                _sharedEvents.LoggedIn(this, new LoginStateChangeEventArgs(false));
                _sharedEvents.ErrorAlert(res.InfoMessage);
                return new Result<Bearer, string>(res.InfoMessage);
            }

            var bearer = Bearer.FromProto(res.Bearer);
            // The success alert fires before LoggedIn subscribers run.
            _sharedEvents.SuccessAlert(_localeService.Repo.LoggedIn);

            _sharedEvents.LoggedIn(this, new LoginStateChangeEventArgs(true, bearer));
            return new Result<Bearer, string>(bearer);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<Bearer, string>(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Requests a refreshed bearer from the server.
    /// </summary>
    /// <returns>The refreshed bearer, or an error message.</returns>
    public async Task<Result<Bearer, string>> RefreshBearerAsync(bool refreshOrg)
    {
        try
        {
            // This uses a new client on the same invoker rather than the _loginClient field.
            var client = new LoginExchangeClient(_handler.Invoker);

            var res = await client.RefreshBearerRpcAsync(new RefreshBearerMessage
            {
                RefreshOrg = refreshOrg,
                SubApp = (int?)_handler.SubApp
            });

            // This exchange reports errors through Meta, unlike Login and Register, which use
            // Success and InfoMessage.
            if (res.Meta.IsError)
                return new Result<Bearer, string>(res.Meta.Info);
            
            // The new bearer is only returned. No event is raised and nothing is stored.
            return new Result<Bearer, string>(Bearer.FromProto(res.Bearer));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<Bearer, string>(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Logs out of a user account.
    /// </summary>
    public async Task<VoidResult> LogoutAsync()
    {
        try
        {
            var res = await new LoginExchangeClient(_handler.Invoker)
                .LogoutRpcAsync(new LogoutMessage
                {
                    Bearer = _sessionService.Bearer?.ToProto(),
                });

            if (res.Meta.IsError)
                return new VoidResult(res.Meta.Info);
            
            // LoggedOut is raised only after the server accepts the logout. A server error or
            // exception raises no event.
            _sharedEvents.LoggedOut(new LoggedOutEventArgs());
            
            return VoidResult.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// BEGIN a chain of calls for the process of resetting a user's password.
    ///
    /// Sends an OTP to the users email.
    /// </summary>
    /// <param name="credential">The email or username of the user.</param>
    /// <returns>The Result of the request.</returns>
    public async Task<Result<Guid, string>> BeginResetPasswordAsync(string credential)
    {
        try
        {
            var res = await new LoginExchangeClient(_handler.Invoker)
                .BeginResetPasswordRpcAsync(new BeginResetPasswordMessage
                {
                    LoginCredential = credential
                });
            
            if (res.Meta.IsError)
                return new Result<Guid, string>(res.Meta.Info);

            // The OTP id returned here must be passed, together with the emailed code, to
            // CompleteResetPasswordAsync.
            return new Result<Guid, string>(Guid.Parse(res.OtpId));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<Guid, string>(_localeService.Repo.UnknownError);
        }
    }


    /// <summary>
    /// Exhanges an OTP and a new password for the password to a user's account.
    /// </summary>
    /// <param name="otpId">The OTP Id provided to the user.</param>
    /// <param name="otpCode">The OTP Code provided to the user.</param>
    /// <param name="newPassword">The new password of the user.</param>
    /// <returns>The Result of the request.</returns>
    public async Task<VoidResult> CompleteResetPasswordAsync(Guid otpId, string otpCode, string newPassword)
    {
        try
        {
            var response = await new LoginExchangeClient(_handler.Invoker)
                .CompleteResetPasswordRpcAsync(new CompleteResetPasswordMessage
                {
                    OtpId = otpId.ToString(),
                    OtpCode = otpCode,
                    NewPassword = newPassword
                });

            // The password counts as changed only when Meta carries no error. No login or event
            // follows from this call.
            if (response.Meta.IsError)
                return new VoidResult(response.Meta.Info);

            return VoidResult.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            
            return new VoidResult(_localeService.Repo.UnknownError);
        }
    }
}
