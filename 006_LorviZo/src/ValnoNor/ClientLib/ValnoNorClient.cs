using ValnoNor.ClientLib.Interfaces;
using ValnoNor.Proto;
using ValnoNor.SharedLib;
using ValnoNor.SharedLib.Config;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Grpc.Net.Compression;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net.Security;

namespace ValnoNor.ClientLib;

/// <summary>
/// Client library for connecting to the ValnoNor server using gRPC, with support for OAuth authentication,
/// secure token storage, QR code generation, and automatic session management.
/// </summary>
/// <remarks>ValnoNorClient provides methods for authentication, listing and retrieving financial accounts and
/// transactions, determining account balances and available updates, and generating QR codes for secure sessions. All
/// network operations are performed asynchronously and require the client to be configured with valid server
/// credentials. The client manages authentication tokens securely, supports automatic re-authentication when tokens
/// expire, and is not thread-safe. Dispose the client when finished to release resources such as open connections and
/// cryptographic materials. This class is suitable for applications that need to interact with ValnoNor services
/// programmatically, including desktop, CLI, and server-side scenarios.</remarks>
/// <example>
/// <code>
/// var client = new ValnoNorClient(clientConfig, secureTokenStorage);
/// client.GoogleLogin();
/// var accounts = await client.ListAccounts();
/// foreach (var account in accounts)
/// {
///     Console.WriteLine($"Account: {account.Name}, Balance: {account.Balance}");
/// }
/// </code>
/// </example>
/// <param name="clientConfig">The client configuration containing connection, certificate, and OAuth settings required to communicate with the
/// ValnoNor server.</param>
/// <param name="secureToken">An interface for secure storage and retrieval of authentication tokens, typically used to persist OAuth tokens
/// between sessions.</param>
/// <param name="qrCodeHandler">An interface for handling QR code generation, used for session initiation and secure code exchange.</param>
public partial class ValnoNorClient(ClientConfig clientConfig, ISecureStorage secureToken, IQrCodeHandler qrCodeHandler) : IDisposable, IValnoNorClient
{
    private GrpcChannel? _grpcChannel;
    private AuthClient.AuthClient? _authClient;
    /// <summary>
    /// The primary-constructor parameter is read in a field initializer. The id is created and
    /// persisted on first use, so every instance sharing the same storage sends the same client id.
    /// </summary>
    private readonly string _clientId = GetClientId(secureToken);

    /// <summary>
    /// Initiates a Google OAuth login flow by loading client credentials, connecting to the server, and displaying an
    /// authentication URL for the user.
    /// </summary>
    /// <remarks>This method must be called before performing any authenticated operations that rely on the
    /// gRPC channel. It loads OAuth client credentials from the configured file and establishes a server connection as
    /// needed. The authentication URL is written to the console; users should open this link in a browser to complete
    /// the login process. Exceptions are thrown if credentials cannot be loaded or are invalid, or if the connection
    /// fails.</remarks>
    /// <exception cref="ClientException">Thrown if the OAuth credentials file cannot be loaded or is invalid, or if the connection to the server
    /// fails.</exception>
    public void GoogleLogin()
    {
        // Based on client id/secret, get our credential from server.  
        _ = clientConfig.LoadOAuthCredentials()
            ?? throw new ClientException($"Failed to load OAuth credential from file ({clientConfig.OAuthClientSecretFile ?? "not specified"})");
        // Task.Wait blocks synchronously, and any exception from the connect arrives wrapped in an
        // AggregateException.
        ConnectToServer().Wait();

        Console.WriteLine("Please open this url in your browser and complete authentication. Simply copy the SELVENO-... line.\n");
        Console.WriteLine(AuthUrl());
    }

