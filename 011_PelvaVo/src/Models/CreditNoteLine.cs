/*
 * One credit-note line with amount, tax percentage, tax scheme and quantity. It converts to and
 * from its protobuf message, where the decimals travel as strings written and parsed with
 * Formats.DecimalFormat and the scheme travels as an int.
 */
using ValnoNor.Proto;
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;

namespace PelvaVo.Models;

public class CreditNoteLine
{
    public required string Label { get; set; }
    public string? Code { get; set; }
    public required decimal Amount { get; set; }
    public required decimal TaxPercentage { get; set; }
    public required TaxScheme TaxScheme { get; set; }
    /// <summary>
    /// Quantity starts at 1, and FromProto also turns a blank message quantity into 1, so such
    /// lines count once.
    /// </summary>
    public decimal Quantity { get; set; } = 1;

    #region Proto Surface

    public CreditNoteLineClass ToProto() => new CreditNoteLineClass
    {
        Label = Label,
        Code = Code,
        Amount = Amount.ToString(Formats.DecimalFormat),
        TaxPercentage = TaxPercentage.ToString(Formats.DecimalFormat),
        TaxScheme = (int)TaxScheme,
        Quantity = Quantity.ToString(Formats.DecimalFormat)
    };

    /// <summary>
    /// decimal.Parse throws on a blank or malformed Amount or TaxPercentage; only Quantity has a
    /// fallback.
    /// </summary>
    public static CreditNoteLine FromProto(CreditNoteLineClass proto) => new CreditNoteLine
    {
        Label = proto.Label,
        Code = proto.Code,
        Amount = decimal.Parse(proto.Amount, Formats.DecimalFormat),
        TaxPercentage = decimal.Parse(proto.TaxPercentage, Formats.DecimalFormat),
        TaxScheme = (TaxScheme)proto.TaxScheme,
        Quantity = string.IsNullOrWhiteSpace(proto.Quantity) ? 1 : decimal.Parse(proto.Quantity, Formats.DecimalFormat)
    };

    #endregion
}
