/*
 * Serves data-explorer chart requests, each answered with a response tagged by its correlation id.
 * Quick stats and earnings are forwarded to a home service built in the constructor from the same
 * bootstrap. The items and customers charts both follow the same path: ensure the bootstrap is
 * initialized, check cancellation, read maxDate from the payload, query the server, then return an
 * error, a null chart for an empty series, or the mapped chart.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Home;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.DataExplorer;

public sealed class ClientsV2DataExplorerService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2HomeService _home;

    public ClientsV2DataExplorerService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
        _home = new ClientsV2HomeService(bootstrap);
    }

    public Task<BridgeInvokeResponse> LoadQuickStatsAsync(string correlationId, CancellationToken cancellationToken)
        => _home.LoadQuickStatsAsync(correlationId, cancellationToken);

    public Task<BridgeInvokeResponse> LoadEarningsChartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => _home.LoadEarningsChartAsync(correlationId, payload, cancellationToken);

    public async Task<BridgeInvokeResponse> LoadItemsChartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        // The bootstrap must be initialized before Server is used, and cancellation is checked
        // only once, before the server call.
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var maxDate = ParseMaxDate(payload);
        var series = await _bootstrap.Server.GetExplorerItemSeriesAsync(maxDate).ConfigureAwait(false);
        if (series.IsError)
        {
            return Fail(correlationId, series.Error);
        }

        // An empty series is sent as chart null instead of a chart with no points.
        if (series.Value.Count == 0)
        {
            return Ok(correlationId, new { chart = (object?)null });
        }

        return Ok(correlationId, new { chart = ClientsV2DataExplorerMapper.MapItemsChart(series.Value) });
    }

    public async Task<BridgeInvokeResponse> LoadCustomersChartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var maxDate = ParseMaxDate(payload);
        var series = await _bootstrap.Server.GetExplorerCustomerSeriesAsync(maxDate).ConfigureAwait(false);
        if (series.IsError)
        {
            return Fail(correlationId, series.Error);
        }

        if (series.Value.Count == 0)
        {
            return Ok(correlationId, new { chart = (object?)null });
        }

        return Ok(correlationId, new { chart = ClientsV2DataExplorerMapper.MapCustomersChart(series.Value) });
    }

    /// <summary>
    /// Returns seven days before today's UTC date when the payload is absent, not an object, lacks
    /// a string maxDate, or fails DateTime.TryParse under the current culture. A parsed value keeps
    /// only its date part and is labelled UTC without conversion, so an 18:00 time component is
    /// simply dropped.
    /// </summary>
    private static DateTime ParseMaxDate(JsonElement? payload)
    {
        var fallback = DateTime.UtcNow.Date.AddDays(-7);
        if (payload is not { } dto)
        {
            return fallback;
        }

        if (dto.ValueKind != JsonValueKind.Object)
        {
            return fallback;
        }

        if (!dto.TryGetProperty("maxDate", out var value) || value.ValueKind != JsonValueKind.String)
        {
            return fallback;
        }

        return DateTime.TryParse(value.GetString(), out var parsed) ? DateTime.SpecifyKind(parsed.Date, DateTimeKind.Utc) : fallback;
    }

    /// <summary>
    /// Payloads are serialized with the bridge's shared JSON options.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
        => new(correlationId, Ok: true, Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    private static BridgeInvokeResponse Fail(string correlationId, string error)
        => new(correlationId, Ok: false, Error: error);
}