    /// <summary>
    /// Attempts to authenticate the client using a previously obtained OAuth authorization code.
    /// </summary>
    /// <remarks>If the authorization code is invalid or expired, the client is left in an unauthenticated
    /// state. In such cases, the caller may need to initiate a new authentication flow. This method is typically used
    /// in non-interactive, scripted, or automated environments where user input is not available after the initial
    /// authentication.</remarks>
    /// <returns>true if authentication is successful; false if the authorization code is invalid, expired, or
    /// authentication fails for any reason.</returns>
    /// <exception cref="ClientException">Thrown if the OAuth credentials file cannot be loaded or is invalid, or if a connection to the server cannot
    /// be established.</exception>
    /// <exception cref="ArgumentNullException">Thrown if the authorization code is not configured in the client settings.</exception>
    public bool TryCodeLogin()
    {
        _ = clientConfig.LoadOAuthCredentials()
            ?? throw new ClientException($"Failed to load OAuth credential from {clientConfig.OAuthClientSecretFile ?? "not specified" }");

        ArgumentNullException.ThrowIfNull(clientConfig.AuthorizationCode, 
            $"Authorization code is not specified.");

        ConnectToServer().Wait();

        StartSessionRequest request = new()
        {
            ClientId = _clientId,
            AuthorizationCode = clientConfig.AuthorizationCode
        };

        // Only a ClientException with InvalidArgument is turned into false. Every other failure
        // from the call or its validation propagates to the caller.
        try
        {
            var response = _authClient!.StartSession(request);
            _authClient.ValidateAuthenticatedResponse(response);
            // The session token is persisted only after validation succeeds, so a rejected code
            // leaves any stored token untouched.
            secureToken.StoreString(SecureKeys.SessionToken, response.SessionInfo.SessionToken);
            return true;
        }
        catch (ClientException exception) when (exception.Code == StatusCode.InvalidArgument)
        {
            // The authorization code is no good, continue the login process
            return false;
        }
    }

    /// <summary>
    /// Requests a session from the server, handling QR code generation when required for authentication.
    /// </summary>
    /// <remarks>This method coordinates with the server to obtain a session and, if needed, generates and
    /// displays QR codes for user authentication via external platforms. Exceptions may be thrown if server
    /// communication fails, session validation errors occur, or serialization issues are encountered. This method is
    /// not thread-safe; use appropriate synchronization if calling from multiple threads.</remarks>
    /// <returns>A task that represents the asynchronous operation.</returns>
    /// <exception cref="ClientException">Thrown if communication with the server fails or session validation does not complete successfully.
    /// </exception>
    public async Task StartSession()
    {
        await ConnectToServer();

        StartSessionRequest request = new()
        {
            ClientId = _clientId
        };

        // This request carries no authorization code. On RequiresAction the QR code is printed
        // before validation runs, so it is shown even if validation then throws.
        var response = _authClient!.StartSession(request);
        if (response.Meta.Status == ResponseStatus.RequiresAction)
        {
            // We already have a code file.
            var actionData = response.Meta.ActionData.Unpack<StartSessionActionData>();
            var qrCode = qrCodeHandler.GenerateStartCodeStringQrCode(actionData.Code);
            Console.WriteLine(qrCode);
            Console.WriteLine(); // Put a blank line after the QR code
        }  // Else we actually got a session from the file.
        _authClient.ValidateAuthenticatedResponse(response);

        secureToken.StoreString(SecureKeys.SessionToken, response.SessionInfo.SessionToken);

        Console.WriteLine("Please scan the code with a ValnoNor application on your phone to link your account.");
    }

    /// <summary>
    /// Generates a QR code representation of the current user's authentication code.
    /// </summary>
    /// <remarks>This method is typically used to facilitate device linking or sharing authentication
    /// information in environments where direct communication is difficult. Ensure that the client is properly
    /// connected before invoking this method.</remarks>
    /// <returns>A string containing a QR code that encodes the client's authentication code.</returns>
    /// <exception cref="ArgumentException">Thrown if the session code is not set on the client.</exception>
    public string StartCodeQrCode() => qrCodeHandler.GenerateStartCodeStringQrCode(GetSessionCode());

    /// <summary>
    /// Retrieves all financial accounts associated with the current client, including any refreshable accounts.
    /// </summary>
    /// <remarks>Session codes are not required for this method.</remarks>
    /// <returns>A collection of account objects representing the accounts available to the client. The collection will be
    /// empty if no accounts are available.</returns>
    /// <exception cref="ArgumentException">Thrown if the session code is not set on the client.</exception>
    public async Task<IEnumerable<Account>> ListAccounts()
    {
        await ConnectToServer();
        GetFinancialAccountsRequest request = new() { Meta = await GetRequestMeta()  };
        GetFinancialAccountsResponse response = _authClient!.GetAccounts(request);
        _authClient.ValidateAuthenticatedResponse(response);
        return response.Accounts;
    }

    /// <summary>
    /// Retrieves the most recent transactions from the last day.
    /// </summary>
    /// <remarks>This method requires an authenticated session. If the session is invalid, an exception is
    /// thrown. The returned transactions are limited to those that occurred in the last day.</remarks>
    /// <returns>An enumerable collection of transactions that occurred in the last day. The collection will be empty if there
    /// are no recent transactions.</returns>
    /// <exception cref="ArgumentException">Thrown if the session code is not set on the client.</exception>
    public async Task<IEnumerable<Transaction>> ListRecentTransactions()
    {
        await ConnectToServer();
        GetRecentTransactionsRequest request = new()
        {
            Meta = await GetRequestMeta(),
            Limit = 10
        };
        var response = _authClient!.GetRecentTransactions(request);
        _authClient.ValidateAuthenticatedResponse(response);
        return response.Transactions;
    }
    
