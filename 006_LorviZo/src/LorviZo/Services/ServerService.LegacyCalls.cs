using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.Models.Tbo;
using PelvaVo.Types;
using PelvaVo.Data;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using QRCoder;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace LorviZo.Services;

public partial class ServerService
{
#if false // dead: nothing calls GetStrayFileUrl (ServerService.StrayFilesAndFrancePdp GetStrayFileUrlAsync is built) and its service exists nowhere
    /// <summary>
    /// Returns a secure, time-limited public URL for a stored file (storage server state or profile picture).
    /// </summary>
    public async Task<Result<string, string>> GetStrayFileUrl(Guid fileId)
    {
        try
        {
            var reply = await new FileMgmtExchange.FileMgmtExchangeClient(_handler.Invoker)
                .GetStrayFileUrlRpcAsync(new GetStrayFileUrlMessage { FileId = fileId.ToString() });

            if (reply.Meta.IsError) return new(reply.Meta.Info);

            return new(reply.SignedUrl);
        }
        catch (Exception ex)
        {
            // Every failure, including cancellation and network errors, is logged and turned into
            // a failed result, so this method never throws to its caller.
            _logger.LogError(ex, null);
            return new Result<string, string>(_localeService.Repo.UnknownError);
        }
    }
#endif

    /// <summary>
    /// Generates a stored PDF for the specified business-received cost invoice, or returns the
    /// most recent existing one. The bytes are returned so the client can send the document
    /// along when emailing the invoice.
    /// </summary>
    public async Task<Result<BusinessCostPdfRpcResult, string>> GenerateAndGetBusinessCostPdf(Guid costId)
    {
        try
        {
            var message = new GenerateBusinessCostPdfMessage
            {
                CostId = costId.ToString()
            };

            var reply = await new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker)
                .GenerateBusinessCostPdfRpcAsync(message);

            // Server-reported errors return the server's own info text; only transport or parsing
            // failures fall through to the localized unknown-error message.
            if (reply.Meta.IsError) return new(reply.Meta.Info);

            var result = new BusinessCostPdfRpcResult
            {
                DocumentBytes = reply.DocumentBytes is { Length: > 0 } ? [.. reply.DocumentBytes] : null,
                StoredFileId = string.IsNullOrWhiteSpace(reply.StoredFileId) ? null : Guid.Parse(reply.StoredFileId),
                IsReconstructed = reply.IsReconstructed
            };

            return new(result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null);
            return new Result<BusinessCostPdfRpcResult, string>(_localeService.Repo.UnknownError);
        }
    }

#if false // dead: nothing calls these and they need types that exist nowhere
    public async Task<Result<string, string>> GetOrgName(Guid orgId)
    {
        try
        {
            var request = new GetOrgNameRequestWrapper
            {
                OrganizationId = orgId
            };

            var result = await new SettingsExchange.SettingsExchangeClient(_handler.Invoker)
                .GetOrgNameRpcAsync(Mapper.MapTransportRequest(request));

            if (result.Meta.IsError) return new(result.Meta.Info);

            return new(result.OrgName);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async IAsyncEnumerable<ServiceInvoice> GetServiceInvoices(DateTime startDate, DateTime endDate)
    {
        var service = new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker);
        // The server call starts here, when the first item is pulled, not when this method is
        // called, because an async iterator runs nothing until it is enumerated.
        using var stream = service.GetServiceInvoicesStream(new GetServiceInvoicesMessage
        {
            MinDate = Timestamp.FromDateTime(startDate),
            MaxDate = Timestamp.FromDateTime(endDate)
        });

        await foreach (var item in stream.ResponseStream.ReadAllAsync())
        {
            // A stream error is shown as an alert and ends the sequence without throwing, so
            // callers see a shorter list instead of an exception; invoices already yielded stay
            // delivered.
            if (item.Meta.IsError)
            {
                _sharedEvents.ErrorAlert(item.Meta.Info);
                break;
            }

            // The stream ends with a Final marker message that carries no invoice, so the loop
            // stops there rather than mapping an empty invoice.
            if (item.Final) break;

            yield return ServiceInvoice.FromProto(item.Invoice);
        }
    }

    public async Task<Result<ValueTuple<OrgSubscription, decimal, int, decimal?, StripeSeatVariant?, int?, int?>, string>> GetSubscription()
    {
        try
        {
            var caller = new SubscriptionExchange.SubscriptionExchangeClient(_handler.Invoker);

            var result = await caller.GetSubscriptionRpcAsync(Mapper.MapTransportRequest(new GetSubscriptionRequestWrapper
            {
                BaseRequest = new()
            }));

            if (result.Meta.IsError) return new(result.Meta.Info);

            // proto stores seatVariantSortOrder as int32 (default 0); non-Stripe staff-onboarded orgs return 0.
            StripeSeatVariant? variant = result.HasActiveSeatVariant && result.ActiveSeatVariantSortOrder != 0
                ? StripeSeatVariant.FromSortOrder((int)result.ActiveSeatVariantSortOrder)
                : null;

            // Tuple order is subscription, orphan employees, employee count, monthly charge, seat
            // variant, corporate seats, seats claimed; the nullable slots are null when the
            // reply's presence flag is unset, not when the value is zero.
            return new((
                result.Subscription.FromProto(),
                (decimal)result.OrphanEmployees,
                result.EmployeeQty,
                result.HasMonthlyCharge ? (decimal?)result.MonthlyCharge : null,
                variant,
                result.HasCorporateSeats ? result.CorporateSeats : null,
                result.HasTotalSeatsClaimed ? result.TotalSeatsClaimed : null));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<string, string>> DownloadExport(Guid reportId)
    {
        try
        {
            var result = await new CustomerExchange.CustomerExchangeClient(_handler.Invoker)
                .DownloadExportRpcAsync(Mapper.MapTransportRequest(new DownloadExportRequestWrapper
                {
                    BaseRequest = new TransactionalRequestWrapper(),
                    RecordId = reportId
                }));

            if (result.Meta.IsError) return new(result.Meta.Info);

            return new(result.SignedUrl);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, null);
            return new Result<string, string>(_localeService.Repo.UnknownError);
        }
    }
#endif

    /// <summary>
    /// Streams minimal customer contact info across all of the current org's namespaces.
    /// </summary>
    public async IAsyncEnumerable<CustomerContactInfoRecord> ExportCustomerInformationBySession(Action<uint>? progressCallback = null)
    {
        var service = new BusinessCustomerExchange.BusinessCustomerExchangeClient(_handler.Invoker);

        // Only the selected namespace id is sent; the session must have a selected namespace
        // before enumeration starts.
        using var stream = service.ExportCustomerInformationStream(new ExportCustomerInformationMessage
        {
            NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
        });

        uint counter = 0;

        await foreach (var item in stream.ResponseStream.ReadAllAsync())
        {
            if (item.Meta.IsError)
            {
                // Unlike the invoice stream, an export error throws to the consumer
                // mid-enumeration, and records yielded before it have already been handed out.
                throw new ValnoNorException(item.Meta.Info);
            }

            // The counter counts only records that passed the error check, so the callback gets 1,
            // 2, 3 … matching records yielded so far; it runs before each yield, on the
            // enumerating thread.
            counter++;
            progressCallback?.Invoke(counter);

            yield return new CustomerContactInfoRecord(
                Guid.Parse(item.CustomerId), item.FirstName, item.LastName, item.Email, item.Phone);
        }
    }
}
