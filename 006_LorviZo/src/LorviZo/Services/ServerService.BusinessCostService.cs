/*
 * Client wrappers for the business cost gRPC exchange: listing pending and dated costs,
 * validating, adding, updating payment status, removing, and the legacy bill scan. Each method
 * builds a fresh exchange client over _handler.Invoker and fills the request from its arguments,
 * mostly with the selected namespace id. When Meta.IsError is set, Meta.Info becomes the error;
 * otherwise proto costs are turned into BusinessCost objects through FromProto. Every method
 * catches any exception, logs it and returns the localized UnknownError text, so callers receive a
 * result instead of an exception.
 */
using System.IO;
using System.Threading;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using ValnoNor.Proto;

namespace LorviZo.Services;

public partial class ServerService
{
    public async Task<Result<BusinessCost[], string>> GetPendingBusinessCostsAsync()
    {
        try
        {
            GetPendingCostsResponse response = await new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker).GetPendingCostsRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            // Pending costs come back as an array, while GetBusinessCostsAsync returns a List. In
            // both, FromProto is applied to each proto entry in order.
            return new(response.Costs.Select(BusinessCost.FromProto).ToArray());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> ValidatePendingBusinessCostAsync(Guid costId, BusinessCost? newCost)
    {
        try
        {
            // A null newCost sends NewCost as null, so only the id is carried. A non-null one is
            // converted with ToProto and sent along.
            ValidatePendingCostResponse response = await new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker).ValidatePendingCostRpcAsync(new()
            {
                CostId = costId.ToString(),
                NewCost = newCost?.ToProto()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<List<BusinessCost>, string>> GetBusinessCostsAsync(DateTime minDate, DateTime maxDate)
    {
        try
        {
            // Timestamp.FromDateTime throws for a DateTime whose Kind is not Utc, so minDate and
            // maxDate must already be UTC. Otherwise the exception is caught and UnknownError is
            // returned.
            GetBusinessCostsResponse response = await new BusinessCostExchange.BusinessCostExchangeClient(_handler.Invoker).GetBusinessCostsRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                MinDate = Timestamp.FromDateTime(minDate),
                MaxDate = Timestamp.FromDateTime(maxDate),
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            return new(response.Costs.Select(BusinessCost.FromProto).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> AddBusinessCostAsync(DateTime date, decimal costAmount, decimal taxPercentage, TaxScheme scheme, Guid? fileId)
    {
        try
        {
            BusinessCostExchange.BusinessCostExchangeClient client = new(_handler.Invoker);
            // Amount and tax percentage are sent as strings formatted with Formats.DecimalFormat
            // rather than as numbers. The date goes through Timestamp.FromDateTime unconverted, so
            // it must already be UTC for the same reason as above.
            AddBusinessCostResponse response = await client.AddBusinessCostRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                EffectiveDate = Timestamp.FromDateTime(date),
                CostAmount = costAmount.ToString(Formats.DecimalFormat).ToString(),
                FileId = fileId?.ToString(),
                TaxScheme = (int)scheme,
                CostTaxPercentage = taxPercentage.ToString(Formats.DecimalFormat)
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<BusinessCost, string>> SetBusinessCostPaymentStatusAsync(Guid costId, BusinessCostStatus status, DateTime? occurredAt, string? note)
    {
        try
        {
            BusinessCostExchange.BusinessCostExchangeClient client = new(_handler.Invoker);
            SetBusinessCostPaymentStatusMessage request = new()
            {
                CostId = costId.ToString(),
                Status = (int)status
            };
            // Unlike the other date parameters, occurredAt is normalized here. A Local or
            // Unspecified value is converted with ToUniversalTime, which treats Unspecified as
            // local time, so Timestamp.FromDateTime accepts it.
            if (occurredAt.HasValue)
            {
                DateTime value = occurredAt.Value;
                request.OccurredAt = Timestamp.FromDateTime(value.Kind == DateTimeKind.Utc ? value : value.ToUniversalTime());
            }

            // Blank or whitespace-only notes are not sent, which leaves the field at its default.
            if (!string.IsNullOrWhiteSpace(note))
            {
                request.Note = note;
            }

            SetBusinessCostPaymentStatusResponse response = await client.SetBusinessCostPaymentStatusRpcAsync(request);
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            // The server replies with the updated cost, which is converted and returned in place
            // of the input values.
            return new(BusinessCost.FromProto(response.Cost));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> RemoveBusinessCostAsync(Guid recordId)
    {
        try
        {
            BusinessCostExchange.BusinessCostExchangeClient client = new(_handler.Invoker);
            RemoveBusinessCostResponse response = await client.RemoveBusinessCostRpcAsync(new()
            {
                CostRecordId = recordId.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<BusinessCost[], string>> ScanBillLegacyAsync(Stream? imageStream, Guid fileId, CancellationToken cancellationToken)
    {
        try
        {
            BusinessCostExchange.BusinessCostExchangeClient client = new(_handler.Invoker);
            // With a null imageStream, ImageData is set to null and only fileId identifies the
            // bill. Otherwise the whole stream is read into a ByteString before the call is made.
            ScanBillResponse response = await client.ScanBillRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                ImageData = imageStream is null ? null : await ByteString.FromStreamAsync(imageStream),
                FileId = fileId.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);
            
            // One scan can yield several cost objects, and all of them are returned as an array.
            return new(response.CostObjects.Select(BusinessCost.FromProto).ToArray());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }
}
