/*
 * Exposes two maintenance actions to the renderer bridge, available only in Dev mode: clearing
 * rate-limit events and seeding organisation credits. Each action checks the environment mode
 * first and returns a failure response outside Dev. It then initializes the bootstrap, checks for
 * cancellation and delegates to the bootstrap's server. The server's error string or result is
 * wrapped in a BridgeInvokeResponse that echoes the caller's correlation id.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Config;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Dev;

/// <summary>
/// Dev-only maintenance operations surfaced to the V2 renderer: enabled only when
/// <see cref="ConfigurationProvider.AppEnvMode"/> is <see cref="AppEnvMode.Dev"/>, independent
/// of <c>userRole</c>.
/// </summary>
public sealed class ClientsV2DevService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2DevService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public static bool IsDevRateLimitClearAllowed() => ConfigurationProvider.AppEnvMode == AppEnvMode.Dev;

    public static bool IsDevCreditsSeedAllowed() => ConfigurationProvider.AppEnvMode == AppEnvMode.Dev;

    public async Task<BridgeInvokeResponse> ClearRateLimitEventsAsync(string correlationId, CancellationToken cancellationToken)
    {
        if (!IsDevRateLimitClearAllowed())
        {
            return Fail(correlationId, "dev.rateLimits.clear is only available in Dev mode.");
        }

        // Runs only after the mode check passes, so calls made outside Dev never initialize the
        // bootstrap.
        _bootstrap.EnsureInitialized();
        // Cancellation is observed only here, before the server call; the token is not passed to
        // that call.
        cancellationToken.ThrowIfCancellationRequested();

        var result = await _bootstrap.Server.ClearRateLimitEventsAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        // The server returns two deleted-row counts, which become the payload's globalDeleted and
        // userDeleted fields.
        var (globalDeleted, userDeleted) = result.Value;
        return Ok(correlationId, new { globalDeleted, userDeleted });
    }

    public async Task<BridgeInvokeResponse> SeedOrgCreditsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        if (!IsDevCreditsSeedAllowed())
        {
            return Fail(correlationId, "dev.credits.seed is only available in Dev mode.");
        }

        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // Defaults to 5 and is replaced only by a positive integer countPerType in an object
        // payload. For example, a null payload, {"countPerType":0} or {"countPerType":3.5} keeps
        // 5, while {"countPerType":12} gives 12.
        var countPerType = 5;
        if (payload is { ValueKind: JsonValueKind.Object } obj
            && obj.TryGetProperty("countPerType", out var c)
            && c.TryGetInt32(out var n)
            && n > 0)
        {
            countPerType = n;
        }

        var result = await _bootstrap.Server.SeedOrgCreditsAsync(countPerType).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        // Maps the server's four-value tuple, in order, onto the threshold-named payload fields.
        var (highCash, lowCash, highCards, lowCards) = result.Value;
        return Ok(correlationId, new
        {
            highThresholdCash = highCash,
            lowThresholdCash = lowCash,
            highThresholdCards = highCards,
            lowThresholdCards = lowCards,
        });
    }

    /// <summary>
    /// Serializes with the shared bridge JSON options; ErrorCode stays null on success.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(
            correlationId,
            Ok: true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            Error: null,
            ErrorCode: null);

    /// <summary>
    /// Failures carry only the message, with no payload or error code.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, Ok: false, Payload: null, Error: error, ErrorCode: null);
}
