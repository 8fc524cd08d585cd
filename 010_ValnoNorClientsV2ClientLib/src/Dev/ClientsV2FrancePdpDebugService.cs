/*
 * Exposes bridge handlers, usable only in Dev or Test, that turn a JSON payload from the UI bridge
 * into protocol messages for debug France PDP and Peppol operations. These cover sending a
 * self-billed document or a lifecycle notification, emitting local mock webhooks, and listing
 * incoming invoices or outbox rows. Every handler runs in the same order: environment gate,
 * payload parsing, bootstrap initialization, cancellation check, start log, awaited server call,
 * then a failure or success log and a BridgeInvokeResponse. Static Try-mappers deserialize the
 * payload into the nested DTOs below and copy them onto the messages, filling defaults or leaving
 * optional fields unset. Results are flattened into anonymous objects and serialized with the
 * bridge JSON options, and errors come back as unsuccessful responses carrying a message.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using LorviZo.Config;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Dev;

/// <summary>
/// Its only state is the bootstrap. Each handler echoes the caller's correlation id into its
/// response, whether the call succeeds or fails.
/// </summary>
public sealed class ClientsV2FrancePdpDebugService
{
    /// <summary>
    /// Bridge command names for the lifecycle send, its local mock, and the Peppol lab outbox
    /// listing.
    /// </summary>
    public const string DevFrancePdpLifecycleSend = "dev.francePdp.lifecycle.send";
    public const string DevFrancePdpLifecycleSendLocalMock = "dev.francePdp.lifecycle.sendLocalMock";
    public const string DevPeppolLabOutboxList = "dev.peppolLab.outbox.list";

    /// <summary>
    /// Supplies the Logger, the Server client and EnsureInitialized to every handler. Handlers call
    /// EnsureInitialized on it before they use Server.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2FrancePdpDebugService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    /// <summary>
    /// Gate for every non-mock handler: true in Dev or Test and false in every other mode.
    /// </summary>
    public static bool IsFrancePdpDebugAllowed()
        => ConfigurationProvider.AppEnvMode is AppEnvMode.Dev or AppEnvMode.Test;

    /// <summary>
    /// Stricter than the debug gate. Test can send real debug documents, but only Dev may emit mock
    /// webhooks.
    /// </summary>
    public static bool IsFrancePdpMockWebhookAllowed()
        => ConfigurationProvider.AppEnvMode == AppEnvMode.Dev;

    /// <summary>
    /// Validates the payload with TryMapSendRequest, asks the server to send the self-billed
    /// document, and returns the queue and France PDP ids, the type, customization and profile ids,
    /// and the UBL XML.
    /// </summary>
    public async Task<BridgeInvokeResponse> SendDebugSelfBilledDocumentAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The gate comes first, so outside Dev or Test the payload is never parsed and nothing is
        // logged.
        if (!IsFrancePdpDebugAllowed())
        {
            return Fail(correlationId, "dev.francePdp.selfBilled.send is only available in Dev or Test.");
        }

        // TryMapSendRequest sets request whenever it returns true. The extra null test lets the
        // compiler treat request as non-null from here on.
        if (!TryMapSendRequest(payload, out var request, out var mapError) || request is null)
        {
            // Parse failures are logged under the same failed event as server failures. The
            // "outcome" and "error" fields tell them apart from the debugCode entries. The
            // bootstrap has not been initialized at this point.
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug self-billed send parse failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?> { ["outcome"] = "failed", ["error"] = mapError },
                eventName: LogEvents.SendFailed);
            // TryMapSendRequest sets an error on every false return, so this fallback text only
            // covers a null request with no message.
            return Fail(correlationId, mapError ?? "Self-billed debug payload is invalid.");
        }

        // Initialization happens only after the payload is known to be valid, so a bad payload
        // never starts the bootstrap.
        _bootstrap.EnsureInitialized();
        // A cancellation that arrives before the server call throws OperationCanceledException
        // here instead of producing a Fail response.
        cancellationToken.ThrowIfCancellationRequested();

        // The start log records only the header flavour, document kind and XML flag, not the
        // parties or amounts. The lambdas build the message and dictionary only if the logger
        // invokes them.
        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug self-billed send started",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["headerFlavour"] = request.HeaderFlavour.ToString(),
                ["documentKind"] = request.DocumentKind.ToString(),
                ["returnUblXml"] = request.ReturnUblXml,
            },
            eventName: LogEvents.SendStarted);

        // ConfigureAwait(false) lets the rest of the method continue on any thread, since nothing
        // after it needs the caller's context.
        var result = await _bootstrap.Server
            .SendDebugSelfBilledDocumentAsync(request, cancellationToken)
            .ConfigureAwait(false);
        // The result carries Value on success and Error plus DebugCode on failure. DebugCode goes
        // only to the log, and the response gets just Error.
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug self-billed send failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.SendFailed);
            return Fail(correlationId, result.Error);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug self-billed send succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["typeCode"] = result.Value.TypeCode,
            },
            eventName: LogEvents.SendSucceeded);

        // The property names of this anonymous object become the JSON keys the UI reads. ublXml is
        // passed through exactly as the server returned it.
        return Ok(correlationId, new
        {
            queueInvoiceId = result.Value.QueueInvoiceId,
            francePdpInvoiceId = result.Value.FrancePdpInvoiceId,
            typeCode = result.Value.TypeCode,
            customizationId = result.Value.CustomizationId,
            profileId = result.Value.ProfileId,
            ublXml = result.Value.UblXml,
        });
    }

    /// <summary>
    /// Same payload contract as SendDebugSelfBilledDocumentAsync. Instead of sending, the server
    /// emits a local mock webhook, and the response reports the invocation id and the HTTP status
    /// the webhook received.
    /// </summary>
    public async Task<BridgeInvokeResponse> EmitMockWebhookAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!IsFrancePdpMockWebhookAllowed())
        {
            return Fail(correlationId, "dev.francePdp.selfBilled.sendLocalMock is only available in Dev.");
        }

        // Reuses TryMapSendRequest, so a payload that works for the real send also works for the
        // mock. Its parse failures are logged under the mock failed event.
        if (!TryMapSendRequest(payload, out var request, out var mapError) || request is null)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug self-billed mock parse failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?> { ["outcome"] = "failed", ["error"] = mapError },
                eventName: LogEvents.MockFailed);
            return Fail(correlationId, mapError ?? "Self-billed debug payload is invalid.");
        }

        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug self-billed mock started",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["headerFlavour"] = request.HeaderFlavour.ToString(),
                ["documentKind"] = request.DocumentKind.ToString(),
                ["returnUblXml"] = request.ReturnUblXml,
            },
            eventName: LogEvents.MockStarted);

        // The same message object goes to the mock endpoint, so the mock and the real send see
        // identical field mapping.
        var result = await _bootstrap.Server
            .EmitFrancePdpMockWebhookAsync(request, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug self-billed mock failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.MockFailed);
            return Fail(correlationId, result.Error);
        }

        // Logs the webhook's HTTP status along with the type code, so a mock whose webhook was
        // rejected still appears as a succeeded call with its status.
        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug self-billed mock succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["typeCode"] = result.Value.TypeCode,
                ["webhookHttpStatus"] = result.Value.WebhookHttpStatus,
            },
            eventName: LogEvents.MockSucceeded);

        // invocationUlid and webhookHttpStatus replace the queue and invoice ids that the real
        // send returns.
        return Ok(correlationId, new
        {
            invocationUlid = result.Value.InvocationUlid,
            webhookHttpStatus = result.Value.WebhookHttpStatus,
            typeCode = result.Value.TypeCode,
            customizationId = result.Value.CustomizationId,
            profileId = result.Value.ProfileId,
            ublXml = result.Value.UblXml,
        });
    }

    /// <summary>
    /// Lists recent incoming France PDP invoices. The payload is optional and only its "take"
    /// property is read. Each row is flattened by MapIncomingInvoiceItem.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListIncomingInvoicesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!IsFrancePdpDebugAllowed())
        {
            return Fail(correlationId, "dev.francePdp.incoming.list is only available in Dev or Test.");
        }

        // Defaults to 50 when the payload is absent, is not an object, lacks "take", or holds a
        // number that does not fit an Int32. For example, 12.5 fails TryGetInt32 and leaves 50.
        var take = 50;
        if (payload is { ValueKind: JsonValueKind.Object } body
            && body.TryGetProperty("take", out var takeEl)
            && takeEl.TryGetInt32(out var t))
        {
            // Clamps the request to 1..50. A take of 0 or -4 becomes 1, 20 stays 20, and 500
            // becomes 50.
            take = Math.Clamp(t, 1, 50);
        }

        // Unlike the send handlers, the list has no payload error path, so initialization always
        // follows the gate.
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp incoming list started",
            args: null,
            dataLazy: () => new Dictionary<string, object?> { ["take"] = take },
            eventName: LogEvents.ListStarted);

        var result = await _bootstrap.Server
            .ListFrancePdpIncomingInvoicesAsync(take, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp incoming list failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.ListFailed);
            return Fail(correlationId, result.Error);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp incoming list succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["count"] = result.Value.Count,
            },
            eventName: LogEvents.ListSucceeded);

        // Presized to the row count. Rows keep the server's order when mapped.
        var items = new List<object>(result.Value.Count);
        foreach (var row in result.Value)
        {
            items.Add(MapIncomingInvoiceItem(row));
        }

        // Wrapped as { items } so the response payload is an object, not a bare array.
        return Ok(correlationId, new { items });
    }

    /// <summary>
    /// Lists Peppol lab outbox rows, optionally filtered by the queue invoice ids read from the
    /// payload. A missing or malformed payload is not an error: it yields an empty id list that is
    /// still sent to the server.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListDebugPeppolOutboxAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!IsFrancePdpDebugAllowed())
        {
            return Fail(correlationId, "dev.peppolLab.outbox.list is only available in Dev or Test.");
        }

        // Read before initialization. The id count is all the start log records.
        var queueInvoiceIds = ReadQueueInvoiceIds(payload);

        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        _bootstrap.Logger.LogDebugLazy(
            () => "peppol lab outbox list started",
            args: null,
            dataLazy: () => new Dictionary<string, object?> { ["idCount"] = queueInvoiceIds.Count },
            eventName: LogEvents.OutboxListStarted);

        var result = await _bootstrap.Server
            .ListDebugPeppolOutboxAsync(queueInvoiceIds, cancellationToken)
            .ConfigureAwait(false);
        // Both the failure and success paths finish in MapOutboxListResult, which repeats the
        // IsError check and builds the Fail or Ok response itself. This method's own checks only
        // choose which log event to write.
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "peppol lab outbox list failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.OutboxListFailed);
            return MapOutboxListResult(correlationId, result);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "peppol lab outbox list succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["count"] = result.Value.Count,
            },
            eventName: LogEvents.OutboxListSucceeded);

        return MapOutboxListResult(correlationId, result);
    }

    /// <summary>
    /// Validates the payload with TryMapLifecycleSendRequest, asks the server to send a lifecycle
    /// notification over the chosen carrier, and returns the queue and invoice ids, document type,
    /// process identifier and XML.
    /// </summary>
    public async Task<BridgeInvokeResponse> SendDebugLifecycleNotificationAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!IsFrancePdpDebugAllowed())
        {
            return Fail(correlationId, "dev.francePdp.lifecycle.send is only available in Dev or Test.");
        }

        // Lifecycle payload errors include an unknown or missing carrier as well as a missing body
        // or bad JSON. Each has its own message from the mapper.
        if (!TryMapLifecycleSendRequest(payload, out var request, out var mapError) || request is null)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug lifecycle send parse failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?> { ["outcome"] = "failed", ["error"] = mapError },
                eventName: LogEvents.LifecycleSendFailed);
            return Fail(correlationId, mapError ?? "Lifecycle debug payload is invalid.");
        }

        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // Logs the carrier name, the requested status code and the XML flag before the call.
        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug lifecycle send started",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["carrier"] = request.Carrier.ToString(),
                ["statusCode"] = request.StatusCode,
                ["returnXml"] = request.ReturnXml,
            },
            eventName: LogEvents.LifecycleSendStarted);

        var result = await _bootstrap.Server
            .SendDebugLifecycleNotificationAsync(request, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug lifecycle send failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.LifecycleSendFailed);
            return Fail(correlationId, result.Error);
        }

        // The success log takes statusCode from the request that was sent. The mock handler takes
        // it from the server result instead.
        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug lifecycle send succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["statusCode"] = request.StatusCode,
            },
            eventName: LogEvents.LifecycleSendSucceeded);

        // xml is passed through as returned. The keys here differ from the self-billed response:
        // queueId rather than queueInvoiceId, and xml rather than ublXml.
        return Ok(correlationId, new
        {
            queueId = result.Value.QueueId,
            francePdpInvoiceId = result.Value.FrancePdpInvoiceId,
            documentTypeIdentifier = result.Value.DocumentTypeIdentifier,
            processIdentifier = result.Value.ProcessIdentifier,
            xml = result.Value.Xml,
        });
    }

    /// <summary>
    /// Dev-only mock of a lifecycle webhook. It accepts the same payload as
    /// SendDebugLifecycleNotificationAsync and reports the invocation id, the webhook HTTP status
    /// and the status code the server applied.
    /// </summary>
    public async Task<BridgeInvokeResponse> EmitLifecycleMockWebhookAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!IsFrancePdpMockWebhookAllowed())
        {
            return Fail(correlationId, "dev.francePdp.lifecycle.sendLocalMock is only available in Dev.");
        }

        if (!TryMapLifecycleSendRequest(payload, out var request, out var mapError) || request is null)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug lifecycle mock parse failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?> { ["outcome"] = "failed", ["error"] = mapError },
                eventName: LogEvents.LifecycleMockFailed);
            return Fail(correlationId, mapError ?? "Lifecycle debug payload is invalid.");
        }

        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug lifecycle mock started",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["carrier"] = request.Carrier.ToString(),
                ["statusCode"] = request.StatusCode,
                ["returnXml"] = request.ReturnXml,
            },
            eventName: LogEvents.LifecycleMockStarted);

        var result = await _bootstrap.Server
            .EmitFrancePdpMockLifecycleWebhookAsync(request, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "france pdp debug lifecycle mock failed",
                args: null,
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                },
                eventName: LogEvents.LifecycleMockFailed);
            return Fail(correlationId, result.Error);
        }

        // Both values come from the server result, so the log shows what the mock actually
        // emitted.
        _bootstrap.Logger.LogDebugLazy(
            () => "france pdp debug lifecycle mock succeeded",
            args: null,
            dataLazy: () => new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["statusCode"] = result.Value.StatusCode,
                ["webhookHttpStatus"] = result.Value.WebhookHttpStatus,
            },
            eventName: LogEvents.LifecycleMockSucceeded);

        return Ok(correlationId, new
        {
            invocationUlid = result.Value.InvocationUlid,
            webhookHttpStatus = result.Value.WebhookHttpStatus,
            statusCode = result.Value.StatusCode,
            xml = result.Value.Xml,
        });
    }

    /// <summary>
    /// Turns the bridge payload into a self-billed send message. It re-reads the element as raw
    /// text, deserializes that into FrancePdpDebugSendRequestDto with the bridge JSON options, and
    /// then copies fields across. On success, error stays null. On failure, request stays null and
    /// error holds a user-facing message.
    /// </summary>
    internal static bool TryMapSendRequest(
        JsonElement? payload,
        out SendDebugSelfBilledDocumentMessage? request,
        out string? error)
    {
        request = null;
        error = null;
        // A missing payload, or any JSON value that is not an object such as an array or string,
        // is reported as "required" rather than "invalid".
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "Self-billed debug payload is required.";
            return false;
        }

        FrancePdpDebugSendRequestDto? dto;
        try
        {
            // Deserializing through the DTO means the property matching and casing rules come from
            // ClientsV2BridgeJson.Options.
            dto = JsonSerializer.Deserialize<FrancePdpDebugSendRequestDto>(
                payload.Value.GetRawText(),
                ClientsV2BridgeJson.Options);
        }
        catch (JsonException)
        {
            error = "Self-billed debug payload is invalid JSON.";
            return false;
        }

        if (dto is null)
        {
            error = "Self-billed debug payload is required.";
            return false;
        }

        // The integer fields are cast straight to the protocol enums, so the number the caller
        // sends is what the server gets. Required strings are coalesced to empty. Currency falls
        // back to EUR when it is null, empty or whitespace.
        var message = new SendDebugSelfBilledDocumentMessage
        {
            HeaderFlavour = (FrancePdpSelfBilledHeaderFlavour)dto.HeaderFlavour,
            DocumentKind = (FrancePdpInvoiceDocumentKind)dto.DocumentKind,
            BillingFrame = (FrancePdpBillingFrame)dto.BillingFrame,
            DocumentNumber = dto.DocumentNumber ?? string.Empty,
            IssueDate = dto.IssueDate ?? string.Empty,
            Currency = string.IsNullOrWhiteSpace(dto.Currency) ? "EUR" : dto.Currency,
            Seller = MapParty(dto.Seller),
            Buyer = MapParty(dto.Buyer),
            PaymentStatus = (FrancePdpInvoicePaymentStatus)dto.PaymentStatus,
            ReturnUblXml = dto.ReturnUblXml,
            StandardTypeCode = dto.StandardTypeCode,
        };
        // Each optional field below is assigned only when it has non-blank text. A blank value
        // leaves the message field at its default instead of setting an empty string.
        if (!string.IsNullOrWhiteSpace(dto.DueDate))
        {
            message.DueDate = dto.DueDate;
        }

        if (!string.IsNullOrWhiteSpace(dto.PaymentDate))
        {
            message.PaymentDate = dto.PaymentDate;
        }

        if (!string.IsNullOrWhiteSpace(dto.PaymentMeansCode))
        {
            message.PaymentMeansCode = dto.PaymentMeansCode;
        }

        if (!string.IsNullOrWhiteSpace(dto.PaymentReference))
        {
            message.PaymentReference = dto.PaymentReference;
        }

        if (!string.IsNullOrWhiteSpace(dto.TypeCode))
        {
            message.TypeCode = dto.TypeCode;
        }

        if (!string.IsNullOrWhiteSpace(dto.ProfileId))
        {
            message.ProfileId = dto.ProfileId;
        }

        if (!string.IsNullOrWhiteSpace(dto.PrepaidAmount))
        {
            message.PrepaidAmount = dto.PrepaidAmount;
        }

        // Blank notes are dropped. For example, ["a", " ", "b"] adds only "a" and "b".
        if (dto.Notes is not null)
        {
            foreach (var note in dto.Notes)
            {
                if (!string.IsNullOrWhiteSpace(note))
                {
                    message.Notes.Add(note);
                }
            }
        }

        // Lines, allowance charges and prior references keep their payload order, one message
        // entry per DTO entry.
        if (dto.Lines is not null)
        {
            foreach (var line in dto.Lines)
            {
                message.Lines.Add(MapLine(line));
            }
        }

        if (dto.AllowanceCharges is not null)
        {
            foreach (var ac in dto.AllowanceCharges)
            {
                message.AllowanceCharges.Add(MapAllowance(ac));
            }
        }

        if (dto.PriorReferences is not null)
        {
            foreach (var prior in dto.PriorReferences)
            {
                // A prior reference with a missing number or date becomes an entry with an empty
                // string, not a skipped entry.
                message.PriorReferences.Add(new FrancePdpPreviousInvoiceReference
                {
                    DocumentNumber = prior.DocumentNumber ?? string.Empty,
                    IssueDate = prior.IssueDate ?? string.Empty,
                });
            }
        }

        request = message;
        return true;
    }

    /// <summary>
    /// Same shape as TryMapSendRequest for lifecycle notifications, with one extra check. The
    /// carrier must resolve through TryMapLifecycleCarrier, or the mapping fails with a carrier
    /// error before any message is built.
    /// </summary>
    internal static bool TryMapLifecycleSendRequest(
        JsonElement? payload,
        out SendDebugLifecycleNotificationMessage? request,
        out string? error)
    {
        request = null;
        error = null;
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "Lifecycle debug payload is required.";
            return false;
        }

        FrancePdpLifecycleSendRequestDto? dto;
        try
        {
            dto = JsonSerializer.Deserialize<FrancePdpLifecycleSendRequestDto>(
                payload.Value.GetRawText(),
                ClientsV2BridgeJson.Options);
        }
        catch (JsonException)
        {
            error = "Lifecycle debug payload is invalid JSON.";
            return false;
        }

        if (dto is null)
        {
            error = "Lifecycle debug payload is required.";
            return false;
        }

        // A null carrier also fails here, so the carrier is effectively a required field even
        // though the DTO allows null.
        if (!TryMapLifecycleCarrier(dto.Carrier, out var carrier))
        {
            error = "Carrier must be Cdar or PeppolInvoiceResponse.";
            return false;
        }

        // MessageTypeCode, InvoiceTypeCode and BusinessProcess get fixed defaults when blank.
        // Sequence is forced to at least 1, so 0 or -3 becomes 1 and 4 stays 4. The remaining
        // strings are coalesced to empty.
        var message = new SendDebugLifecycleNotificationMessage
        {
            Carrier = carrier,
            StatusCode = dto.StatusCode ?? string.Empty,
            MessageTypeCode = string.IsNullOrWhiteSpace(dto.MessageTypeCode) ? "23" : dto.MessageTypeCode,
            InvoiceNumber = dto.InvoiceNumber ?? string.Empty,
            InvoiceIssueDate = dto.InvoiceIssueDate ?? string.Empty,
            InvoiceTypeCode = string.IsNullOrWhiteSpace(dto.InvoiceTypeCode) ? "380" : dto.InvoiceTypeCode,
            SellerSiren = dto.SellerSiren ?? string.Empty,
            Sequence = dto.Sequence <= 0 ? 1 : dto.Sequence,
            SenderParticipant = dto.SenderParticipant ?? string.Empty,
            ReceiverParticipant = dto.ReceiverParticipant ?? string.Empty,
            BusinessProcess = string.IsNullOrWhiteSpace(dto.BusinessProcess) ? "REGULATED" : dto.BusinessProcess,
            ReturnXml = dto.ReturnXml,
        };

        // These identity, reason and action fields are set only when non-blank, matching the
        // optional-field rule used for self-billed documents.
        if (!string.IsNullOrWhiteSpace(dto.NotificationDocumentId))
        {
            message.NotificationDocumentId = dto.NotificationDocumentId;
        }

        if (!string.IsNullOrWhiteSpace(dto.BuyerSiren))
        {
            message.BuyerSiren = dto.BuyerSiren;
        }

        if (!string.IsNullOrWhiteSpace(dto.SellerName))
        {
            message.SellerName = dto.SellerName;
        }

        if (!string.IsNullOrWhiteSpace(dto.BuyerName))
        {
            message.BuyerName = dto.BuyerName;
        }

        if (!string.IsNullOrWhiteSpace(dto.ReasonCode))
        {
            message.ReasonCode = dto.ReasonCode;
        }

        if (!string.IsNullOrWhiteSpace(dto.ReasonText))
        {
            message.ReasonText = dto.ReasonText;
        }

        if (!string.IsNullOrWhiteSpace(dto.RequestedActionCode))
        {
            message.RequestedActionCode = dto.RequestedActionCode;
        }

        // An unparseable StatusAt is dropped silently rather than failing the request. Parsing
        // uses the invariant culture and RoundtripKind, so ISO 8601 text with an offset or Z
        // suffix keeps its meaning.
        if (!string.IsNullOrWhiteSpace(dto.StatusAt)
            && DateTimeOffset.TryParse(
                dto.StatusAt,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.RoundtripKind,
                out var statusAt))
        {
            // Timestamp.FromDateTime requires a UTC DateTime. UtcDateTime applies the offset
            // first, so a value at +02:00 is shifted back two hours.
            message.StatusAt = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(statusAt.UtcDateTime);
        }

        // Paid characteristics are copied as doubles without validation. An empty list adds
        // nothing.
        if (dto.PaidCharacteristics is not null)
        {
            foreach (var paid in dto.PaidCharacteristics)
            {
                message.PaidCharacteristics.Add(new FrancePdpLifecyclePaidCharacteristic
                {
                    Amount = paid.Amount,
                    VatPercent = paid.VatPercent,
                });
            }
        }

        request = message;
        return true;
    }

    /// <summary>
    /// Accepts either the name, compared case-insensitively, or the exact digit. "cdar" or "1"
    /// gives Cdar, and "PEPPOLINVOICERESPONSE" or "2" gives PeppolInvoiceResponse. Null, " 1" or
    /// any other text returns false with carrier left Unspecified.
    /// </summary>
    private static bool TryMapLifecycleCarrier(string? value, out FrancePdpLifecycleDebugCarrier carrier)
    {
        carrier = FrancePdpLifecycleDebugCarrier.Unspecified;
        if (string.Equals(value, "Cdar", StringComparison.OrdinalIgnoreCase)
            || string.Equals(value, "1", StringComparison.Ordinal))
        {
            carrier = FrancePdpLifecycleDebugCarrier.Cdar;
            return true;
        }

        if (string.Equals(value, "PeppolInvoiceResponse", StringComparison.OrdinalIgnoreCase)
            || string.Equals(value, "2", StringComparison.Ordinal))
        {
            carrier = FrancePdpLifecycleDebugCarrier.PeppolInvoiceResponse;
            return true;
        }

        return false;
    }

    /// <summary>
    /// A missing party becomes an empty party message rather than null. Required strings are
    /// coalesced to empty, while the VAT identifier and contact email are set only when non-blank.
    /// </summary>
    private static FrancePdpSelfBilledParty MapParty(FrancePdpDebugPartyDto? dto)
    {
        if (dto is null)
        {
            return new FrancePdpSelfBilledParty();
        }

        var party = new FrancePdpSelfBilledParty
        {
            ParticipantScheme = dto.ParticipantScheme ?? string.Empty,
            ParticipantValue = dto.ParticipantValue ?? string.Empty,
            RegistrationName = dto.RegistrationName ?? string.Empty,
            CompanyId = dto.CompanyId ?? string.Empty,
            CompanyIdSchemeId = dto.CompanyIdSchemeId ?? string.Empty,
            Address = MapAddress(dto.Address),
        };
        if (!string.IsNullOrWhiteSpace(dto.VatIdentifier))
        {
            party.VatIdentifier = dto.VatIdentifier;
        }

        if (!string.IsNullOrWhiteSpace(dto.ContactEmail))
        {
            party.ContactEmail = dto.ContactEmail;
        }

        return party;
    }

    /// <summary>
    /// Same pattern as MapParty. A missing address becomes an empty message, the four core fields
    /// default to empty, and the additional street and subentity are set only when non-blank.
    /// </summary>
    private static FrancePdpPostalAddress MapAddress(FrancePdpDebugAddressDto? dto)
    {
        if (dto is null)
        {
            return new FrancePdpPostalAddress();
        }

        var address = new FrancePdpPostalAddress
        {
            StreetName = dto.StreetName ?? string.Empty,
            CityName = dto.CityName ?? string.Empty,
            PostalZone = dto.PostalZone ?? string.Empty,
            CountryCode = dto.CountryCode ?? string.Empty,
        };
        if (!string.IsNullOrWhiteSpace(dto.AdditionalStreetName))
        {
            address.AdditionalStreetName = dto.AdditionalStreetName;
        }

        if (!string.IsNullOrWhiteSpace(dto.CountrySubentity))
        {
            address.CountrySubentity = dto.CountrySubentity;
        }

        return address;
    }

    /// <summary>
    /// Quantities, prices and percentages stay strings end to end. Nothing here parses or checks
    /// them numerically, so their format is left to the server.
    /// </summary>
    private static FrancePdpSelfBilledLine MapLine(FrancePdpDebugLineDto dto)
    {
        var line = new FrancePdpSelfBilledLine
        {
            Name = dto.Name ?? string.Empty,
            Quantity = dto.Quantity ?? string.Empty,
            UnitCode = dto.UnitCode ?? string.Empty,
            UnitPrice = dto.UnitPrice ?? string.Empty,
            LineExtensionAmount = dto.LineExtensionAmount ?? string.Empty,
            TaxCategoryId = dto.TaxCategoryId ?? string.Empty,
            TaxPercent = dto.TaxPercent ?? string.Empty,
        };
        if (!string.IsNullOrWhiteSpace(dto.TaxExemptionReason))
        {
            line.TaxExemptionReason = dto.TaxExemptionReason;
        }

        return line;
    }

    /// <summary>
    /// IsCharge is copied as-is, so a missing flag deserializes to false and the entry becomes an
    /// allowance. The reason code and text are optional.
    /// </summary>
    private static FrancePdpSelfBilledAllowanceCharge MapAllowance(FrancePdpDebugAllowanceDto dto)
    {
        var ac = new FrancePdpSelfBilledAllowanceCharge
        {
            IsCharge = dto.IsCharge,
            Amount = dto.Amount ?? string.Empty,
            TaxCategoryId = dto.TaxCategoryId ?? string.Empty,
            TaxPercent = dto.TaxPercent ?? string.Empty,
        };
        if (!string.IsNullOrWhiteSpace(dto.ReasonCode))
        {
            ac.ReasonCode = dto.ReasonCode;
        }

        if (!string.IsNullOrWhiteSpace(dto.Reason))
        {
            ac.Reason = dto.Reason;
        }

        return ac;
    }

    /// <summary>
    /// Flattens one incoming invoice row for the UI. Enum values are sent as their integer values,
    /// and a null billing frame stays null rather than becoming 0. Missing previous references
    /// become an empty array, and a null or empty applied paid total becomes "0".
    /// </summary>
    internal static object MapIncomingInvoiceItem(LorviZo.Services.FrancePdpIncomingInvoiceListItemDto row)
        => new
        {
            id = row.Id,
            documentNumber = row.DocumentNumber,
            documentKind = (int)row.DocumentKind,
            typeCode = row.TypeCode,
            customizationId = row.CustomizationId,
            isSelfBilling = row.IsSelfBilling,
            profileId = row.ProfileId,
            billingFrame = row.BillingFrame.HasValue ? (int?)row.BillingFrame.Value : null,
            paymentStatus = (int)row.PaymentStatus,
            contestedReason = row.ContestedReason,
            currency = row.Currency,
            issueDate = row.IssueDate,
            lineExtensionAmount = row.LineExtensionAmount,
            taxExclusiveAmount = row.TaxExclusiveAmount,
            taxAmount = row.TaxAmount,
            taxInclusiveAmount = row.TaxInclusiveAmount,
            prepaidAmount = row.PrepaidAmount,
            payableAmount = row.PayableAmount,
            incomingSource = (int)row.IncomingSource,
            createdAtUtc = row.CreatedAtUtc,
            status = row.Status,
            previousReferences = row.PreviousReferences ?? Array.Empty<string>(),
            acompteShape = row.AcompteShape,
            acompteStatus = row.AcompteStatus,
            acompteExpectedDeposit = row.AcompteExpectedDeposit,
            acompteDeductedDeposit = row.AcompteDeductedDeposit,
            acompteBalanceTaxInclusive = row.AcompteBalanceTaxInclusive,
            appliedLifecycleEvents = MapAppliedLifecycleEvents(row.AppliedLifecycleEvents),
            appliedPaymentEventCount = row.AppliedPaymentEventCount,
            appliedPaidTotal = string.IsNullOrEmpty(row.AppliedPaidTotal) ? "0" : row.AppliedPaidTotal,
        };

    /// <summary>
    /// Projects each applied lifecycle event into an anonymous object at the same index, so the
    /// output order matches the input. Null and empty inputs both give a shared empty array.
    /// </summary>
    internal static object[] MapAppliedLifecycleEvents(
        IReadOnlyList<LorviZo.Services.FrancePdpAppliedLifecycleEventDto>? events)
    {
        if (events is null || events.Count <= 0)
        {
            return Array.Empty<object>();
        }

        var output = new object[events.Count];
        for (var index = 0; index < events.Count; index++)
        {
            var evt = events[index];
            output[index] = new
            {
                id = evt.Id,
                kind = evt.Kind,
                sourceKind = evt.SourceKind,
                amount = evt.Amount,
                vatPercent = evt.VatPercent,
                currencyCode = evt.CurrencyCode,
                occurredAt = evt.OccurredAt,
                sourceReference = evt.SourceReference,
                sequenceIndex = evt.SequenceIndex,
                statusCode = evt.StatusCode,
            };
        }

        return output;
    }

    /// <summary>
    /// Collects the non-blank string entries of the payload's "queueInvoiceIds" array. For example,
    /// ["a", 5, "  ", "b"] yields ["a", "b"]. A missing payload, a non-object payload, an absent
    /// property or a non-array value all yield an empty list.
    /// </summary>
    internal static IReadOnlyList<string> ReadQueueInvoiceIds(JsonElement? payload)
    {
        if (payload is null
            || payload.Value.ValueKind != JsonValueKind.Object
            || !payload.Value.TryGetProperty("queueInvoiceIds", out var idsElement)
            || idsElement.ValueKind != JsonValueKind.Array)
        {
            return Array.Empty<string>();
        }

        var ids = new List<string>();
        foreach (var item in idsElement.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.String)
            {
                continue;
            }

            // The string is added as read, including any surrounding whitespace. Only fully blank
            // entries are skipped.
            var trimmed = item.GetString();
            if (!string.IsNullOrWhiteSpace(trimmed))
            {
                ids.Add(trimmed!);
            }
        }

        return ids;
    }

    /// <summary>
    /// Builds the outbox response from a server result. An error becomes Fail with the result's
    /// message, and success becomes { items } with each row mapped by MapOutboxItem in order.
    /// </summary>
    internal static BridgeInvokeResponse MapOutboxListResult(
        string? correlationId,
        PelvaVo.Types.Result<IReadOnlyList<LorviZo.Services.DebugPeppolOutboxItemDto>, string> result)
    {
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var items = new List<object>(result.Value.Count);
        foreach (var row in result.Value)
        {
            items.Add(MapOutboxItem(row));
        }

        return Ok(correlationId, new { items });
    }

    /// <summary>
    /// Both timestamps go through FormatUtcTimestamp, so unset times reach the UI as null and set
    /// times as ISO 8601 text.
    /// </summary>
    internal static object MapOutboxItem(LorviZo.Services.DebugPeppolOutboxItemDto row)
        => new
        {
            queueInvoiceId = row.QueueInvoiceId,
            status = row.Status,
            lastProcessingErrorCode = row.LastProcessingErrorCode,
            lastProcessingErrorMessage = row.LastProcessingErrorMessage,
            createdAtUtc = FormatUtcTimestamp(row.CreatedAtUtc),
            updatedAtUtc = FormatUtcTimestamp(row.UpdatedAtUtc),
        };

    /// <summary>
    /// Returns null for a missing value or for DateTime's default value. Any other value is
    /// rendered in round-trip ("o") format as UTC.
    /// </summary>
    internal static string? FormatUtcTimestamp(DateTime? utc)
    {
        if (utc is null || utc.Value == default)
        {
            return null;
        }

        var value = utc.Value;
        // SpecifyKind relabels the value without shifting it. A Local or Unspecified time keeps
        // its clock reading and is printed with a trailing Z as if it were UTC.
        if (value.Kind != DateTimeKind.Utc)
        {
            value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        return value.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Log event names grouped by operation, each with a started, succeeded and failed variant.
    /// Payload parse failures reuse the failed name of their operation.
    /// </summary>
    private static class LogEvents
    {
        public const string SendStarted = "clientsv2.dev.france_pdp.self_billed.send.started";
        public const string SendSucceeded = "clientsv2.dev.france_pdp.self_billed.send.succeeded";
        public const string SendFailed = "clientsv2.dev.france_pdp.self_billed.send.failed";
        public const string MockStarted = "clientsv2.dev.france_pdp.self_billed.mock.started";
        public const string MockSucceeded = "clientsv2.dev.france_pdp.self_billed.mock.succeeded";
        public const string MockFailed = "clientsv2.dev.france_pdp.self_billed.mock.failed";
        public const string ListStarted = "clientsv2.dev.france_pdp.incoming.list.started";
        public const string ListSucceeded = "clientsv2.dev.france_pdp.incoming.list.succeeded";
        public const string ListFailed = "clientsv2.dev.france_pdp.incoming.list.failed";
        public const string OutboxListStarted = "clientsv2.dev.peppol_lab.outbox.list.started";
        public const string OutboxListSucceeded = "clientsv2.dev.peppol_lab.outbox.list.succeeded";
        public const string OutboxListFailed = "clientsv2.dev.peppol_lab.outbox.list.failed";
        public const string LifecycleSendStarted = "clientsv2.dev.france_pdp.lifecycle.send.started";
        public const string LifecycleSendSucceeded = "clientsv2.dev.france_pdp.lifecycle.send.succeeded";
        public const string LifecycleSendFailed = "clientsv2.dev.france_pdp.lifecycle.send.failed";
        public const string LifecycleMockStarted = "clientsv2.dev.france_pdp.lifecycle.mock.started";
        public const string LifecycleMockSucceeded = "clientsv2.dev.france_pdp.lifecycle.mock.succeeded";
        public const string LifecycleMockFailed = "clientsv2.dev.france_pdp.lifecycle.mock.failed";
    }

    /// <summary>
    /// Serializes the anonymous payload with the bridge options into a JsonElement and marks the
    /// response successful with no error.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    /// <summary>
    /// An unsuccessful response with no payload and the given error text, which may be null when
    /// the server result had none.
    /// </summary>
    private static BridgeInvokeResponse Fail(string? correlationId, string? error) =>
        new(correlationId, false, null, error, null);

    /// <summary>
    /// Deserialization target for the self-billed payload. Missing int fields become 0 and missing
    /// bools become false before the enum casts in TryMapSendRequest. Missing strings and lists
    /// stay null and are then defaulted or skipped.
    /// </summary>
    internal sealed class FrancePdpDebugSendRequestDto
    {
        public int HeaderFlavour { get; set; }

        public int DocumentKind { get; set; }

        public int BillingFrame { get; set; }

        public string? DocumentNumber { get; set; }

        public string? IssueDate { get; set; }

        public string? DueDate { get; set; }

        public string? Currency { get; set; }

        public List<string>? Notes { get; set; }

        public FrancePdpDebugPartyDto? Seller { get; set; }

        public FrancePdpDebugPartyDto? Buyer { get; set; }

        public List<FrancePdpDebugLineDto>? Lines { get; set; }

        public List<FrancePdpDebugAllowanceDto>? AllowanceCharges { get; set; }

        public List<FrancePdpDebugPriorDto>? PriorReferences { get; set; }

        public int PaymentStatus { get; set; }

        public string? PaymentDate { get; set; }

        public string? PaymentMeansCode { get; set; }

        public string? PaymentReference { get; set; }

        public bool ReturnUblXml { get; set; }

        public bool StandardTypeCode { get; set; }

        public string? TypeCode { get; set; }

        public string? ProfileId { get; set; }

        public string? PrepaidAmount { get; set; }
    }

    /// <summary>
    /// Party shape nested under Seller and Buyer. Every field may be absent, and MapParty fills
    /// empty strings for the required ones.
    /// </summary>
    internal sealed class FrancePdpDebugPartyDto
    {
        public string? ParticipantScheme { get; set; }

        public string? ParticipantValue { get; set; }

        public string? RegistrationName { get; set; }

        public string? CompanyId { get; set; }

        public string? CompanyIdSchemeId { get; set; }

        public string? VatIdentifier { get; set; }

        public FrancePdpDebugAddressDto? Address { get; set; }

        public string? ContactEmail { get; set; }
    }

    /// <summary>
    /// Nested under a party. A missing object maps to an empty address message.
    /// </summary>
    internal sealed class FrancePdpDebugAddressDto
    {
        public string? StreetName { get; set; }

        public string? AdditionalStreetName { get; set; }

        public string? CityName { get; set; }

        public string? PostalZone { get; set; }

        public string? CountrySubentity { get; set; }

        public string? CountryCode { get; set; }
    }

    /// <summary>
    /// Numeric values arrive as strings and are forwarded unchanged by MapLine.
    /// </summary>
    internal sealed class FrancePdpDebugLineDto
    {
        public string? Name { get; set; }

        public string? Quantity { get; set; }

        public string? UnitCode { get; set; }

        public string? UnitPrice { get; set; }

        public string? LineExtensionAmount { get; set; }

        public string? TaxCategoryId { get; set; }

        public string? TaxPercent { get; set; }

        public string? TaxExemptionReason { get; set; }
    }

    /// <summary>
    /// A missing IsCharge reads as false, which makes the entry an allowance.
    /// </summary>
    internal sealed class FrancePdpDebugAllowanceDto
    {
        public bool IsCharge { get; set; }

        public string? Amount { get; set; }

        public string? ReasonCode { get; set; }

        public string? Reason { get; set; }

        public string? TaxCategoryId { get; set; }

        public string? TaxPercent { get; set; }
    }

    /// <summary>
    /// One earlier document referenced by number and issue date. Both are coalesced to empty when
    /// absent.
    /// </summary>
    internal sealed class FrancePdpDebugPriorDto
    {
        public string? DocumentNumber { get; set; }

        public string? IssueDate { get; set; }
    }

    /// <summary>
    /// Deserialization target for lifecycle payloads. Carrier is a string so it can hold either a
    /// name or a digit for TryMapLifecycleCarrier.
    /// </summary>
    internal sealed class FrancePdpLifecycleSendRequestDto
    {
        public string? Carrier { get; set; }

        public string? StatusCode { get; set; }

        public string? MessageTypeCode { get; set; }

        public string? NotificationDocumentId { get; set; }

        public string? InvoiceNumber { get; set; }

        public string? InvoiceIssueDate { get; set; }

        public string? InvoiceTypeCode { get; set; }

        public string? SellerSiren { get; set; }

        public string? BuyerSiren { get; set; }

        public string? SellerName { get; set; }

        public string? BuyerName { get; set; }

        public string? ReasonCode { get; set; }

        public string? ReasonText { get; set; }

        public string? RequestedActionCode { get; set; }

        /// <summary>
        /// Absent means 0, which TryMapLifecycleSendRequest raises to 1.
        /// </summary>
        public int Sequence { get; set; }

        public List<FrancePdpLifecyclePaidDto>? PaidCharacteristics { get; set; }

        public string? SenderParticipant { get; set; }

        public string? ReceiverParticipant { get; set; }

        public string? BusinessProcess { get; set; }

        /// <summary>
        /// Kept as text so that an unparseable value can be dropped rather than failing
        /// deserialization.
        /// </summary>
        public string? StatusAt { get; set; }

        public bool ReturnXml { get; set; }
    }

    /// <summary>
    /// One paid amount with its VAT rate, copied as-is into the lifecycle message.
    /// </summary>
    internal sealed class FrancePdpLifecyclePaidDto
    {
        public double Amount { get; set; }

        public double VatPercent { get; set; }
    }
}
