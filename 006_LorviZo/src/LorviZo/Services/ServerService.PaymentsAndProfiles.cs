/*
 * Wraps this service's gRPC calls for paired mobile devices, organisation payment methods, payment
 * terminals and user profiles. Each method builds a fresh generated client over the shared
 * `_handler.Invoker`, fills one request message and awaits the RPC. It then turns the reply into a
 * `Result` or `VoidResult` whose error side is a display string. Device, payment and
 * `GetMyProfileAsync` replies signal failure through `Meta.IsError` and `Meta.Info`, while the
 * other profile replies use `Status` and `InfoMessage`. Methods with a try/catch log most
 * exceptions and map them to the localized unknown-error text; the rest let RPC exceptions reach
 * the caller. The only state they share is the injected handler, logger and locale service.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.Caching.Memory;
using LorviZo.Models.OrgApiKeys;
using PelvaVo.Models;
using PelvaVo.Types;
using PelvaVo.Services;
using ValnoNor.Proto;
using PelvaVo.Extensions;

namespace LorviZo.Services
{
    public partial class ServerService
    {
        /// <summary>
        /// Maps an org API key detail message into the domain model, going from the top level down
        /// through namespaces to their roles. Every id string goes through `Guid.Parse`, so one
        /// malformed id, nested or not, throws `FormatException` for the whole conversion.
        /// Permission numbers are cast straight to `ValnoNorPermissionType`, and a value with no
        /// named member still converts. `ExpiresAt` is optional on the message, so a missing
        /// timestamp becomes a null expiry rather than a default date.
        /// </summary>
        private static OrgApiKeyDetail FromDetailProto(OrgApiKeyDetailClass proto)
        {
            return new OrgApiKeyDetail(
                Guid.Parse(proto.ApiKeyId),
                Guid.Parse(proto.OrgId),
                proto.Name,
                proto.CreatedAt.ToDateTime(),
                proto.ExpiresAt?.ToDateTime(),
                proto.OrgPermissions.Select(x => (ValnoNorPermissionType) x).ToList(),
                proto.Namespaces.Select(ns => new OrgApiKeyVerificationNamespace(
                    Guid.Parse(ns.NamespaceId),
                    ns.DisplayName,
                    ns.Roles.Select(role => new OrgApiKeyVerificationRole(
                        Guid.Parse(role.RoleId),
                        role.RoleName,
                        role.Permissions.Select(x => (ValnoNorPermissionType) x).ToList())).ToList())).ToList(),
                proto.CanEditOrgPermissions,
                proto.CanEditNamespaceAssignments,
                proto.EditableNamespaceIds.Select(Guid.Parse).ToList());
        }

        /// <summary>
        /// Sends one wake-up command with its arguments to every listed device in a single request.
        /// Because `deviceIds` is a params collection, callers can pass ids inline or as an
        /// existing sequence.
        /// </summary>
        public async Task<VoidResult<string>> WakeUpPairedMobileDevicesAsync(WakeUpDeviceCommand command, Dictionary<string, string> arguments, params IEnumerable<Guid> deviceIds)
        {
            try
            {
                var client = new PairedMobileDevicesExchange.PairedMobileDevicesExchangeClient(_handler.Invoker);
                // Generated protobuf repeated and map properties have no setter, so the `{ ... }`
                // initializer syntax adds items to the existing collections. A null `arguments` is
                // replaced by an empty dictionary, so the message then carries an empty map.
                var request = new WakeUpDevicesMessage
                {
                    Command = command,
                    DeviceIds = { deviceIds.Select(x => x.ToString()) },
                    Arguments = { arguments ?? new Dictionary<string, string>() }
                };

                var response = await client.WakeUpDevicesRpcAsync(request);
                // A reply flagged as an error carries its own message in `Info`, which becomes the
                // failure value without being logged. Only exceptions reach the logger.
                if (response.Meta.IsError)
                {
                    return new VoidResult<string>(response.Meta.Info);
                }

                return VoidResult<string>.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new VoidResult<string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Registers the current caller's device under the given identifier and friendly name. The
        /// reply carries only status, so success returns no data.
        /// </summary>
        public async Task<VoidResult<string>> RegisterPairedMobileDeviceAsync(string deviceId, string deviceName)
        {
            try
            {
                var client = new PairedMobileDevicesExchange.PairedMobileDevicesExchangeClient(_handler.Invoker);
                var request = new RegisterPairedMobileDeviceMessage
                {
                    DeviceIdentifier = deviceId,
                    FriendlyName = deviceName
                };

                var response = await client.RegisterPairedMobileDeviceRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new VoidResult<string>(response.Meta.Info);
                }

                return VoidResult<string>.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new VoidResult<string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Fetches the paired devices and converts each message with
        /// `PairedMobileDevice.FromProto`. The array keeps the server's order.
        /// </summary>
        public async Task<Result<PairedMobileDevice[], string>> GetPairedMobileDevicesAsync()
        {
            try
            {
                var client = new PairedMobileDevicesExchange.PairedMobileDevicesExchangeClient(_handler.Invoker);
                var request = new GetPairedMobileDevicesMessage();

                var response = await client.GetPairedMobileDevicesRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new Result<PairedMobileDevice[], string>(response.Meta.Info);
                }

                return new Result<PairedMobileDevice[], string>(response.Devices.Select(PairedMobileDevice.FromProto)
                    .ToArray());
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new Result<PairedMobileDevice[], string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Opens a server stream of commands for one device and hands each command to
        /// `streamingCallBack` until the stream ends, an error message arrives or the call fails.
        /// The callback is awaited before the next message is read, so commands are handled
        /// strictly one at a time and a slow callback holds up the stream. An exception thrown by
        /// the callback leaves the loop and goes to the catch blocks like a transport failure.
        /// </summary>
        public async Task<VoidResult<string>> BeginPollingMobileCommandsAsync(Guid deviceId, Func<MobileCommand, Task> streamingCallBack, CancellationToken cancellationToken)
        {
            try
            {
                var client = new PairedMobileDevicesExchange.PairedMobileDevicesExchangeClient(_handler.Invoker);
                var request = new PollCommandsMessage
                {
                    DeviceId = deviceId.ToString()
                };

                // The `using` declaration disposes the streaming call on every exit path,
                // including the early returns inside the loop.
                using var stream = client.PollCommandsRpc(request, cancellationToken: cancellationToken);
                await foreach (var command in stream.ResponseStream.ReadAllAsync(cancellationToken))
                {
                    // An error message ends polling at once rather than being skipped. Later
                    // messages on the stream are never read.
                    if (command.Meta.IsError)
                    {
                        // For the back-off code the method waits the full 30 seconds before
                        // returning the error, so a caller that loops straight back into polling
                        // is paced by this delay. `CancellationToken.None` keeps cancellation of
                        // the polling token from cutting the wait short.
                        if (command.Meta.DebugCode is PelvaVo.Data.DebugCodes.BackOff)
                        {
                            await Task.Delay(30_000, CancellationToken.None); //We're supposed to wait 30 seconds before we retry
                        }
                        return new VoidResult<string>(command.Meta.Info);
                    }

                    await streamingCallBack(command.Command);
                }

                return VoidResult<string>.Success; //The stream has ended (probably server shutdown or the call was cancelled)
            }
            catch (InvalidOperationException)
            {
                return VoidResult<string>.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new VoidResult<string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Lists the organisation's payment methods. With no try/catch here, a failed RPC surfaces
        /// as an exception to the caller instead of as the unknown-error result.
        /// </summary>
        public async Task<Result<List<OrgPaymentMethod>, string>> GetPaymentMethodsAsync()
        {
            var client = new PaymentMethodExchange.PaymentMethodExchangeClient(_handler.Invoker);
            var request = new GetMethodsMessage();

            var response = await client.GetMethodsRpcAsync(request);
            if (response.Meta.IsError)
            {
                return new Result<List<OrgPaymentMethod>, string>(response.Meta.Info);
            }

            return new Result<List<OrgPaymentMethod>, string>(response.Methods.Select(OrgPaymentMethod.FromProto)
                .ToList());
        }

        /// <summary>
        /// Creates a payment method from a provider's id, and the reply's method is converted with
        /// `OrgPaymentMethod.FromProto`. The logged message names the operation so the failure can
        /// be told apart in the log.
        /// </summary>
        public async Task<Result<OrgPaymentMethod, string>> CreateOrgPaymentMethodAsync(string providerId, PaymentProvider provider, string friendlyName, string? requestedPlanId = null)
        {
            try
            {
                var client = new PaymentMethodExchange.PaymentMethodExchangeClient(_handler.Invoker);
                // The provider enum goes over the wire as its integer value, so the numbering of
                // `PaymentProvider` must match what the server expects.
                var createMessage = new CreateOrgMethodMessage
                {
                    ProviderId = providerId,
                    Provider = (int)provider,
                    FriendlyName = friendlyName
                };
                // The plan id is set only when it has visible characters. For example, null, ""
                // and "   " all leave `PlanId` unset, while "basic" is sent as is.
                if (!string.IsNullOrWhiteSpace(requestedPlanId))
                {
                    createMessage.PlanId = requestedPlanId;
                }
                var response = await client.CreateOrgMethodRpcAsync(createMessage);
                if (response.Meta.IsError)
                {
                    return new Result<OrgPaymentMethod, string>(response.Meta.Info);
                }

                return new Result<OrgPaymentMethod, string>(OrgPaymentMethod.FromProto(response.Method));
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to create org payment method");
                return new Result<OrgPaymentMethod, string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Asks the server to start a Stripe session and returns the session URL it hands back,
        /// wrapped in `UrlWrapper`. The success and cancel URLs are passed through unchanged, and
        /// the app type is sent as its integer value.
        /// </summary>
        public async Task<Result<UrlWrapper, string>> AddStripePaymentMethodAsync(ClientAppType appType,
            string successUrl, string cancelUrl, string friendlyName)
        {
            var client = new PaymentMethodExchange.PaymentMethodExchangeClient(_handler.Invoker);
            var request = new AddStripeMethodMessage
            {
                AppType = (int)appType,
                SuccessUrl = successUrl,
                CancelUrl = cancelUrl
            };

            var response = await client.AddStripeMethodRpcAsync(request);
            if (response.Meta.IsError)
            {
                return new Result<UrlWrapper, string>(response.Meta.Info);
            }

            return new Result<UrlWrapper, string>(new UrlWrapper(response.SessionUrl));
        }

        /// <summary>
        /// Sends the method's Guid as `StripeMethodId` in its standard hyphenated string form. Like
        /// the Stripe add call, this method has no try/catch, so transport exceptions propagate.
        /// </summary>
        public async Task<VoidResult<string>> RemoveStripePaymentMethodAsync(Guid methodId)
        {
            var client = new PaymentMethodExchange.PaymentMethodExchangeClient(_handler.Invoker);
            var request = new DetachMethodMessage
            {
                StripeMethodId = methodId.ToString()
            };

            var response = await client.DetachMethodRpcAsync(request);
            if (response.Meta.IsError)
            {
                return new VoidResult<string>(response.Meta.Info);
            }

            return VoidResult<string>.Success;
        }

        /// <summary>
        /// Marks a method as preferred and returns the id the server reports back, not the
        /// argument. If that id cannot be parsed, the `FormatException` is caught below and becomes
        /// the unknown-error result.
        /// </summary>
        public async Task<Result<Guid, string>> SetPreferredPaymentMethodAsync(Guid methodId)
        {
            try
            {
                var client = new PaymentMethodExchange.PaymentMethodExchangeClient(_handler.Invoker);
                var request = new SetPreferredMethodMessage
                {
                    MethodId = methodId.ToString()
                };

                var response = await client.SetPreferredMethodRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new Result<Guid, string>(response.Meta.Info);
                }

                return new Result<Guid, string>(Guid.Parse(response.MethodId));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new Result<Guid, string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Lists the organisation's payment terminals, optionally narrowed by a client id. Each
        /// reply entry is converted with `OrgPaymentTerminal.FromProto`.
        /// </summary>
        public async Task<Result<List<OrgPaymentTerminal>, string>> GetPaymentTerminalsAsync(Guid? clientId)
        {
            try
            {
                var client = new PaymentTerminalExchange.PaymentTerminalExchangeClient(_handler.Invoker);
                var request = new GetPaymentTerminalsMessage
                {
                    ClientId = clientId?.ToString()
                };

                var response = await client.GetPaymentTerminalsRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new Result<List<OrgPaymentTerminal>, string>(response.Meta.Info);
                }

                return new Result<List<OrgPaymentTerminal>, string>(response.Terminals.Select(OrgPaymentTerminal.FromProto).ToList());
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new Result<List<OrgPaymentTerminal>, string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Binds a terminal to a client id and returns the terminal as the server now describes it.
        /// Callers can replace their local copy instead of patching it.
        /// </summary>
        public async Task<Result<OrgPaymentTerminal, string>> SetPaymentTerminalClientId(Guid terminalId, Guid clientId)
        {
            try
            {
                var client = new PaymentTerminalExchange.PaymentTerminalExchangeClient(_handler.Invoker);
                var request = new SetTerminalClientIdMessage
                {
                    TerminalId = terminalId.ToString(),
                    ClientId = clientId.ToString()
                };

                var response = await client.SetTerminalClientIdRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new Result<OrgPaymentTerminal, string>(response.Meta.Info);
                }

                return new Result<OrgPaymentTerminal, string>(OrgPaymentTerminal.FromProto(response.Terminal));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new Result<OrgPaymentTerminal, string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Starts a checkout of a bill on a terminal and returns the new checkout id together with
        /// the text to show the user. The `Result` is built with an unnamed tuple type. Tuple
        /// element names do not change the type identity, so it converts to the method's named
        /// `(CheckoutId, DisplayInfo)` return type.
        /// </summary>
        public async Task<Result<(Guid CheckoutId, string DisplayInfo), string>> CreatePaymentTerminalCheckoutAsync(Guid terminalId, Guid billId)
        {
            try
            {
                var client = new PaymentTerminalExchange.PaymentTerminalExchangeClient(_handler.Invoker);
                var request = new CreateTerminalCheckoutMessage
                {
                    TerminalId = terminalId.ToString(),
                    BillId = billId.ToString()
                };

                var response = await client.CreateTerminalCheckoutRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new Result<(Guid, string), string>(response.Meta.Info);
                }

                // `Guid.Parse` throws on a malformed checkout id. The catch below turns that into
                // the unknown-error text.
                return new Result<(Guid, string), string>((Guid.Parse(response.CheckoutId), response.InfoDisplay));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new Result<(Guid, string), string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Awaits one unary call that completes when the server answers for the checkout. The token
        /// is passed to the call, so cancelling `ct` ends the wait early.
        /// </summary>
        public async Task<VoidResult<string>> PollPaymentTerminalCheckoutAsync(Guid checkoutId, CancellationToken ct)
        {
            try
            {
                var client = new PaymentTerminalExchange.PaymentTerminalExchangeClient(_handler.Invoker);
                var request = new PollTerminalCheckoutMessage
                {
                    CheckoutId = checkoutId.ToString()
                };

                var response = await client.PollTerminalCheckoutRpcAsync(request, cancellationToken: ct);
                if (response.Meta.IsError)
                {
                    return new VoidResult<string>(response.Meta.Info);
                }

                return VoidResult<string>.Success;
            }
            catch (Grpc.Core.RpcException)
            {
                return new VoidResult<string>(_localeService.Repo.OperationCancelled);
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new VoidResult<string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Fetches the caller's own profile, checking the `Meta` flag rather than the status code
        /// used by the other profile calls. Exceptions are not caught here.
        /// </summary>
        public async Task<Result<UserProfile, string>> GetMyProfileAsync()
        {
            var client = new ProfileExchange.ProfileExchangeClient(_handler.Invoker);
            var request = new GetMyProfileMessage();

            var response = await client.GetMyProfileRpcAsync(request);
            if (response.Meta.IsError)
            {
                return new Result<UserProfile, string>(response.Meta.Info);
            }

            return new Result<UserProfile, string>(FromServerProfile(response.Profile));
        }

        /// <summary>
        /// Sends the whole profile for creation and returns the server's stored version, converted
        /// by `FromServerProfile`. A `Fail` status carries its message in `InfoMessage`. Exceptions
        /// are swallowed without logging and become the unknown-error text.
        /// </summary>
        public async Task<Result<UserProfile, string>> CreateProfileAsync(UserProfile profile)
        {
            try
            {
                var client = new ProfileExchange.ProfileExchangeClient(_handler.Invoker);
                var request = new CreateProfileMessage()
                {
                    ProfileObject = profile.ToProto(true)
                };

                var response = await client.CreateProfileRpcAsync(request);
                if (response.Status is CtStatusCode.Fail)
                {
                    return new Result<UserProfile, string>(response.InfoMessage);
                }

                return new Result<UserProfile, string>(FromServerProfile(response.ProfileObject));
            }
            catch (Exception)
            {
                return new Result<UserProfile, string>(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Returns each user paired with their profile, one tuple per object in the reply, in the
        /// server's order. A failed RPC or conversion is not caught here.
        /// </summary>
        public async Task<Result<(User User, UserProfile Profile)[], string>> GetProfilesAndUsers()
        {
            var client = new ProfileExchange.ProfileExchangeClient(_handler.Invoker);
            var request = new GetProfilesMessage();

            var response = await client.GetProfilesRpcAsync(request);
            if (response.Status is CtStatusCode.Fail)
            {
                return new Result<(User User, UserProfile Profile)[], string>(response.InfoMessage);
            }

            return new Result<(User User, UserProfile Profile)[], string>(response.Objects
                .Select(x => (User.FromProto(x.User), FromServerProfile(x.Profile))).ToArray());
        }

        /// <summary>
        /// Sends the three editable fields as given. The reply's profile becomes the result, so
        /// fields the server normalizes or rejects show up in what is returned.
        /// </summary>
        public async Task<Result<UserProfile , string>> UpdateProfile(string firstName, string lastName, string phone)
        {
            var client = new ProfileExchange.ProfileExchangeClient(_handler.Invoker);
            var request = new UpdateProfileMessage()
            {
                FirstName = firstName,
                LastName = lastName,
                Phone = phone
            };

            var response = await client.UpdateProfileRpcAsync(request);
            if (response.Status is CtStatusCode.Fail)
            {
                return new Result<UserProfile , string>(response.InfoMessage);
            }

            return new Result<UserProfile , string>(FromServerProfile(response.ProfileObject));
        }

        /// <summary>
        /// Turns the calendar date into a timestamp with `UserProfileDateOfBirth.ToUtcMidnight`
        /// before sending. The returned profile reflects the server's stored value. As in
        /// `CreateProfileAsync`, exceptions are mapped to the unknown-error text without logging.
        /// </summary>
        public async Task<Result<UserProfile , string>> SetMyDateOfBirthAsync(DateOnly dateOfBirth)
        {
            try
            {
                var client = new ProfileExchange.ProfileExchangeClient(_handler.Invoker);
                var request = new SetMyDateOfBirthMessage()
                {
                    DateOfBirth = UserProfileDateOfBirth.ToUtcMidnight(dateOfBirth)
                };

                var response = await client.SetMyDateOfBirthRpcAsync(request);
                if (response.Status is CtStatusCode.Fail)
                {
                    return new Result<UserProfile , string>(response.InfoMessage);
                }

                return new Result<UserProfile , string>(FromServerProfile(response.ProfileObject));
            }
            catch (Exception)
            {
                return new Result<UserProfile , string>(_localeService.Repo.UnknownError);
            }
        }
    }
}
