/*
 * Wraps the server's gRPC exchanges for accounts, app-store purchases, audit logs, auth-bridge
 * login, fulfillment billing and bill payments in Result or VoidResult values, so callers get a
 * value or a localized error string instead of an exception. Every method except the fee
 * calculation builds a fresh exchange client from _handler.Invoker and sends one request message.
 * Most methods treat Meta.IsError as failure and return Meta.Info; on success they convert the
 * proto reply into a model or a tuple. Exceptions are caught and mapped to a localized message
 * from _localeService, and most are logged. The methods keep no state between calls, so they can
 * be called in any order.
 */
using System.Collections.Immutable;
using ValnoNor.Proto;
using static ValnoNor.Proto.AccountExchange;
using static ValnoNor.Proto.AppStoreExchange;
using static ValnoNor.Proto.AuditExchange;
using static ValnoNor.Proto.BillingExchange;
using static ValnoNor.Proto.BillPaymentsExchange;
using static ValnoNor.Proto.LoginExchange;
using LorviZo.Models;
using PelvaVo.Models;
using PelvaVo.Models.Dto;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;

namespace LorviZo.Services;

public partial class ServerService(
    LocaleService localeService,
    ServiceHandler handler,
    SessionDataService sessionData,
    CtSharedEventsService sharedEvents,
    ClientCacheService cacheService,
    ICtLogger logger)
{
    /// <summary>
    /// Source of the localized fallback strings (UnknownError, NetworkError, NotFound,
    /// PaymentFailed, PollTimeout) returned when a call throws or its reply cannot be used.
    /// </summary>
    private readonly LocaleService _localeService = localeService;
    /// <summary>
    /// Supplies the call invoker shared by every exchange client below, and the SubApp value sent
    /// when verifying an auth-bridge code.
    /// </summary>
    private readonly ServiceHandler _handler = handler;
    private readonly SessionDataService _sessionData = sessionData;
    private readonly CtSharedEventsService _sharedEvents = sharedEvents;
    private readonly ClientCacheService _cacheService = cacheService;
    private readonly ICtLogger _logger = logger;

    #region Account Controls

    /// <summary>
    /// Unlike the other methods, this checks response.Status against CtStatusCode.Ok rather than
    /// Meta.IsError, and it returns InfoMessage on failure. Any exception, including a failing
    /// User.FromProto, is swallowed without logging and becomes UnknownError.
    /// </summary>
    public async Task<Result<User, string>> GetUserAsync()
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new GetUserMessage();
            var response = await client.GetUserRpcAsync(request);

            if (response.Status != CtStatusCode.Ok)
            {
                return new Result<User, string>(response.InfoMessage);
            }

            var result = User.FromProto(response.User);
            return new Result<User, string>(result);
        }
        catch (Exception)
        {
            return new Result<User, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Reads the account info record; a server error returns Meta.Info, and a thrown exception is
    /// logged and reported as NetworkError.
    /// </summary>
    public async Task<Result<AccountInfo, string>> GetAccountDetailsAsync()
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new GetAccountInfoMessage();
            var response = await client.GetAccountInfoRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<AccountInfo, string>(response.Meta.Info);
            }

            var result = AccountInfo.FromProto(response.Info);
            return new Result<AccountInfo, string>(result);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<AccountInfo, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Sends all three fields in one message, so each call overwrites first name, last name and
    /// phone together; success carries no data.
    /// </summary>
    public async Task<VoidResult<string>> SetAccountDetailsAsync(string firstName, string lastName, string phone)
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new SetAccountInfoMessage
            {
                FirstName = firstName,
                LastName = lastName,
                Phone = phone
            };
            var response = await client.SetAccountInfoRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Second step of the email change. otpId is the Guid returned by SetAccountEmailAsync and is
    /// sent as a string together with the code the user entered.
    /// </summary>
    public async Task<VoidResult<string>> ConfirmSetAccountEmailAsync(Guid otpId, string code)
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new ConfirmAccountEmailMessage
            {
                OtpId = otpId.ToString(),
                OtpCode = code
            };
            var response = await client.ConfirmAccountEmailRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// First step of the email change; the returned Guid identifies the one-time code that
    /// ConfirmSetAccountEmailAsync must send back.
    /// </summary>
    public async Task<Result<Guid, string>> SetAccountEmailAsync(string email)
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new SetAccountEmailMessage
            {
                Email = email
            };
            var response = await client.SetAccountEmailRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<Guid, string>(response.Meta.Info);
            }

            // Guid.Parse throws FormatException on a malformed id; the catch below logs it and
            // returns NetworkError rather than a parse message.
            var otpId = Guid.Parse(response.OtpId);
            return new Result<Guid, string>(otpId);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<Guid, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Sends the free-text extraInfo with the deletion message; only success or the server's error
    /// text comes back.
    /// </summary>
    public async Task<VoidResult<string>> RequestAccountDeletionAsync(string extraInfo)
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new DeleteAccountMessage
            {
                ExtraInfo = extraInfo
            };
            var response = await client.DeleteAccountRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Returns whether a deletion request already existed and when it was made. RequestedAt is
    /// normalised by AccountDeletionRequestedAtOrNull, so an unset timestamp becomes null.
    /// </summary>
    public async Task<Result<(bool AlreadyRequested, DateTime? RequestedAt), string>>
        CreateAccountDeletionRequestAsync(string? platform)
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var request = new CreateAccountDeletionRequestMessage();
            // Generated proto3 string setters reject null, so Platform is assigned only when given
            // and otherwise keeps its default.
            if (platform != null)
            {
                request.Platform = platform;
            }

            var response = await client.CreateAccountDeletionRequestRpcAsync(request);
            if (response.Meta.IsError)
            {
                return new Result<(bool, DateTime?), string>(response.Meta.Info);
            }

            DateTime? requestedAt = AccountDeletionRequestedAtOrNull(response.RequestedAt);
            return new Result<(bool, DateTime?), string>((response.AlreadyRequested, requestedAt));
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<(bool, DateTime?), string>(_localeService.Repo.NetworkError);
        }
    }

    public async Task<Result<(bool HasPendingRequest, DateTime? RequestedAt), string>>
        GetAccountDeletionRequestAsync()
    {
        try
        {
            var client = new AccountExchangeClient(_handler.Invoker);
            var response = await client.GetAccountDeletionRequestRpcAsync(new GetAccountDeletionRequestMessage());
            if (response.Meta.IsError)
            {
                return new Result<(bool, DateTime?), string>(response.Meta.Info);
            }

            // RequestedAt is read only while a request is pending. With no pending request the
            // time is null, whatever timestamp the server sent.
            DateTime? requestedAt = response.HasPendingRequest
                ? AccountDeletionRequestedAtOrNull(response.RequestedAt)
                : null;

            return new Result<(bool, DateTime?), string>((response.HasPendingRequest, requestedAt));
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<(bool, DateTime?), string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Turns a proto timestamp into a UTC DateTime, or null when it is missing or placeholder-like.
    /// A null or all-zero timestamp is rejected at once. Anything before 1971 is also rejected:
    /// Seconds=86400 gives 1970-01-02 and so null, while Seconds=31536000 gives 1971-01-01 00:00
    /// UTC and is returned.
    /// </summary>
    private static DateTime? AccountDeletionRequestedAtOrNull(Google.Protobuf.WellKnownTypes.Timestamp requestedAt)
    {
        if (requestedAt == null || requestedAt is { Seconds: 0, Nanos: 0 })
        {
            return null;
        }

        var dt = requestedAt.ToDateTime();
        return dt.Year >= 1971 ? dt : null;
    }

    #endregion

    #region Store

    /// <summary>
    /// Verifies an app-store purchase. The first tuple element is true for DebugCode 10002; on the
    /// normal success path it carries !PaymentFailed. The second element is the fulfillment id when
    /// the server sent a parsable one.
    /// </summary>
    public async Task<Result<(bool AlreadyVerified, Guid? FulfillmentId), string>> VerifyAppStorePurchaseAsync(
        AppStorePurchaseInfoClass purchaseInfo)
    {
        try
        {
            var client = new AppStoreExchangeClient(_handler.Invoker);
            var request = new VerifyAppStoreOrdersMessage
            {
                Purchase = purchaseInfo
            };

            var response = await client.VerifyAppStoreTransactionRpcAsync(request);

            if (response.Meta.IsError)
            {
                var code = response.Meta.DebugCode;
                // This debug code is returned as a value (true, null) instead of an error, so
                // callers go down their success path with no fulfillment id to poll.
                if (code == 10002)
                {
                    return new Result<(bool, Guid?), string>((true, null));
                }

                return new Result<(bool, Guid?), string>(response.Meta.Info);
            }

            // TryParse keeps a missing or malformed fulfillment id from throwing. For example, an
            // empty string gives null while payment success is still reported.
            var hasFulfillmentId = Guid.TryParse(response.FulfillmentId, out var fulfillmentId);
            var paymentSuccess = !response.PaymentFailed;
            var resultFulfillmentId = hasFulfillmentId ? fulfillmentId : (Guid?)null;
            return new Result<(bool, Guid?), string>((paymentSuccess, resultFulfillmentId));
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to verify app store purchase");
            return new Result<(bool, Guid?), string>(_localeService.Repo.NetworkError);
        }
    }

    #endregion

    #region Audit Controls

    /// <summary>
    /// Fetches one user's audit records between two instants. Timestamp.FromDateTime throws
    /// ArgumentException unless the DateTime has Kind Utc. That exception lands in the catch and is
    /// reported as UnknownError.
    /// </summary>
    public async Task<Result<ImmutableArray<AuditLogRecord>, string>> GetUserAuditLogsAsync(
        Guid userId, DateTime startDateUtc, DateTime endDateUtc)
    {
        try
        {
            var client = new AuditExchangeClient(_handler.Invoker);
            var request = new GetUserAuditLogsMessage
            {
                UserId = userId.ToString(),
                StartDateUtc = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDateUtc),
                EndDateUtc = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(endDateUtc)
            };

            var response = await client.GetUserAuditLogsRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<ImmutableArray<AuditLogRecord>, string>(response.Meta.Info);
            }

            // Records keep the server's order; an empty record list gives an empty immutable
            // array, not an error.
            var result = ImmutableArray.Create(
                response.Records.Select(AuditLogRecord.FromProto).ToArray());

            return new Result<ImmutableArray<AuditLogRecord>, string>(result);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<ImmutableArray<AuditLogRecord>, string>(_localeService.Repo.UnknownError);
        }
    }

    #endregion

    #region Authn/Authz

    /// <summary>
    /// Asks the server for a new auth-bridge code. ExpiresAtUtc is optional, so a code without an
    /// expiry gets a null expiry time. A malformed CodeId makes Guid.Parse throw, and that is
    /// reported as UnknownError.
    /// </summary>
    public async Task<Result<AuthBridgeCode, string>> GenerateAuthBridgeCodeAsync()
    {
        try
        {
            var client = new LoginExchangeClient(_handler.Invoker);
            var response = await client.GenerateAuthBridgeCodeRpcAsync(new GenerateAuthBridgeCodeMessage());
            if (response.Meta.IsError)
            {
                return new Result<AuthBridgeCode, string>(response.Meta.Info);
            }

            return new Result<AuthBridgeCode, string>(
                new AuthBridgeCode(Guid.Parse(response.CodeId), response.CodeValue, response.ExpiresAtUtc?.ToDateTime()));
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<AuthBridgeCode, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Returns the server's status text unchanged. A null, empty or whitespace status is turned
    /// into the NotFound error, so a value result always holds non-blank text.
    /// </summary>
    public async Task<Result<string, string>> CheckAuthBridgeCodeStatusAsync(Guid codeId)
    {
        try
        {
            var client = new LoginExchangeClient(_handler.Invoker);
            var response = await client.CheckAuthBridgeCodeStatusRpcAsync(new CheckAuthBridgeCodeStatusMessage
            {
                CodeId = codeId.ToString()
            });
            if (response.Meta.IsError)
            {
                return Result<string, string>.AsError(response.Meta.Info);
            }

            if (string.IsNullOrWhiteSpace(response.Status))
            {
                return Result<string, string>.AsError(_localeService.Repo.NotFound);
            }

            return Result<string, string>.AsValue(response.Status);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return Result<string, string>.AsError(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Exchanges a code from GenerateAuthBridgeCodeAsync for a bearer. Both its id and value are
    /// sent. The handler's SubApp is sent as an int when present and left null otherwise.
    /// </summary>
    public async Task<Result<Bearer, string>> VerifyAuthBridgeCodeAsync(AuthBridgeCode code)
    {
        try
        {
            var client = new LoginExchangeClient(_handler.Invoker);
            var response = await client.VerifyAuthBridgeCodeRpcAsync(new VerifyAuthBridgeCodeMessage
            {
                CodeId = code.Id.ToString(),
                CodeValue = code.Code,
                SubApp = _handler.SubApp == null ? null : (int?)_handler.SubApp.Value
            });

            if (response.Meta.IsError)
            {
                return new Result<Bearer, string>(response.Meta.Info);
            }

            return new Result<Bearer, string>(Bearer.FromProto(response.Bearer));
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new Result<Bearer, string>(_localeService.Repo.UnknownError);
        }
    }

    #endregion

    #region Billing

    /// <summary>
    /// Waits on the server for a fulfillment record's outcome, bounded by an absolute UTC deadline.
    /// A call at 12:00:00 gets a deadline of 12:00:45.
    /// </summary>
    public async Task<VoidResult<string>> PollFulfillmentRecordAsync(Guid recordId)
    {
        try
        {
            var client = new BillingExchangeClient(_handler.Invoker);
            var request = new PollFulfillmentRecordMessage
            {
                FulfillmentId = recordId.ToString()
            };
            var deadline = DateTime.UtcNow.AddSeconds(45);
            var response = await client.PollFulfillmentRecordRpcAsync(request, deadline: deadline);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            // A reply without a server error can still report an unsuccessful fulfillment, which
            // becomes the localized PaymentFailed message.
            if (!response.Success)
            {
                return new VoidResult<string>(_localeService.Repo.PaymentFailed);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc) when (exc is OperationCanceledException
                                        or Grpc.Core.RpcException { StatusCode: Grpc.Core.StatusCode.DeadlineExceeded })
        {
            return new VoidResult<string>(_localeService.Repo.PollTimeout);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    #endregion

    #region Pay Bill

    /// <summary>
    /// Returns a fee of zero without contacting the server; the method has no awaits, so the task
    /// completes at once.
    /// </summary>
    public async Task<Result<decimal, string>> CalculateStripeInvoiceFeesAsync()
    {
        return new Result<decimal, string>(0);
    }

    /// <summary>
    /// Starts a Stripe payment for a bill in the given currency, sent as the enum's integer value.
    /// On a server error the result also carries DebugCode, with 0 when the server sent none.
    /// </summary>
    public async Task<VoidResult<string>> StartStripeOnlinePaymentAsync(Guid billId, Currency currency)
    {
        try
        {
            var client = new BillPaymentsExchangeClient(_handler.Invoker);
            var request = new StartStripeOnlinePaymentMessage
            {
                BillId = billId.ToString(),
                Currency = (int)currency
            };
            var response = await client.StartStripeOnlinePaymentRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info, response.Meta.DebugCode ?? 0);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Starts a SumUp payment on a device. The amount travels as a string formatted with
    /// Formats.DecimalFormat, and the returned numeric PaymentStatus is cast straight to
    /// CustomerBillStatus.
    /// </summary>
    public async Task<Result<CustomerBillStatus, string>> StartSumUpMobilePaymentAsync(Guid deviceId, Guid billId,
        decimal paymentAmount, CancellationToken cancellationToken)
    {
        try
        {
            var client = new BillPaymentsExchangeClient(_handler.Invoker);
            var request = new StartSumUpMobilePaymentMessage
            {
                DeviceId = deviceId.ToString(),
                BillId = billId.ToString(),
                Total = paymentAmount.ToString(Formats.DecimalFormat)
            };
            // The caller's token is passed to the call, so cancelling it aborts the request and
            // reaches the OperationCanceledException catch below.
            var response = await client.StartSumUpMobilePaymentRpcAsync(request, cancellationToken: cancellationToken);

            if (response.Meta.IsError)
            {
                return new Result<CustomerBillStatus, string>(response.Meta.Info);
            }

            return new Result<CustomerBillStatus, string>((CustomerBillStatus)response.PaymentStatus);
        }
        catch (OperationCanceledException)
        {
            _logger.LogDebug("StartSumUpMobilePaymentAsync operation cancelled");
            return new Result<CustomerBillStatus, string>(CustomerBillStatus.Unpaid);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "Could not start sum up mobile payment");
            return new Result<CustomerBillStatus, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Reports the device-side outcome of a SumUp payment: paid tells whether it went through, and
    /// failReason is sent as ErrorPhrase.
    /// </summary>
    public async Task<VoidResult<string>> CompleteSumUpMobilePaymentAsync(Guid billId, bool paid, string failReason)
    {
        try
        {
            var client = new BillPaymentsExchangeClient(_handler.Invoker);
            var request = new CompleteMobilePaymentMessage
            {
                BillId = billId.ToString(),
                Paid = paid,
                ErrorPhrase = failReason
            };
            var response = await client.CompleteSumUpMobilePaymentRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "Could not complete sum up mobile payment");
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Reads a bill's current payment status. The server's integer is cast directly to
    /// CustomerBillStatus, so a number with no matching member yields an undefined enum value
    /// without an error.
    /// </summary>
    public async Task<Result<CustomerBillStatus, string>> PollBillPaymentStatusAsync(Guid billId)
    {
        try
        {
            var client = new BillPaymentsExchangeClient(_handler.Invoker);
            var request = new PollBillPaymentStatusMessage
            {
                BillId = billId.ToString()
            };
            var response = await client.PollBillPaymentStatusRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<CustomerBillStatus, string>(response.Meta.Info);
            }

            return new Result<CustomerBillStatus, string>((CustomerBillStatus)response.PaymentStatus);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "Could not start sum up mobile payment");
            return new Result<CustomerBillStatus, string>(_localeService.Repo.UnknownError);
        }
    }

    #endregion
}
