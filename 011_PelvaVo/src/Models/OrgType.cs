/*
 * Org types, with Unspecified at 0 as the default value.
 */
namespace PelvaVo.Models;

public enum OrgType
{
    Unspecified = 0,
    Company = 1,
    Individual = 2
};
