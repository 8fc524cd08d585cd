/*
 * Records how a manual bill entry originated, as one of three string constants, together with the
 * bill status before the change if one is known.
 */
namespace PelvaVo.Models;

/// <summary>
/// Constants for <see cref="ManualEntryProviderInformation.Origin"/>.
/// </summary>
public sealed class ManualEntryProviderInformation
{
    public const string ManualPayment = "ManualPayment";
    public const string StatusSetPaid = "StatusSetPaid";
    public const string StatusSetUnpaid = "StatusSetUnpaid";

    /// <summary>
    /// The `null!` initialiser only silences nullability warnings; Origin is null until assigned.
    /// </summary>
    public string Origin { get; set; } = null!;
    public CustomerBillStatus? PreviousStatus { get; set; }
}
