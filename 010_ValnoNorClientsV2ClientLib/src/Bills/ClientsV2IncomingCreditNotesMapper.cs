/*
 * Turns an incoming credit note into the row object the UI shows, with formatted money, a local
 * effective date, attachment data and mapped lines. MapRow normalizes the currency once and hands
 * MapLine a formatter that closes over it, so every amount in the row and its lines uses the same
 * currency suffix.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>Maps <see cref="IncomingCreditNote"/> payloads for ClientsV2 UI.</summary>
public static class ClientsV2IncomingCreditNotesMapper
{
    public static object MapRow(IncomingCreditNote note, ClientsV2ClientBootstrap bootstrap)
    {
        // If normalization returns null, the raw currency denomination is used instead.
        var currency = CurrencyCodes.Normalize(note.CurrencyDenomination) ?? note.CurrencyDenomination;
        var tz = bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;
        // A null Lines or LineItems gives an empty line list.
        var lines = (note.Lines?.LineItems ?? [])
            .Select(line => MapLine(line, amount => FormatMoney(amount, currency)))
            .ToList();
        // The total including tax is the net total plus the tax, for example 100 + 20 = 120.
        var totalTtc = note.TotalNoTax + note.TaxAmount;
        // A Guid.Empty file id is treated as no attachment, so hasAttachment is false.
        var fileId = note.FileId is { } fid && fid != Guid.Empty ? fid : (Guid?)null;

        return new
        {
            id = note.Id.ToString(),
            externalDocumentId = note.ExternalDocumentId,
            effectiveDate = ClientsV2BillsMapper.ToLocalDateString(note.EffectiveDate, tz),
            totalNoTaxFormatted = FormatMoney(note.TotalNoTax, currency),
            taxFormatted = FormatMoney(note.TaxAmount, currency),
            totalTaxIncludedFormatted = FormatMoney(totalTtc, currency),
            currency,
            statusLabel = note.Status.ToString(),
            linkedBillId = note.CreditedBillId?.ToString(),
            linkedExternalDocumentId = string.IsNullOrWhiteSpace(note.CreditedExternalDocumentId)
                ? null
                : note.CreditedExternalDocumentId,
            senderName = string.IsNullOrWhiteSpace(note.CustomerInfo) ? null : note.CustomerInfo.Trim(),
            attachmentFileId = fileId?.ToString(),
            hasAttachment = fileId is not null,
            lines,
        };
    }

    private static string FormatMoney(decimal amount, string? currency)
    {
        // The currency code follows the formatted amount after one space.
        return CurrencyManager.ToDisplayFormatString(amount) + " " + currency;
    }

    private static object MapLine(CreditNoteLine line, Func<decimal, string> format)
    {
        // Quantities of zero or less are shown as 1.
        var quantity = line.Quantity <= 0 ? 1m : line.Quantity;
        // The cast truncates, so a fractional quantity, such as 0.5 or 2.7, is computed as one
        // unit priced at the amount times the quantity.
        var qty = (int)quantity;
        // A quantity between 0 and 1, such as 0.5, truncates to 0 and is raised to 1 here.
        if (qty <= 0)
        {
            qty = 1;
        }

        // Example: amount 10 and quantity 3 give Compute(10, …, 3). Quantity 2.7 makes qty 2;
        // since 2.7 differs from 2, the call is Compute(27, …, 1).
        var (lineTotal, tax) = quantity != qty
            ? BillLineTaxCalculator.Compute(line.Amount * quantity, line.TaxPercentage, line.TaxScheme, 1)
            : BillLineTaxCalculator.Compute(line.Amount, line.TaxPercentage, line.TaxScheme, qty);
        var lineTotalTtc = tax + lineTotal;
        return new
        {
            label = line.Label,
            code = string.IsNullOrWhiteSpace(line.Code) ? null : line.Code,
            quantity,
            unitPriceNoTax = line.Amount,
            taxPercentage = line.TaxPercentage,
            taxFormatted = format(tax),
            lineTotalFormatted = format(lineTotalTtc),
        };
    }
}
