/*
 * Regulatory providers are spaced by hundreds per country, with Default at 0.
 */
namespace PelvaVo.Models;

public enum CustomerBillRegulatoryProvider
{
    Default = 0,
    FrancePdpV1 = 100,
    GermanyV1 = 200,
    SpainV1 = 300
}
