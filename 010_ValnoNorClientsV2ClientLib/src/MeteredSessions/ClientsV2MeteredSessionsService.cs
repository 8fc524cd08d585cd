/*
 * Handles the UI bridge's metered-session-plan operations by turning JSON payloads into server
 * calls and server results back into bridge responses. Each handler first ensures the bootstrap is
 * initialized, then reads its inputs, calls the server, and stops at the first error result.
 * Server errors pass their own text into Fail, while malformed input gets the locale's generic
 * unknown-error text. Plans leave as anonymous objects whose field names match what
 * UpdatePlanAsync reads back in. Ok serializes them with the bridge's shared JSON options.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Bootstrap = global::ValnoNor.ClientsV2.ClientLib.Bootstrap;
using BridgeJson = global::ValnoNor.ClientsV2.ClientLib.Bridge;
using UiBridge = global::ValnoNor.ClientsV2.UiBridge;

// Metered-session-plan operations for the v2 client. Each method returns a BridgeInvokeResponse
// for the UI bridge. Edits persist on the server via UpdateMeteredSessionsPlanData.
namespace ValnoNor.ClientsV2.ClientLib.MeteredSessions;

public sealed class ClientsV2MeteredSessionsService
{
    private readonly Bootstrap.ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2MeteredSessionsService(Bootstrap.ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public async Task<UiBridge.BridgeInvokeResponse> LoadContextAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();

        // The bill template is fetched first. If it fails, the plan list is never requested.
        var tmpl = await _bootstrap.Server.GetDefaultBillTemplateAsync().ConfigureAwait(false);
        if (tmpl.IsError) return Fail(correlationId, tmpl.Error);
        var plans = await _bootstrap.Server.GetMeteredSessionPlansAsync().ConfigureAwait(false);
        if (plans.IsError) return Fail(correlationId, plans.Error);

        // Only CurrencySymbolAlignment.Pre becomes "pre"; every other alignment becomes "post".
        return Ok(correlationId, new
        {
            currencyFormat = tmpl.Value.CurrencyFormat,
            symbolAlign = tmpl.Value.CurrencySymbolAlignment == PelvaVo.Models.CurrencySymbolAlignment.Pre ? "pre" : "post",
            items = plans.Value.Select(MapPlan).ToArray<object>()
        });
    }

    public async Task<UiBridge.BridgeInvokeResponse> ListPlansAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var plans = await _bootstrap.Server.GetMeteredSessionPlansAsync().ConfigureAwait(false);
        if (plans.IsError) return Fail(correlationId, plans.Error);
        return Ok(correlationId, new { items = plans.Value.Select(MapPlan).ToArray<object>() });
    }

    public async Task<UiBridge.BridgeInvokeResponse> CreatePlanAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var name = ReadString(payload, "name");
        // A missing, non-string or blank name is rejected here without any server call.
        if (string.IsNullOrWhiteSpace(name)) return Fail(correlationId, _bootstrap.Locales.Repo.UnknownError);
        var r = await _bootstrap.Server.CreateMeteredSessionPlanAsync(name).ConfigureAwait(false);
        if (r.IsError) return Fail(correlationId, r.Error);
        return Ok(correlationId, new { item = MapPlan(r.Value) });
    }

    public async Task<UiBridge.BridgeInvokeResponse> UpdatePlanAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // planId must be present in an object payload and parse as a Guid; otherwise the request
        // fails before anything else is read.
        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("planId", out var idEl)
            || !Guid.TryParse(idEl.GetString(), out var id))
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.UnknownError);
        }
        // Fields absent from the payload or of an unusable kind are sent as an empty name or zero,
        // not left out. For example, a missing initialTimeSpanSeconds becomes TimeSpan.Zero, while
        // "90" becomes 90 seconds.
        var displayName = ReadString(payload, "displayName") ?? string.Empty;
        var initialPrice = ReadDecimal(el, "initialPrice");
        var initialTimeSpan = TimeSpan.FromSeconds(ReadDouble(el, "initialTimeSpanSeconds"));
        var pricePerMeteredTimeSpan = ReadDecimal(el, "pricePerMeteredTimeSpan");
        var meteredTimeSpan = TimeSpan.FromSeconds(ReadDouble(el, "meteredTimeSpanSeconds"));

        var data = new PelvaVo.Models.Tbo.UpdateMeteredSessionsPlanData(
            displayName, initialPrice, initialTimeSpan, pricePerMeteredTimeSpan, meteredTimeSpan);

        // Passing false with filled data requests an update; DeletePlanAsync uses the same call
        // with null data and true.
        var r = await _bootstrap.Server.UpdateMeteredSessionPlanAsync(id, data, false).ConfigureAwait(false);
        if (r.IsError) return Fail(correlationId, r.Error);
        // The server's result value may be null, in which case the response carries a null item
        // instead of a mapped plan.
        return Ok(correlationId, new { item = r.Value is null ? null : MapPlan(r.Value) });
    }

    public async Task<UiBridge.BridgeInvokeResponse> DeletePlanAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("planId", out var idEl)
            || !Guid.TryParse(idEl.GetString(), out var id))
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.UnknownError);
        }
        // The cast gives the null argument the data type, so this call takes the same update
        // overload with the delete flag set.
        var r = await _bootstrap.Server.UpdateMeteredSessionPlanAsync(id, (PelvaVo.Models.Tbo.UpdateMeteredSessionsPlanData?)null, true).ConfigureAwait(false);
        if (r.IsError) return Fail(correlationId, r.Error);
        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// The Guid leaves as a string and the TimeSpans leave as total seconds, so 1 minute 30 seconds
    /// is sent as 90. These are the same names and units UpdatePlanAsync parses.
    /// </summary>
    private static object MapPlan(PelvaVo.Models.MeteredSessionPlan plan) => new
    {
        id = plan.Id.ToString(),
        displayName = plan.DisplayName,
        initialPrice = plan.InitialPrice,
        initialTimeSpanSeconds = plan.InitialTimeSpan.TotalSeconds,
        pricePerMeteredTimeSpan = plan.PricePerMeteredTimeSpan,
        meteredTimeSpanSeconds = plan.MeteredTimeSpan.TotalSeconds
    };

    /// <summary>
    /// Returns null when the payload is absent or not an object, or when the property is missing or
    /// not a JSON string.
    /// </summary>
    private static string? ReadString(JsonElement? payload, string name)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el) return null;
        if (!el.TryGetProperty(name, out var v)) return null;
        return v.ValueKind == JsonValueKind.String ? v.GetString() : null;
    }

    /// <summary>
    /// Accepts a JSON number or a string parsed with invariant culture and NumberStyles.Any, so
    /// "1,234.50" gives 1234.50. A missing property, any other kind or an unparsable string gives
    /// 0.
    /// </summary>
    private static decimal ReadDecimal(JsonElement el, string name)
    {
        if (!el.TryGetProperty(name, out var v)) return 0m;
        return v.ValueKind switch
        {
            JsonValueKind.Number => v.GetDecimal(),
            JsonValueKind.String when decimal.TryParse(v.GetString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var n) => n,
            _ => 0m
        };
    }

    /// <summary>
    /// Follows the same rules as ReadDecimal for doubles, giving 0 when the value is missing or
    /// unusable.
    /// </summary>
    private static double ReadDouble(JsonElement el, string name)
    {
        if (!el.TryGetProperty(name, out var v)) return 0d;
        return v.ValueKind switch
        {
            JsonValueKind.Number => v.GetDouble(),
            JsonValueKind.String when double.TryParse(v.GetString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var n) => n,
            _ => 0d
        };
    }

    /// <summary>
    /// Success responses carry the payload as a JsonElement and leave the error slot null.
    /// </summary>
    private static UiBridge.BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, BridgeJson.ClientsV2BridgeJson.Options), null, null);

    /// <summary>
    /// Failure responses carry no payload, only the error text, which may itself be null.
    /// </summary>
    private static UiBridge.BridgeInvokeResponse Fail(string correlationId, string? error) =>
        new(correlationId, false, null, error, null);
}
