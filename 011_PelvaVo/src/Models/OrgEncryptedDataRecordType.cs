/*
 * Encrypted record types, where StripeApiKey at 0 is the only member.
 */
namespace PelvaVo.Models;

public enum OrgEncryptedDataRecordType
{
    StripeApiKey = 0,
}
