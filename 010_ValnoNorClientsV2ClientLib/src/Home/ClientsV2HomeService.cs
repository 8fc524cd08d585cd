/*
 * Serves home-screen bridge calls for credit cards, quick stats and the earnings chart. Each call
 * initializes the bootstrap, queries the server and maps the results through ClientsV2HomeMapper
 * into an Ok payload. The cancellation token is accepted but discarded, and no server call
 * receives it. Two calls start a pair of server requests at once and await both before checking
 * errors in a fixed order.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Types;
using System.Collections.Generic;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Home;

public sealed class ClientsV2HomeService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2HomeService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public async Task<BridgeInvokeResponse> LoadCreditsAsync(string correlationId, CancellationToken cancellationToken)
    {
        _ = cancellationToken;
        _bootstrap.EnsureInitialized();
        Result<ClientCreditData, string> result = await _bootstrap.Server.GetCreditsAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The credit cards are mapped with the locale repository from the bootstrap.
        IReadOnlyList<object> cards = ClientsV2HomeMapper.MapCreditCards(result.Value, _bootstrap.Locales.Repo);
        return Ok(correlationId, new { cards });
    }

    public async Task<BridgeInvokeResponse> LoadQuickStatsAsync(string correlationId, CancellationToken cancellationToken)
    {
        _ = cancellationToken;
        _bootstrap.EnsureInitialized();
        Task<Result<QuickStatsRecord, string>> statsTask = _bootstrap.Server.GetExplorerQuickStatsAsync();
        Task<Result<BillTemplate, string>> templateTask = _bootstrap.Server.GetDefaultBillTemplateAsync();
        // Both requests finish before any result is read. If both fail, only the stats error is
        // reported.
        await Task.WhenAll(statsTask, templateTask).ConfigureAwait(false);

        if (statsTask.Result.IsError)
        {
            return Fail(correlationId, statsTask.Result.Error);
        }

        if (templateTask.Result.IsError)
        {
            return Fail(correlationId, templateTask.Result.Error);
        }

        IReadOnlyList<object> stats = ClientsV2HomeMapper.MapQuickStats(statsTask.Result.Value, templateTask.Result.Value);
        return Ok(correlationId, new { stats });
    }

    public async Task<BridgeInvokeResponse> LoadEarningsChartAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _ = cancellationToken;
        _bootstrap.EnsureInitialized();

        // The default cutoff is seven days before today's UTC date.
        DateTime maxDate = DateTime.UtcNow.Date.AddDays(-7);
        // A "maxDate" string in the payload overrides the default when it parses. Its time of day
        // is dropped, and the date is marked UTC without conversion. An unparsable value silently
        // keeps the default.
        if (payload is { ValueKind: JsonValueKind.Object } obj
            && obj.TryGetProperty("maxDate", out JsonElement maxEl)
            && maxEl.ValueKind == JsonValueKind.String
            && DateTime.TryParse(maxEl.GetString(), out DateTime parsed))
        {
            maxDate = DateTime.SpecifyKind(parsed.Date, DateTimeKind.Utc);
        }

        Task<Result<List<EarningSeriesLineItem>, string>> seriesTask = _bootstrap.Server.GetExplorerEarningSeriesAsync(maxDate);
        Task<Result<BillTemplate, string>> templateTask = _bootstrap.Server.GetDefaultBillTemplateAsync();
        await Task.WhenAll(seriesTask, templateTask).ConfigureAwait(false);

        // The series error is checked before the template error. A template failure still fails
        // the whole request, even though the chart mapping below does not take the template.
        if (seriesTask.Result.IsError)
        {
            return Fail(correlationId, seriesTask.Result.Error);
        }

        if (templateTask.Result.IsError)
        {
            return Fail(correlationId, templateTask.Result.Error);
        }

        // An empty series uses the mapper's dedicated empty chart instead of mapping an empty
        // list.
        if (seriesTask.Result.Value.Count == 0)
        {
            return Ok(correlationId, new { earningsChart = ClientsV2HomeMapper.MapEmptyEarningsChart() });
        }

        var earningsChart = ClientsV2HomeMapper.MapEarningsChart(seriesTask.Result.Value);
        return Ok(correlationId, new { earningsChart });
    }

    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options), null);

    /// <summary>
    /// Unlike the files service, failures here never carry an error code.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, default, error);
}
