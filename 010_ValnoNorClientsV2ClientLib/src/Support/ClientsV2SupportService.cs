/*
 * Turns a support-ticket request from the UI bridge into a portal ticket for the signed-in user.
 * SubmitTicketAsync checks the JSON payload, reads the user and profile from the bootstrap
 * session, calls the portal and wraps the outcome in a BridgeInvokeResponse that carries the
 * caller's correlation id. Every failure comes back as a response rather than an exception, except
 * cancellation, which is checked only on entry.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Support;

public sealed class ClientsV2SupportService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly PortalService _portal;

    public ClientsV2SupportService(ClientsV2ClientBootstrap bootstrap, PortalService portal)
    {
        _bootstrap = bootstrap;
        _portal = portal;
    }

    public async Task<BridgeInvokeResponse> SubmitTicketAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // This runs before any Locales or Session access below, since the validation messages and
        // the user both come from there.
        _bootstrap.EnsureInitialized();

        if (!payload.HasValue || payload.Value.ValueKind != JsonValueKind.Object)
            return Fail(correlationId, "Request body is required.");

        var subject = ReadString(payload.Value, "subject");
        var description = ReadString(payload.Value, "description");

        if (string.IsNullOrWhiteSpace(subject))
            return Fail(correlationId, _bootstrap.Locales.Repo.Subject);
        if (string.IsNullOrWhiteSpace(description))
            return Fail(correlationId, _bootstrap.Locales.Repo.Description);

        var user = _bootstrap.Session.User;
        if (user is null)
            return Fail(correlationId, _bootstrap.Locales.Repo.UnknownError);

        var profile = _bootstrap.Session.Data.Profile;
        // Without a profile the email is the display name; otherwise the names are joined and
        // trimmed, so a first name with an empty last name gives just the first name.
        var displayName = profile is null ? user.Email : $"{profile.FirstName} {profile.LastName}".Trim();

        // The cancellation token is not passed on, so a request already sent runs to completion.
        var result = await _portal.OpenSupportTicketAsync(
            user.Email,
            subject.Trim(),
            description.Trim(),
            displayName,
            null).ConfigureAwait(false);

        if (result.IsError)
            return Fail(correlationId, result.Error);

        return Ok(correlationId, new { success = true });
    }

    private static string? ReadString(JsonElement el, string property)
    {
        // A missing property and a non-string value both read as null, which the blank checks then
        // reject.
        return el.TryGetProperty(property, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()
            : null;
    }

    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(
            correlationId,
            true,
            JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            null,
            null);

    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error, null);
}
