/*
 * Credit note states; Issued at 0 is the default value.
 */
namespace PelvaVo.Models;

public enum CreditNoteStatus
{
    Issued = 0,
    Void = 1
}
