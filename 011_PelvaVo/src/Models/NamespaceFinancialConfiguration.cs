/*
 * Keyed by NamespaceId itself, so each namespace has at most one financial configuration row.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class NamespaceFinancialConfiguration
{
    [Key]
    public required Guid NamespaceId { get; set; }

    public Namespace? Namespace { get; set; }
    public Currency? DefaultCurrency { get; set; }
    public List<Currency> SupportedCurrencies { get; set; } = [];
}
