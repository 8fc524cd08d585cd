/*
 * Container for credit-note line items, starting as an empty list.
 */
using PelvaVo.Models;

namespace PelvaVo.Models;

public class CreditNoteLinesInformation
{
    public List<CreditNoteLine> LineItems { get; set; } = [];
}