    /// <summary>
    /// Retrieves account summary information, including balance, balance changes, and available updates.
    /// </summary>
    /// <remarks>Session codes are not required for this method.</remarks>
    /// <returns>An object containing summary details for the account, including the current balance, change since the last
    /// execution, and information about the most recent available update.</returns>
    /// <exception cref="ArgumentException">Thrown if the session code is not set on the client.</exception>
    public async Task<ClientAccountSummary> GetAccountSummary()
    {
        await ConnectToServer();
        GetAccountSummaryRequest request = new() { Meta = await GetRequestMeta() };
        var response = _authClient!.GetAccountSummary(request);
        _authClient.ValidateAuthenticatedResponse(response);
        
        // Each retry runs a full UpdateAccountsAndWait first and then calls this method again. The
        // recursion stops only when the server no longer answers with RequiresAction plus
        // NeedUpdateActionData.
        if (response.Meta.Status == ResponseStatus.RequiresAction && 
            response.Meta.ActionData is not null &&
            response.Meta.ActionData.Is(NeedUpdateActionData.Descriptor))
        {
            NeedUpdateActionData data = response.Meta.ActionData.Unpack<NeedUpdateActionData>();
            await UpdateAccountsAndWait();
            return await GetAccountSummary();   // Try again, it should have some data now
        }

        // The happy path
        return new ClientAccountSummary()
        {
            Balance = response.Summary.CurrentBalance,
            BalanceChangeSinceLastExecution = (decimal)response.Summary.PreviousBalanceDelta,
            LastUpdate = response.Summary.LastUpdate,
            Credits = response.Summary.Credits,
            Debits = response.Summary.Debits,
            ContinuationIds = [.. response.Summary.ContinuationIds]
        };
    }

    /// <summary>
    /// Initiates an account update request and waits until all accounts have completed updating.
    /// </summary>
    /// <remarks>This method sends an update request to refresh account data and blocks until all pending
    /// account updates are complete. If updates are required for refreshing account summaries, they are automatically
    /// performed to ensure the latest information is available. Use this method when you need to ensure account data is
    /// current before proceeding with operations that depend on up-to-date account information.</remarks>
    /// <returns>A boolean indicating if the update was successful.</returns>
    /// <exception cref="ArgumentException">Thrown if the session code is not set on the client.</exception>
    /// <exception cref="ClientException">Thrown if an error occurs.</exception>
    public async Task<bool> UpdateAccountsAndWait()
    {
        await ConnectToServer();
        
        // One meta serves the trigger and every status poll, so the session code is read from
        // storage only once per update.
        CtRequestMeta meta = await GetRequestMeta();

        // 1) Trigger the update (server now uses DB selfUpdate; no continuation initiation)
        var updateResponse = _authClient!.UpdateFinancialAccounts(new UpdateFinancialAccountsRequest { Meta = meta });
        _authClient.ValidateAuthenticatedResponse(updateResponse);

        // After the trigger, the server must answer RequiresAction with UpdateProgressActionData.
        // Anything else, including an immediate Success, throws before polling starts.
        if (updateResponse.Meta.Status != ResponseStatus.RequiresAction ||
            updateResponse.Meta.ActionData is null ||
            !updateResponse.Meta.ActionData.Is(UpdateProgressActionData.Descriptor))
            throw new ClientException($"Update protocol error: Expected update progress but received {updateResponse.Meta.Status}/{updateResponse.Meta.ActionData?.TypeUrl ?? "no action data"} with message {updateResponse.Meta.Message}"); ;

        // 2) Rich progress via action data
        while (true)
        {
            // Thread.Sleep blocks the calling thread for 1 second between polls, even though the
            // method is async.
            Thread.Sleep(TimeSpan.FromSeconds(1));
            var statusResponse = _authClient!.CheckUpdateFinancialAccountsStatus(new CheckUpdateFinancialAccountsStatusRequest
            {
                Meta = meta
            });
            _authClient.ValidateAuthenticatedResponse(statusResponse);

            if (statusResponse.Meta.Status == ResponseStatus.RequiresAction &&
                statusResponse.Meta.ActionData is not null &&
                statusResponse.Meta.ActionData.Is(UpdateProgressActionData.Descriptor))
            {
                var progress = statusResponse.Meta.ActionData.Unpack<UpdateProgressActionData>();
                // Worked example: 3 succeeded, 1 failed and 2 still pending out of 8 gives (3 + 1
                // + 2) * 100 / 8 = 75. The cast binds to the sum only, and integer division
                // truncates, so 1 of 3 shows 33. A reported total of 0 is raised to 1 so the
                // division cannot throw.
                var total = Math.Max(progress.TotalAccounts, 1); // avoid div-by-zero
                var percent = (int)(progress.SuccessCount +
                                    progress.FailureCount +
                                    progress.UpdateRequiredCount) * 100 / total;
                Console.WriteLine($"[update] {percent}% ({progress.SuccessCount + progress.FailureCount + progress.UpdateRequiredCount}/{total}) success={progress.SuccessCount} failed={progress.FailureCount} pending={progress.UpdateRequiredCount}");
                continue; // poll again
            }
            else if (statusResponse.Meta.Status == ResponseStatus.Success)
            {
                // All is well, exit
                Console.WriteLine("[update] update complete, but you may want to re-try the updates for any that failed and add updates for recently added accounts.");
                return true;
            }
            else
            {
                throw new ClientException($"Update protocol error: Expected update progress  but received {statusResponse.Meta.Status}/{statusResponse.Meta.ActionData?.TypeUrl ?? "no action data"} with message {statusResponse.Meta.Message}");
            }
        }
    }

