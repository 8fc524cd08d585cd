/*
 * Expense row with bare org and namespace ids, no navigation properties, and a VAT percentage
 * stored beside the total cost.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class NamespaceBusinessExpense
{
    [Key]
    public Guid Id { get; set; }
    public required Guid OrgId { get; set; }
    public required Guid NamespaceId { get; set; }
    public required DateTime Date { get; set; }
    public required string ExpenseName { get; set; }
    public required decimal TotalCost { get; set; }
    public required decimal VatPercentage { get; set; }
}
