/*
 * Enumerates three bill-creation credit paths, with explicit values 0 to 2.
 */
namespace PelvaVo.Data;

public enum BillCreationCreditPath
{
    ConsumeIncluded = 0,
    RecordOverage = 1,
    RequireCreditPurchase = 2
}