    /// <summary>
    /// Retrieves the list of available subscription products from the billing service.
    /// </summary>
    /// <remarks>The returned products are product-level only and do not include pricing, term, or state
    /// information. Pricing, term length, and state entitlements will be populated in subsequent responses when
    /// available.</remarks>
    /// <returns>A collection of available subscription products. Each product contains the product identifier and
    /// display name.</returns>
    public async Task<IReadOnlyList<CtSubscriptionProduct>> GetAvailableSubscriptionPlans()
    {
        await ConnectToServer();
        var response = _authClient!.GetAvailableSubscriptions(new GetAvailableSubscriptionsRequest
        {
            Meta = await GetRequestMeta()
        });
        _authClient.ValidateAuthenticatedResponse(response);
        // Copying into a ReadOnlyCollection keeps callers from changing the list and detaches it
        // from the response message.
        return new ReadOnlyCollection<CtSubscriptionProduct>([.. response.SubscriptionProducts]);
    }

    /// <summary>
    /// Retrieves the current subscription status for the authenticated user.
    /// </summary>
    /// <remarks>This method validates the authenticated response before building the returned message.</remarks>
    /// <returns>The current subscription status for the authenticated user, including the subscription plan identifier when
    /// available.</returns>
    public async Task<CtSubscriptionStatus> GetSubscriptionStatus()
    {
        await ConnectToServer();
        var response = _authClient!.GetSubscriptionStatus(new GetSubscriptionStatusRequest
        {
            Meta = await GetRequestMeta()
        });
        _authClient.ValidateAuthenticatedResponse(response);
        var subscriptionStatus = new CtSubscriptionStatus();
        subscriptionStatus.TrialEndsAt = response.TrialEndsAt;
        subscriptionStatus.IsSubscriptionAccountRestricted = response.IsSubscriptionAccountRestricted;
        subscriptionStatus.SubscriptionStatus = response.SubscriptionStatus;
        subscriptionStatus.SeatCount = (uint)response.SeatCount;
        // PlanId is copied only when the server marks the field present, so an absent plan stays
        // distinct from a sent value.
        if (response.HasCurrentSubscriptionPlanId)
            subscriptionStatus.PlanId = response.CurrentSubscriptionPlanId;
        return subscriptionStatus;
    }

    /// <summary>
    /// Retrieves the payment method currently associated with your account subscription, if any.
    /// </summary>
    /// <returns>A SubscriptionMethod instance representing the payment method for the current subscription if one exists; otherwise, null.</returns>
    public async Task<SubscriptionMethod?> GetPaymentMethod()
    {
        await ConnectToServer();
        var response = _authClient!.GetPaymentMethodDetails(new GetPaymentMethodDetailsRequest
        {
            Meta = await GetRequestMeta()
        });
        _authClient.ValidateAuthenticatedResponse(response);
        // SingleOrDefault returns null when no item is marked default. It throws
        // InvalidOperationException if more than one item is marked default.
        return response.Items.SingleOrDefault(x => x.IsDefault);
    }

