/*
 * Entity holding email, gigabyte, invoice and bill counts for one user and namespace over
 * DateRange; the counts start at zero, and the indexes let rows be found by UserId or by
 * NamespaceId.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

[Index(nameof(UserId))]
[Index(nameof(NamespaceId))]
public class ClientUsageTransientRecord
{
    [Key] public Guid Id { get; set; }
    public required Guid UserId { get; set; }
    public required Guid NamespaceId { get; set; }
    public required DateTime[] DateRange { get; set; }
    public int EmailCount { get; set; }
    public int BillableGigabytes { get; set; }
    public int InvoiceCount { get; set; }
    public int BillCount { get; set; }
}
