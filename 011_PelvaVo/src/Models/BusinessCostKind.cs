/*
 * Business cost kinds: Generic at 0, then the PDP-issued and PEPPOL-issued kinds.
 */
namespace PelvaVo.Models;

public enum BusinessCostKind
{
    Generic = 0,
    PdpIssued = 1,
    PeppolIssued = 2
}