    /// <summary>
    /// Updates the total number of user seats associated with the current subscription. If a new plan id is given and a payment method is set, that is also used with a prorated credit.
    /// </summary>
    /// <param name="planId">The new plan. Null for no change.</param>
    /// <param name="seatCount">The new total number of user seats to assign.</param>
    /// <param name="variant">specific subscription term to use. Null to use default</param>
    /// <returns>A boolean that is true if the change is finalized immediately, false if it will finalize after checkout or payment method setup is complete.</returns>
    public async Task<bool> UpdateSeats(string? planId, uint seatCount, StripeSeatVariant? variant)
    {
        await ConnectToServer();

        UpdateStripeSeatsRequest request = new()
        {
            Meta = await GetRequestMeta(),
            SeatCount = seatCount,
        };
        // Optional fields are set only when given, so the request omits them and the server keeps
        // the current plan and term.
        if (planId != null)
            request.PlanId = planId;

        if (variant != null)
            request.StripeSeatVariant = variant.Value;

        var response = _authClient!.UpdateStripeSeats(request);
        _authClient.ValidateAuthenticatedResponse(response);
        if (response.Meta.Status == ResponseStatus.RequiresAction)
        {
            // We need a payment method or checkout session, these should be the only options left
            if (response.Meta.ActionData is null)
                throw new ClientException("Received requires action but no action data from server.");

            // Two follow-ups are handled: checkout by session id and payment-method setup by
            // secret. Any other action type throws.
            if (response.Meta.ActionData.Is(SetupCheckoutSessionActionData.Descriptor))
            {
                SetupCheckoutSessionActionData data = response.Meta.ActionData.Unpack<SetupCheckoutSessionActionData>();
                // We got a set data package, we need to do a Stripe status check 
                // We need to launch a browser for them.
                if (!PlatformTools.TryOpenUrlInBrowser($"{clientConfig.ValnoNorWebDomain}/auth/stripe/setup-checkout/{data.Id}"))
                {
                    Console.WriteLine($"Please open your browser and click this link to complete setup: {clientConfig.ValnoNorWebDomain}/auth/stripe/setup-checkout/{data.Id}");
                }

                CheckSetupCheckoutSessionRequest checkSetupCheckoutSessionRequest = new()
                {
                    Meta = request.Meta,
                    StripeCheckoutSessionId = data.Id,
                };
                // Set up a loop to poll the API to see if the user has completed the setup yet. 
                while (true)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    var checkSetup = _authClient!.CheckSetupCheckoutSessionUpdateStipeSeats(
                        checkSetupCheckoutSessionRequest);
                    _authClient.ValidateAuthenticatedResponse(checkSetup);
                    // Polls once per second for as long as the server answers Continue. Success
                    // returns true, and any other status throws.
                    if (checkSetup.Meta.Status == ResponseStatus.Continue)
                    {
                        // not ready yet, go check again  
                        continue;
                    } 
                    else if (checkSetup.Meta.Status == ResponseStatus.Success)
                    {
                        // All is well, exit
                        return true;
                    }
                    else
                    {
                        throw new ClientException($"Unexpected server response to update seats after checkout {checkSetup.Meta.Status}/{checkSetup.Meta.ActionData?.TypeUrl ?? "no action data"} with message {checkSetup.Meta.Message}");
                    }
                }


            } 
            else if (response.Meta.ActionData.Is(SetupPaymentMethodActionData.Descriptor))
            {
                SetupPaymentMethodActionData data = response.Meta.ActionData.Unpack<SetupPaymentMethodActionData>();
                if (!PlatformTools.TryOpenUrlInBrowser($"{clientConfig.ValnoNorWebDomain}/auth/stripe/add-payment-method-with-token/{data.Secret}"))
                {
                    Console.WriteLine($"Please open your browser and click this link to complete setup: {clientConfig.ValnoNorWebDomain}/auth/stripe/add-payment-method-with-token/{data.Secret}");
                }

                CheckSetupIntentForSeatUpdateRequest checkSetupIntentForSeatUpdateRequest = new()
                {
                    Meta = request.Meta,
                    Secret = data.Secret,
                };
                // Set up a loop to poll the API to see if the user has completed the setup yet. 
                while (true)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    var checkSetup = _authClient!.CheckSetupIntentForSeatUpdateStatus(
                        checkSetupIntentForSeatUpdateRequest);
                    _authClient.ValidateAuthenticatedResponse(checkSetup);
                    if (checkSetup.Meta.Status == ResponseStatus.Continue)
                    {
                        // not ready yet, go check again  
                        continue;
                    }
                    else if (checkSetup.Meta.Status == ResponseStatus.Success)
                    {
                        // All is well, exit
                        return true;
                    }
                    else
                    {
                        throw new ClientException($"Unexpected server response to update seats after setup intent {checkSetup.Meta.Status}/{checkSetup.Meta.ActionData?.TypeUrl ?? "no action data"} with message {checkSetup.Meta.Message}");
                    }
                }
            }
            else throw new ClientException($"Unexpected response Type URL {response.Meta.ActionData.TypeUrl}");
        } else if (response.Meta.Status == ResponseStatus.Success)
        {
            // We seem to be done with pass 1
            return true;
        } else
        {
            throw new ClientException($"Unexpected server response to update seats {response.Meta.Status}/{response.Meta.ActionData?.TypeUrl ?? "no action data"} with message {response.Meta.Message}");
        }
    }


    /// <summary>
    /// Deletes the user's data.
    /// </summary>
    /// <param name="deleteCode">The confirmation code.</param>
    /// <returns>A response message</returns>
    public async Task<(CtResponseMeta, bool, bool)> DeleteData(string deleteCode)
    {
        await ConnectToServer();
        DataDeletionRequest request = new()
        {
            Meta = await GetRequestMeta(),
            DeleteCode = deleteCode
        };
        var response = _authClient!.DataDeletion(request);
        // The response is returned without ValidateAuthenticatedResponse. The caller receives the
        // raw meta and must check its status.
        return (response.Meta, response.Deleted, response.Settled);
    }

    /// <summary>
    /// Retrieves the Stripe seat pricing quotes offered by the server.
    /// </summary>
    /// <returns>A collection of Stripe seat price quotes for the current user.</returns>
    public async Task<IReadOnlyList<StripeSeatPriceQuote>> GetStripeSeatPrices()
    {
        await ConnectToServer();
        var response = _authClient!.GetStripeSeatPrices(new GetStripeSeatPricesRequest
        {
            Meta = await GetRequestMeta()
        });
        _authClient.ValidateAuthenticatedResponse(response);
        return [.. response.Quotes];
    }

    /// <summary>
    /// Sets the default payment method for the authenticated user.
    /// Optionally updates seat count, plan, and Stripe seat variant in the same request.
    /// </summary>
    /// <param name="methodId">The payment method ID to set as default.</param>
    /// <param name="totalSeats">Optional new total seat count. Null to leave unchanged.</param>
    /// <param name="planId">Optional new plan ID. Null to leave unchanged.</param>
    /// <param name="stripeSeatVariant">Optional Stripe subscription term. Null to leave unchanged.</param>
    /// <returns>
    /// True if the change finalized immediately; false if additional client action is required
    /// (e.g., setup or upgrade checkout).
    /// </returns>
    public async Task<bool> SetDefaultPaymentMethod(
        string methodId,
        int? totalSeats = null,
        string? planId = null,
        StripeSeatVariant? stripeSeatVariant = null)
    {
        await ConnectToServer();

        // SetDefaultMethodMessage has no meta field, so unlike the other calls this request
        // carries no session code.
        SetDefaultMethodMessage request = new()
        {
            MethodId = methodId
        };

        // TotalSeats is a wrapper field, so an explicit 0 is still sent and can be told apart from
        // "no change".
        if (totalSeats.HasValue)
            request.TotalSeats = totalSeats.Value;

        // A null, empty or whitespace plan id all leave PlanId unset. UpdateSeats checks only for
        // null.
        if (!string.IsNullOrWhiteSpace(planId))
            request.PlanId = planId!;

        if (stripeSeatVariant.HasValue)
            request.StripeSeatVariant = stripeSeatVariant.Value;


        var response = _authClient!.SetDefaultMethod(request);
        _authClient.ValidateAuthenticatedResponse(response);

        if (response.Meta.Status == ResponseStatus.RequiresAction)
        {
            if (response.Meta.ActionData is null)
                throw new ClientException("Received requires action but no action data from server.");

            if (response.Meta.ActionData.Is(SetupCheckoutSessionActionData.Descriptor))
            {
                SetupCheckoutSessionActionData data = response.Meta.ActionData.Unpack<SetupCheckoutSessionActionData>();
                if (!PlatformTools.TryOpenUrlInBrowser($"{clientConfig.ValnoNorWebDomain}/auth/stripe/setup-checkout/{data.Id}"))
                {
                    Console.WriteLine($"Please open your browser and click this link to complete setup: {clientConfig.ValnoNorWebDomain}/auth/stripe/setup-checkout/{data.Id}");
                }

                // Builds fresh meta here, which reads the session code from storage again.
                var checkSetupCheckoutSessionRequest = new CheckSetupCheckoutSessionRequest
                {
                    Meta = await GetRequestMeta(),
                    StripeCheckoutSessionId = data.Id
                };

                // Set up a loop to poll the API to see if the user has completed the setup yet.
                while (true)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    var checkSetup = _authClient!.CheckSetupCheckoutSessionSetDefaultPaymentMethod(checkSetupCheckoutSessionRequest);
                    _authClient.ValidateAuthenticatedResponse(checkSetup);
                    if (checkSetup.Meta.Status == ResponseStatus.Continue)
                    {
                        // not ready yet, go check again  
                        continue;
                    }
                    else if (checkSetup.Meta.Status == ResponseStatus.Success)
                    {
                        // All is well, exit
                        return true;
                    }
                    else
                    {
                        throw new ClientException($"Unexpected server response to set payment after checkout {checkSetup.Meta.Status}/{checkSetup.Meta.ActionData?.TypeUrl ?? "no action data"} with message {checkSetup.Meta.Message}");
                    }
                }
            }
            else if (response.Meta.ActionData.Is(SetupPaymentMethodActionData.Descriptor))
            {
                SetupPaymentMethodActionData data = response.Meta.ActionData.Unpack<SetupPaymentMethodActionData>();
                if (!PlatformTools.TryOpenUrlInBrowser($"{clientConfig.ValnoNorWebDomain}/auth/stripe/add-payment-method-with-token/{data.Secret}"))
                {
                    Console.WriteLine($"Please open your browser and click this link to complete setup: {clientConfig.ValnoNorWebDomain}/auth/stripe/add-payment-method-with-token/{data.Secret}");
                }

                CheckSetupIntentForSeatUpdateRequest checkSetupIntentForSeatUpdateRequest = new()
                {
                    Meta = await GetRequestMeta(),
                    Secret = data.Secret,
                };
                // Set up a loop to poll the API to see if the user has completed the setup yet. 
                while (true)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    var checkSetup = _authClient!.CheckSetupIntentForSeatUpdateStatus(
                        checkSetupIntentForSeatUpdateRequest);
                    _authClient.ValidateAuthenticatedResponse(checkSetup);
                    if (checkSetup.Meta.Status == ResponseStatus.Continue)
                    {
                        // not ready yet, go check again  
                        continue;
                    }
                    else if (checkSetup.Meta.Status == ResponseStatus.Success)
                    {
                        // All is well, exit
                        return true;
                    }
                    else
                    {
                        throw new ClientException($"Unexpected server response to update seats after setup intent {checkSetup.Meta.Status}/{checkSetup.Meta.ActionData?.TypeUrl ?? "no action data"} with message {checkSetup.Meta.Message}");
                    }
                }
            }
            else throw new ClientException($"Unexpected response Type URL {response.Meta.ActionData.TypeUrl}");
        }
        else if (response.Meta.Status == ResponseStatus.Success)
        {
            // We seem to be done with pass 1
            return true;
        }
        else
        {
            throw new ClientException($"Unexpected server response to update seats {response.Meta.Status}/{response.Meta.ActionData?.TypeUrl ?? "no action data"} with message {response.Meta.Message}");
        }
    }

    /// <summary>
    /// Disposes of the resources used by the client, including the underlying gRPC channel if one was created.
    /// </summary>
    /// <remarks> Call this method when the client is no longer needed to ensure that all unmanaged resources are
    /// released properly. After calling Dispose, the client instance should not be reused. This method is typically called
    /// automatically when using a using statement or similar disposal pattern. </remarks>
    public void Dispose()
    {
        // Dispose is a no-op when the client never connected.
        _grpcChannel?.Dispose();
    }

    /// <summary>
    /// Connects to the gRPC server and ensures the gRPC channel is ready for use.
    /// </summary>
    /// <remarks>If the gRPC channel has not yet been created, this method establishes a connection by
    /// creating and configuring the channel before use. The method returns when the channel is ready for requests.
    /// Multiple calls to this method will not create duplicate channels, but will return immediately if the channel is
    /// already established.</remarks>
    /// <returns>A task that represents the asynchronous operation of connecting to the server.</returns>
    protected async Task ConnectToServer()
    {
        // The channel is built once and then reused. Later calls return at once while _grpcChannel
        // is non-null.
        if (_grpcChannel is null)
        {
            try
            {
                // Use SslOptions to configure the SslStream
                var clientCreds = clientConfig.GetClientSslCredentials();

                // TargetHost supplies the TLS server name that the server certificate is matched
                // against.
                var sslOptions = new SslClientAuthenticationOptions()
                {
                    TargetHost = clientConfig.Uri.Host,
                    ClientCertificates = clientCreds.ClientCertificates,
                    CertificateChainPolicy = clientCreds.CertificateChainPolicy,
                    RemoteCertificateValidationCallback = clientCreds.RemoteCertificateValidationCallback
                };
                
                // ConnectTimeout limits each TCP connect to 3 seconds. Keep-alive pings start
                // after 30 seconds idle. Extra HTTP/2 connections may open when one connection's
                // stream limit is reached.
                SocketsHttpHandler clientHandler = new()
                {
                    SslOptions = sslOptions,
                    ConnectTimeout = TimeSpan.FromSeconds(3),
                    KeepAlivePingDelay = TimeSpan.FromSeconds(30),
                    EnableMultipleHttp2Connections = true,
                };

                // gRPC-Web framing is sent over HTTP/2.
                GrpcWebHandler grpcWebHandler = new(clientHandler)
                {
                    HttpVersion = new Version(2, 0)
                };


                var httpClient = new HttpClient(grpcWebHandler);

                GrpcChannelOptions options = new()
                {
                    HttpClient = httpClient,
                    CompressionProviders = [new GzipCompressionProvider()],
                };

                Stopwatch sw = Stopwatch.StartNew();

                // Each attempt builds a new channel and sends an empty StartSessionRequest as a
                // probe. Only a ClientException with StatusCode.Unavailable leads to another
                // attempt. Any other exception leaves the loop and reaches the outer catch.
                bool connected = false;
                do {
                    ValnoNorLib.Debugging.LogLine($"[grpc] connecting to {clientConfig.Uri} ...");
                    _grpcChannel = GrpcChannel.ForAddress(clientConfig.Uri, options);
                    await _grpcChannel.ConnectAsync();
                    _authClient = new AuthClient.AuthClient(_grpcChannel);

                    StartSessionRequest testRequest = new(); // Just to check connectivity
                    try
                    {
                        _authClient.StartSession(testRequest);
                        connected = true;
                    } catch (ClientException exception)
                    {
                        if (exception.Code == StatusCode.Unavailable)
                        {
                            // Keep trying to connect
                            ValnoNorLib.Debugging.LogLine($"[grpc] still connecting...");
                            // In a do/while loop, continue jumps to the while condition, so the 30
                            // second limit still applies to retries. There is no delay between
                            // attempts beyond the 3 second connect timeout and the probe itself.
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }
                } while (!connected && sw.Elapsed < TimeSpan.FromSeconds(30));
                // This exception is caught by the catch below, which disposes the channel before
                // rethrowing.
                if (!connected)
                    throw new CtException("Unable to connect after 30 seconds");

                ValnoNorLib.Debugging.LogLine($"[grpc] connected in {sw.Elapsed.ToString()}.");
            }
            catch (Exception exception)
            {
                ValnoNorLib.Debugging.LogLine($"[grpc] initial connect failed: {exception.Message}");
                if (exception.InnerException is not null)
                    ValnoNorLib.Debugging.LogLine($"[grpc] inner: {exception.InnerException.Message}");
                // The channel is reset to null on any failure, so the next call to ConnectToServer
                // starts over instead of reusing a half-built channel.
                _grpcChannel?.Dispose();
                _grpcChannel = null;
                throw;
            }
        }
    }

    /// <summary>
    /// Asynchronously creates a new request metadata object containing the current session code.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. The task result contains a request metadata object with
    /// the session code set.</returns>
    protected Task<CtRequestMeta> GetRequestMeta() => Task.FromResult(new CtRequestMeta() { SessionCode = GetSessionCode() });

    /// <summary>
    /// Retrieves the session code stored in secure storage.
    /// </summary>
    /// <remarks>This method is thread-safe. The returned session code is retrieved from secure storage each
    /// time the method is called.</remarks>
    /// <returns>The session code as a string. The value is never null.</returns>
    protected string GetSessionCode() => secureToken.GetString(SecureKeys.SessionToken);

    /// <summary>
    /// Retrieves the unique client identifier from secure storage, or generates and stores a new one if it does not
    /// exist.
    /// </summary>
    /// <remarks>If the client ID is not present in secure storage, a new unique identifier is generated
    /// and stored securely for future use. The method is thread-safe if the provided ISecureStorage implementation is
    /// thread-safe.</remarks>
    /// <param name="secureToken">The secure storage instance used to retrieve or store the client ID. Cannot be null.</param>
    /// <returns>A string containing the client ID.</returns>
    protected static string GetClientId(ISecureStorage secureToken)
    {
        // The first run creates and stores a GUID. Later runs reuse the stored value, so the id is
        // stable per storage.
        if (!secureToken.ValueExists(SecureKeys.ClientId))
        {
            secureToken.StoreString(SecureKeys.ClientId, System.Guid.NewGuid().ToString());
        }

        return secureToken.GetString(SecureKeys.ClientId);
    }
}
