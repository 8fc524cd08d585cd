/*
 * Builds a customer estimate from a customer and line items, submits it to the server, and returns
 * either the created estimate or an error message. The estimate is tied to the first template the
 * server returns and to whatever namespace the session has selected at the time of the call.
 */
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorviZo.Services;

public class EstimatesService
{
    private readonly ServerService _server;
    private readonly LocaleService _localeService;
    private readonly SessionService _session;
    private readonly ICtLogger _logger;
    public EstimatesService(ServerService server, LocaleService localeService, SessionService session, ICtLogger logger)
    {
        _server = server;
        _localeService = localeService;
        _session = session;
        _logger = logger;
    }

    /// <summary>
    /// Stops at the first failure. A template fetch error is passed through unchanged, and an empty
    /// template list returns the localized prompt to create a template, so no estimate is sent.
    /// </summary>
    public async Task<Result<CustomerEstimate, string>> GenerateEstimateAsync(BusinessCustomer customer, List<CustomerEstimateLineItem> lineItems)
    {
        var templates = await _server.GetEstimateTemplatesAsync();
        if (templates.IsError)
        {
            return new(templates.Error);
        }

        if (templates.Value.Count == 0)
        {
            return new(_localeService.Repo.NeedToCreateTemplate);
        }

        // Only the first template in the returned order is used, so with templates [A, B] the
        // estimate gets A's Id. DateCreated is recorded in UTC.
        var estimateObj = new CustomerEstimate
        {
            TemplateId = templates.Value[0].Id,
            NamespaceId = _session.SelectedNamespaceId,
            CustomerId = customer.Id,
            Customer = customer,
            DateCreated = DateTime.UtcNow,
            LineItems = lineItems
        };

        var estimateResult = await _server.CreateEstimateAsync(estimateObj);
        if (estimateResult.IsError)
        {
            return new(estimateResult.Error);
        }

        return new(estimateResult.Value);
    }
}
