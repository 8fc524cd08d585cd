/*
 * Answers UI bridge calls for paying a bill. Each public method reads a billId from the JSON
 * payload, calls the bootstrap's server and wraps the outcome as a BridgeInvokeResponse through Ok
 * or Fail. OnlineInitAsync tells the UI which payment options to show, and StripeStartAsync starts
 * the online payment. TerminalStartAsync and SumUpStartAsync are step flows: the same method is
 * called again with extra payload keys, and those keys choose the step. In every path the payable
 * amount is TotalNoTax plus TaxAmount after RebuildPricing, and a total of zero or less blocks
 * collection.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

public sealed class ClientsV2BillCheckoutService
{
    /// <summary>
    /// Source of the server client and locale strings; each public method calls EnsureInitialized
    /// on it before reading Server or Locales.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2BillCheckoutService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public async Task<BridgeInvokeResponse> OnlineInitAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        // A missing, non-object or unparseable billId fails at once, before the bootstrap is
        // touched.
        var billId = RequireBillId(payload);
        if (billId is null)
        {
            return Fail(correlationId, "billId is required.");
        }

        _bootstrap.EnsureInitialized();
        var locales = _bootstrap.Locales.Repo;
        var billResult = await _bootstrap.Server.GetBillAsync(billId.Value).ConfigureAwait(false);
        if (billResult.IsError)
        {
            return Fail(correlationId, billResult.Error);
        }

        // Pricing is rebuilt before the totals are read. For example, 10.00 net plus 2.00 tax
        // gives 12.00, which permits collection, while a credit balance of -5.00 does not.
        billResult.Value.RebuildPricing();
        var amount = billResult.Value.TotalNoTax + billResult.Value.TaxAmount;
        bool paymentCollectionAllowed = amount > 0;
        bool stripeEnabled = false;
        // A failed status lookup is handled like an unvalidated account: stripeEnabled stays false
        // and the call still succeeds.
        var stripeStatus = await _bootstrap.Server.CheckStripeConnectOnboardingStatusAsync().ConfigureAwait(false);
        if (stripeStatus.IsSuccess && stripeStatus.Value == StripeOnboardStatus.Validated)
        {
            stripeEnabled = true;
        }

        // With a positive amount, exactly one option is offered: the embedded sheet if Stripe is
        // validated, else the SumUp button. With zero or less, neither is offered and the blocked
        // reason is filled. The terminal button is never offered from here, and the currency is
        // fixed to GBP.
        return Ok(correlationId, new
        {
            billId = billId.Value.ToString(),
            easyId = billResult.Value.EasyId ?? string.Empty,
            currency = Currency.GBP.ToString(),
            showEmbedPaymentSheet = stripeEnabled && paymentCollectionAllowed,
            showTerminalPaymentButton = false,
            showSumUpPaymentButton = paymentCollectionAllowed && !stripeEnabled,
            stripeSettingsRoute = "/app/settings/stripe",
            paymentCollectionPermitted = paymentCollectionAllowed,
            paymentCollectionBlockedReason = paymentCollectionAllowed ? null : locales.PaymentCollectionUnavailableForZeroOrCreditBalance,
        });
    }

    public async Task<BridgeInvokeResponse> StripeStartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId is null)
        {
            return Fail(correlationId, "billId is required.");
        }

        // GBP is the default; a case-insensitive enum name in payload.currency overrides it, and a
        // null or unknown name keeps GBP.
        Currency currency = Currency.GBP;
        if (payload is { } p && p.ValueKind == JsonValueKind.Object && p.TryGetProperty("currency", out var cur)
            && Enum.TryParse<Currency>(cur.GetString(), true, out var parsed))
        {
            currency = parsed;
        }

        _bootstrap.EnsureInitialized();
        var intentResult = await _bootstrap.Server.StartStripeOnlinePaymentAsync(billId.Value, currency).ConfigureAwait(false);
        if (intentResult.IsError)
        {
            return Fail(correlationId, intentResult.Error);
        }

        var locales = _bootstrap.Locales.Repo;
        // Success only reports that the invoice was issued and routes back to the bill page; no
        // value from intentResult is passed to the UI.
        return Ok(correlationId, new
        {
            billId = billId.Value.ToString(),
            issued = true,
            message = locales.InvoiceIssuedWaitingForPayment,
            route = $"/app/bills/{billId.Value}",
        });
    }

    public async Task<BridgeInvokeResponse> TerminalStartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId is null)
        {
            return Fail(correlationId, "billId is required.");
        }

        _bootstrap.EnsureInitialized();
        var locales = _bootstrap.Locales.Repo;
        // The payload keys are checked in order: a parseable checkoutId selects poll, else a
        // parseable terminalId creates a checkout session, else the init step runs. A payload with
        // both ids goes to poll.
        if (payload is { } poll
            && poll.ValueKind == JsonValueKind.Object
            && poll.TryGetProperty("checkoutId", out var checkout)
            && Guid.TryParse(checkout.GetString(), out var checkoutId))
        {
            // Any poll result that is not an error is reported as complete; its value is not
            // inspected.
            var pollResult = await _bootstrap.Server.PollPaymentTerminalCheckoutAsync(checkoutId, cancellationToken).ConfigureAwait(false);
            if (pollResult.IsError)
            {
                return Fail(correlationId, pollResult.Error);
            }

            return Ok(correlationId, new
            {
                step = "poll",
                complete = true,
                message = locales.PaymentComplete,
                route = $"/app/bills/{billId.Value}",
            });
        }

        if (payload is { } create
            && create.ValueKind == JsonValueKind.Object
            && create.TryGetProperty("terminalId", out var terminal)
            && Guid.TryParse(terminal.GetString(), out var terminalId))
        {
            // Item1 of the returned pair is the checkout id, which a later call can pass as
            // checkoutId to reach the poll step. Item2 is passed through as terminalConnectToken.
            var checkoutResult = await _bootstrap.Server.CreatePaymentTerminalCheckoutAsync(terminalId, billId.Value).ConfigureAwait(false);
            if (checkoutResult.IsError)
            {
                return Fail(correlationId, checkoutResult.Error);
            }

            return Ok(correlationId, new
            {
                step = "session",
                checkoutId = checkoutResult.Value.Item1.ToString(),
                terminalConnectToken = checkoutResult.Value.Item2,
            });
        }

        var billResult = await _bootstrap.Server.GetBillAsync(billId.Value).ConfigureAwait(false);
        if (billResult.IsError)
        {
            return Fail(correlationId, billResult.Error);
        }

        var bill = billResult.Value;
        bill.RebuildPricing();
        // A zero or credit balance still returns Ok. It carries canPay false, an empty terminal
        // list and the blocked message, not an error.
        if (bill.TotalNoTax + bill.TaxAmount <= 0)
        {
            return Ok(correlationId, new
            {
                step = "init",
                billId = billId.Value.ToString(),
                paymentInfo = string.Empty,
                terminalsAvailable = false,
                terminals = Array.Empty<object>(),
                canPay = false,
                message = locales.PaymentCollectionUnavailableForZeroOrCreditBalance,
                route = $"/app/bills/{billId.Value}",
            });
        }

        // Hidden terminals are dropped, and canPay depends only on whether any terminals remain.
        var terminalsResult = await _bootstrap.Server.GetPaymentTerminalsAsync(null).ConfigureAwait(false);
        if (terminalsResult.IsError)
        {
            return Fail(correlationId, terminalsResult.Error);
        }

        var terminals = terminalsResult.Value
            .Where(t => !t.Hidden)
            .Select(t => new
            {
                id = t.Id.ToString(),
                name = t.FriendlyName,
                terminalType = t.TerminalType.ToString(),
            })
            .ToList();
        // If the bill has no default template, or its template fails to load, the call fails with
        // TemplateNotFound even when terminals are available.
        var paymentInfo = await BuildPaymentInfoDisplayAsync(bill, locales).ConfigureAwait(false);
        if (paymentInfo is null)
        {
            return Fail(correlationId, locales.TemplateNotFound);
        }

        return Ok(correlationId, new
        {
            step = "init",
            billId = billId.Value.ToString(),
            paymentInfo,
            terminalsAvailable = terminals.Count > 0,
            terminals,
            canPay = terminals.Count > 0,
            route = $"/app/bills/{billId.Value}",
        });
    }

    public async Task<BridgeInvokeResponse> SumUpStartAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId is null)
        {
            return Fail(correlationId, "billId is required.");
        }

        _bootstrap.EnsureInitialized();
        var locales = _bootstrap.Locales.Repo;
        // A parseable deviceId selects the payment step; without one, the init step lists the
        // paired devices.
        if (payload is { } pay
            && pay.ValueKind == JsonValueKind.Object
            && pay.TryGetProperty("deviceId", out var deviceProp)
            && Guid.TryParse(deviceProp.GetString(), out var deviceId))
        {
            // The amount sent to the device comes from the re-read, repriced bill, not from the
            // payload; zero or less fails here.
            var billResult = await _bootstrap.Server.GetBillAsync(billId.Value).ConfigureAwait(false);
            if (billResult.IsError)
            {
                return Fail(correlationId, billResult.Error);
            }

            var bill = billResult.Value;
            bill.RebuildPricing();
            var amount = bill.TotalNoTax + bill.TaxAmount;
            if (amount <= 0)
            {
                return Fail(correlationId, locales.PaymentCollectionUnavailableForZeroOrCreditBalance);
            }

            var payResult = await _bootstrap.Server.StartSumUpMobilePaymentAsync(deviceId, billId.Value, amount, cancellationToken).ConfigureAwait(false);
            if (payResult.IsError)
            {
                return Fail(correlationId, payResult.Error);
            }

            // Only Paid counts as complete. Any other status returned without error, for example
            // Unpaid, gives complete false and the OperationCancelled message.
            var complete = payResult.Value == CustomerBillStatus.Paid;
            return Ok(correlationId, new
            {
                step = "payment",
                billId = billId.Value.ToString(),
                status = payResult.Value.ToString(),
                complete,
                message = complete ? locales.PaymentComplete : locales.OperationCancelled,
                route = $"/app/bills/{billId.Value}",
            });
        }

        var devicesResult = await _bootstrap.Server.GetPairedMobileDevicesAsync().ConfigureAwait(false);
        if (devicesResult.IsError)
        {
            return Fail(correlationId, devicesResult.Error);
        }

        // Every paired device is listed; devices get no hidden filter, unlike terminals.
        var devices = devicesResult.Value
            .Select(d => new
            {
                id = d.Id.ToString(),
                name = d.FriendlyName,
            })
            .ToList();
        return Ok(correlationId, new
        {
            step = "init",
            billId = billId.Value.ToString(),
            devices,
            canPay = devices.Count > 0,
            route = $"/app/bills/{billId.Value}",
        });
    }

    /// <summary>
    /// Returns null when the bill has no default template or the template fetch fails, and
    /// TerminalStartAsync turns that null into TemplateNotFound. Otherwise it prefixes the amount
    /// with the TotalToPay label.
    /// </summary>
    private async Task<string?> BuildPaymentInfoDisplayAsync(CustomerBill bill, PelvaVo.ResourceRepositories.EntityLocales locales)
    {
        if (bill.DefaultTemplateId is null)
        {
            return null;
        }

        var templateResult = await _bootstrap.Server.GetBillTemplateAsync(bill.DefaultTemplateId.Value, false).ConfigureAwait(false);
        if (templateResult.IsError)
        {
            return null;
        }

        var template = templateResult.Value;
        var amount = bill.TotalNoTax + bill.TaxAmount;
        // The raw decimal is printed here without the CurrencyManager formatting that FormatMoney
        // uses. For example, Pre with format "£" and amount 12.5 gives "£ 12.5".
        var display = template.CurrencySymbolAlignment switch
        {
            CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {amount}",
            CurrencySymbolAlignment.Post => $"{amount} {template.CurrencyFormat}",
            _ => amount.ToString(),
        };

        // For example, Post with "€" and 7.25 gives the TotalToPay text, then ": 7.25 €".
        return $"{locales.TotalToPay}: {display}";
    }

    /// <summary>
    /// Returns null when the payload is absent, is not a JSON object, lacks billId, or holds a
    /// billId that is not a Guid string.
    /// </summary>
    private static Guid? RequireBillId(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } p)
        {
            return null;
        }

        if (p.TryGetProperty("billId", out var bid) && Guid.TryParse(bid.GetString(), out var id))
        {
            return id;
        }

        return null;
    }

    /// <summary>
    /// Serializes the anonymous payload into a JsonElement with the shared bridge JSON options; the
    /// last two constructor arguments stay null.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
        => new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    /// <summary>
    /// A failure carries only the error text and a false success flag, with no payload.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string? error)
        => new(correlationId, false, null, error, null);
}
