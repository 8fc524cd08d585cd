/*
 * Client-side wrappers over several gRPC services cover bill scanning, customers, customer logs
 * and drive files, client devices and push installations, scan credits and explorer stats. Each
 * method builds a generated client on _handler.Invoker for its call. Most methods turn a reply
 * whose Meta.IsError is set into a failed result carrying Meta.Info, and otherwise convert the
 * proto payload with a FromProto factory. Methods wrapped in try/catch log or swallow exceptions
 * and return a localized message from _localeService.Repo, while the rest let exceptions reach the
 * caller. _sessionData supplies the selected namespace and the cached device, which
 * RegisterClientDeviceAsync sets and several later device calls require.
 */
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace LorviZo.Services
{
    public partial class ServerService
    {
        /// <summary>
        /// Uploads a bill file as a client stream and returns the cost objects the server extracts
        /// from it. Every shard repeats the namespace id and input format next to its chunk. Any
        /// exception is logged and becomes UnknownError instead of propagating, including a
        /// cancellation through cancellationToken.
        /// </summary>
        public async Task<Result<BusinessCost[], string>> ScanBillFromDataStreamAsync(Stream fileStream, BillScanInputType inputType, CancellationToken cancellationToken)
        {
            try
            {
                // The selected namespace is read before any upload starts, so a missing namespace
                // fails here and is caught below.
                var namespaceId = _sessionData.SelectedNamespace.Id.ToString();
                var uploadRpc = new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker).ScanBillV2Rpc();
                var uploadStream = uploadRpc.RequestStream;
                // The buffer is reused for each read. ByteString.CopyFrom copies the bytes, so
                // refilling the buffer on the next read does not alter shards already written.
                byte[] buffer = new byte[32000];
                int bytesRead = 0;

                // The file is sent in pieces of up to 32000 bytes. Only the first bytesRead bytes are
                // copied, so the tail of a short last read never carries stale data from the
                // earlier chunk. An empty stream sends no shards and goes straight to
                // CompleteAsync.
                while ((bytesRead = await fileStream.ReadAsync(buffer, cancellationToken)) > 0)
                {
                    await uploadStream.WriteAsync(new ScanBillV2MessageShard { NamespaceId = namespaceId, InputFormat = (int)inputType, StreamChunk = ByteString.CopyFrom(buffer.AsSpan(0, bytesRead)) }, cancellationToken);
                }

                // Ends the request side so the server sees the end of the upload. The single reply
                // is awaited only after this.
                await uploadStream.CompleteAsync();

                var result = await uploadRpc.ResponseAsync;
                // A server-side failure returns Meta.Info as the error text, and no cost objects
                // are converted.
                if (result.Meta.IsError) return new(result.Meta.Info);

                // Each proto cost object becomes a BusinessCost in server order. An empty list
                // yields an empty array.
                return new(result.CostObjects.Select(BusinessCost.FromProto).ToArray());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Asks the server for warnings about one customer. The request carries only the customer
        /// id, not the selected namespace.
        /// </summary>
        public async Task<Result<List<CustomerWarning>, string>> GetCustomerWarningsAsync(Guid customerId)
        {
            try
            {
                var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
                var response = await client.CheckCustomerWarningsRpcAsync(new CheckCustomerWarningsMessage
                {
                    CustomerId = customerId.ToString()
                });

                if (response.Meta.IsError) return new(response.Meta.Info);

                return new(response.Warnings.Select(CustomerWarning.FromProto).ToList());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Fetches the guest customer of the currently selected namespace. If no namespace is
        /// selected, the dereference throws inside the try and the caller gets UnknownError.
        /// </summary>
        public async Task<Result<BusinessCustomer, string>> GetGuestCustomerAsync()
        {
            try
            {
                var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
                var response = await client.GetGuestCustomerRpcAsync(new GetGuestCustomerMessage
                {
                    NamespaceId = _sessionData.SelectedNamespace!.Id.ToString()
                });

                if (response.Meta.IsError) return new(response.Meta.Info);

                return new(BusinessCustomer.FromProto(response.Customer));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// The create, get, update and delete customer calls have no try/catch. Transport or
        /// conversion exceptions therefore reach the caller instead of becoming a localized
        /// message.
        /// </summary>
        public async Task<Result<BusinessCustomer, string>> CreateCustomerAsync(BusinessCustomer customer)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.CreateCustomerRpcAsync(new CreateCustomerMessage
            {
                Customer = customer.ToProto()
            });

            if (response.Meta.IsError) return new(response.Meta.Info);

            return new(BusinessCustomer.FromProto(response.Customer));
        }

        public async Task<Result<BusinessCustomer, string>> GetCustomerAsync(Guid id)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.GetCustomerRpcAsync(new GetCustomerMessage
            {
                Id = id.ToString()
            });

            if (response.Meta.IsError) return new(response.Meta.Info);

            return new(BusinessCustomer.FromProto(response.Customer));
        }

        /// <summary>
        /// Streams lightweight customers of the selected namespace, optionally filtered by
        /// searchTerms. The callback is invoked once per item in arrival order and awaited before
        /// the next item is read.
        /// </summary>
        public async Task<VoidResult<string>> GetCustomersDeferredAsync(Func<BusinessCustomerLite, Task> callback, string? searchTerms = null)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);

            // The using disposes the streaming call when the method returns, including the early
            // return on an error item.
            using var req = client.GetCustomersStream(new GetCustomersMessage
            {
                SearchTerms = searchTerms,
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
            });

            await foreach (var c in req.ResponseStream.ReadAllAsync())
            {
                // Exceptions from FromProto or from the callback are swallowed per item, so one
                // bad item does not stop the rest. Errors raised by reading the stream itself lie
                // outside this try and propagate.
                try
                {
                    if (c.Meta.IsError)
                    {
                        // The first error item ends the whole read and returns its message. Items
                        // already passed to the callback stay delivered.
                        return new(c.Meta.Info);
                    }

                    await callback(BusinessCustomerLite.FromProto(c.Customer));
                }
                catch (Exception)
                {

                }
            }

            return VoidResult<string>.Success;
        }

        /// <summary>
        /// Sends the full replacement customer together with the target id. The returned customer
        /// is the server's stored version, not the newCustomer instance.
        /// </summary>
        public async Task<Result<BusinessCustomer, string>> UpdateCustomerAsync(Guid id, BusinessCustomer newCustomer)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.UpdateCustomerRpcAsync(new UpdateCustomerMessage
            {
                CustomerId = id.ToString(),
                NewCustomer = newCustomer.ToProto()
            });

            if (response.Meta.IsError) return new(response.Meta.Info);

            return new(BusinessCustomer.FromProto(response.Customer));
        }

        public async Task<VoidResult<string>> DeleteCustomerAsync(Guid id)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.DeleteCustomerRpcAsync(new DeleteCustomerMessage
            {
                CustomerId = id.ToString()
            });

            if (response.Meta.IsError) return new(response.Meta.Info);

            return VoidResult<string>.Success;
        }

        /// <summary>
        /// Registers this device for push notifications and returns the installation id. A device
        /// cached by RegisterClientDeviceAsync is needed, because its id goes out as ClientId.
        /// </summary>
        public async Task<Result<Guid, string>> RegisterDeviceInstallationAsync(string nativeId, string pushChannelToken)
        {
            try
            {
                DeviceInstallationPlatform pl;
                // The platform is chosen from the running OS. Anything other than Android or iOS
                // returns UnsupportedDevice before any network call.
                if (OperatingSystem.IsAndroid())
                {
                    pl = DeviceInstallationPlatform.Android;
                }
                else if (OperatingSystem.IsIOS())
                {
                    pl = DeviceInstallationPlatform.IOS;
                }
                else
                {
                    return new(_localeService.Repo.UnsupportedDevice);
                }

                if (_sessionData.DeviceLite is null)
                {
                    return new(_localeService.Repo.DeviceNotFound);
                }

                var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
                var response = await client.RegisterDeviceInstallationRpcAsync(new RegisterDeviceInstallationMessage
                {
                    DeviceId = nativeId,
                    Platform = (int)pl,
                    ClientId = _sessionData.DeviceLite.Id.ToString(),
                    PushChannelToken = pushChannelToken
                });

                // The result is taken straight from InstallationId. A value that is not a GUID
                // makes Guid.Parse throw, and the catch reports that as NetworkError.
                return new(Guid.Parse(response.InstallationId));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Removes a push installation for the current platform, sending the given id as
        /// InstallationId. Unlike registration, it does not need a cached device.
        /// </summary>
        public async Task<VoidResult<string>> UninstallDeviceAsync(string nativeId)
        {
            try
            {
                DeviceInstallationPlatform pl;
                if (OperatingSystem.IsAndroid())
                {
                    pl = DeviceInstallationPlatform.Android;
                }
                else if (OperatingSystem.IsIOS())
                {
                    pl = DeviceInstallationPlatform.IOS;
                }
                else
                {
                    return new(_localeService.Repo.UnsupportedDevice);
                }

                var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
                var response = await client.UninstallDeviceRpcAsync(new UninstallDeviceMessage
                {
                    InstallationId = nativeId,
                    Platform = (int)pl
                });

                if (response.Meta.IsError) return new(response.Meta.Info);
                return VoidResult<string>.Success;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Registers a new client device of the given type and, unless debugNoSetCache is true,
        /// stores it in _sessionData.DeviceLite. SetActiveClientDeviceAsync,
        /// VerifyCurrentClientDeviceAsync and RegisterDeviceInstallationAsync read that cached
        /// device. This call therefore has to succeed first for them to reach the server.
        /// </summary>
        public async Task<Result<ClientDeviceLite, string>> RegisterClientDeviceAsync(ClientDeviceType deviceType, bool debugNoSetCache = false)
        {
            try
            {
                var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
                var response = await client.RegisterDeviceRpcAsync(new RegisterDeviceMessage
                {
                    DeviceType = (int)deviceType
                });

                if (response.Meta.IsError) return new(response.Meta.Info);

                var ret = ClientDeviceLite.FromProto(response.Device);
                // With debugNoSetCache true the device is still returned, but the session keeps
                // whatever device it held before.
                if (!debugNoSetCache)
                    _sessionData.DeviceLite = ret;
                return new(ret);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Marks a device as active on the server. A cached device is required even when
        /// overrideClientId is given, because the override only replaces the id that is sent.
        /// </summary>
        public async Task<VoidResult<string>> SetActiveClientDeviceAsync(Guid? overrideClientId = null)
        {
            if (_sessionData.DeviceLite is null)
            {
                return new(_localeService.Repo.UnregisteredDevice);
            }

            try
            {
                var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
                var response = await client.SetActiveDeviceRpcAsync(new SetActiveDeviceMessage
                {
                    ClientId = overrideClientId?.ToString() ?? _sessionData.DeviceLite.Id.ToString()
                });

                if (response.Meta.IsError) return new(response.Meta.Info);

                return VoidResult<string>.Success;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Asks the server to confirm the cached device. A missing cache returns DeviceNotFound,
        /// whereas SetActiveClientDeviceAsync returns UnregisteredDevice for the same state.
        /// </summary>
        public async Task<VoidResult<string>> VerifyCurrentClientDeviceAsync()
        {
            if (_sessionData.DeviceLite is null)
            {
                return new(_localeService.Repo.DeviceNotFound);
            }

            try
            {
                var client = new ClientDeviceExchange.ClientDeviceExchangeClient(_handler.Invoker);
                var response = await client.VerifyCurrentDeviceRpcAsync(new VerifyCurrentDeviceMessage
                {
                    DeviceId = _sessionData.DeviceLite.Id.ToString()
                });

                return response.Meta.IsError ? new(response.Meta.Info) : VoidResult<string>.Success;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Asks whether bill scans currently require credits, using a request that carries no
        /// fields. Any exception maps to NetworkError.
        /// </summary>
        public async Task<Result<bool, string>> CheckHasToUseBillScanCreditAsync()
        {
            try
            {
                var client = new CreditShopExchange.CreditShopExchangeClient(_handler.Invoker);
                var response = await client.CheckHasToUseScanCreditsRpcAsync(new CheckHasToUseScanCreditsMessage());

                if (response.Meta.IsError) return new(response.Meta.Info);
                return new(response.HasToUseCredits);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Runs the other constructor overload first, passing the same services in a different
        /// order, then assigns the fields here. After construction the fields therefore hold
        /// exactly these arguments.
        /// </summary>
        public ServerService(ServiceHandler handler, LocaleService localeService, SessionDataService sessionData, CtSharedEventsService sharedEvents, ClientCacheService cacheService, ICtLogger logger)
            : this(localeService, handler, sessionData, sharedEvents, cacheService, logger)
        {
            _localeService = localeService;
            _handler = handler;
            _sessionData = sessionData;
            _sharedEvents = sharedEvents;
            _cacheService = cacheService;
            _logger = logger;
        }

        /// <summary>
        /// Streams the files attached to a customer's drive. Each drive file is passed with its
        /// optional stray file to the callback, which is awaited before the next item.
        /// </summary>
        public async Task<VoidResult<string>> GetCustomerDriveFilesDeferredAsync(Func<(CustomerDriveFile driveFile, StrayFile? strayFile), Task> callback, Guid customerId)
        {
            try
            {
                var client = new CustomerDriveExchange.CustomerDriveExchangeClient(_handler.Invoker);
                var response = client.GetCustomerFilesStream(new GetFilesMessage
                {
                    CustomerId = customerId.ToString()
                });

                await foreach (var result in response.ResponseStream.ReadAllAsync())
                {
                    // Per-item exceptions, whether from conversion or from the callback, are
                    // swallowed and the loop moves on.
                    try
                    {
                        // The stray file is optional per item, and the tuple carries null when it
                        // is absent.
                        var sf = result.StrayFile is null ? null : StrayFile.FromProto(result.StrayFile);
                        await callback((CustomerDriveFile.FromProto(result.DriveFile), sf));
                    }
                    catch (Exception)
                    {
                    }
                }

                return VoidResult<string>.Success;
            }
            catch (Exception)
            {
                // A failure while opening or reading the stream returns NetworkError and is not
                // logged.
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Links an existing file to a customer's drive and returns the resulting drive entry. Any
        /// exception becomes NetworkError.
        /// </summary>
        public async Task<Result<CustomerDriveFile, string>> RegisterCustomerDriveFileAsync(Guid fileId, Guid customerId)
        {
            try
            {
                var client = new CustomerDriveExchange.CustomerDriveExchangeClient(_handler.Invoker);
                var response = await client.RegisterCustomerFileRpcAsync(new RegisterCustomerFileMessage
                {
                    CustomerId = customerId.ToString(),
                    FileId = fileId.ToString()
                });

                if (response.Meta.IsError) return new(response.Meta.Info);
                return new(CustomerDriveFile.FromProto(response.DriveFile));
            }
            catch (Exception)
            {
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Removes a drive entry by its own drive-file id, not by the underlying file id.
        /// Exceptions become UnknownError.
        /// </summary>
        public async Task<VoidResult<string>> UnregisterCustomerDriveFileAsync(Guid driveFileId)
        {
            try
            {
                var client = new CustomerDriveExchange.CustomerDriveExchangeClient(_handler.Invoker);
                var response = await client.UnregisterCustomerFileRpcAsync(new UnregisterCustomerFileMessage
                {
                    DriveFileId = driveFileId.ToString(),
                });

                if (response.Meta.IsError) return new(response.Meta.Info);
                return VoidResult<string>.Success;
            }
            catch (Exception)
            {
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Adds a log entry with attached file ids to a customer. An empty files sequence sends no
        /// attachments, and exceptions are not caught here.
        /// </summary>
        public async Task<Result<CustomerLog, string>> AddCustomerLogAsync(Guid customerId, string message, IEnumerable<Guid> files)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.AddCustomerLogRpcAsync(new AddCustomerLogMessage
            {
                CustomerId = customerId.ToString(),
                Message = message,
                Files = { files.Select(x => x.ToString()) }
            });

            if (response.Meta.IsError) return new(response.Meta.Info);
            return new(CustomerLog.FromProto(response.Log));
        }

        public async Task<VoidResult<string>> RemoveCustomerLogAsync(Guid logId)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            var response = await client.RemoveCustomerLogRpcAsync(new RemoveCustomerLogMessage
            {
                LogId = logId.ToString()
            });

            if (response.Meta.IsError) return new(response.Meta.Info);
            return VoidResult<string>.Success;
        }

        /// <summary>
        /// Streams a customer's log entries, optionally capped at maxDate, and passes each one to
        /// the callback. There is no per-item catch, so an exception from the callback or from
        /// conversion ends the loop and propagates.
        /// </summary>
        public async Task<VoidResult<string>> GetCustomerLogsDeferredAsync(Func<CustomerLog, Task> callback, Guid customerId, DateTime? maxDate = null)
        {
            var client = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);
            using var response = client.GetCustomerLogsStream(new GetCustomerLogsMessage
            {
                CustomerId = customerId.ToString(),
                MaxDate = maxDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(maxDate.Value.ToUniversalTime()) : null
            });

            await foreach (var result in response.ResponseStream.ReadAllAsync())
            {
                // An error item stops reading and returns its message. Entries already handed to
                // the callback remain delivered.
                if (result.Meta.IsError) return new(result.Meta.Info);

                await callback(CustomerLog.FromProto(result.Log));
            }

            return VoidResult<string>.Success;
        }

        /// <summary>
        /// Fetches summary statistics for the selected namespace. A missing namespace or any other
        /// failure is logged and returns UnknownError.
        /// </summary>
        public async Task<Result<QuickStatsRecord, string>> GetExplorerQuickStatsAsync()
        {
            try
            {
                var client = new DataExplorerExchange.DataExplorerExchangeClient(_handler.Invoker);
                var response = await client.GetQuickStatsRpcAsync(new GetQuickStatsMessage
                {
                    NamespaceId = _sessionData.SelectedNamespace!.Id.ToString()
                });

                if (response.Meta.IsError) return new(response.Meta.Info);

                return new(QuickStatsRecord.FromProto(response.Stats));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }
    }
}
