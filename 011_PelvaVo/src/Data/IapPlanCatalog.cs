using PelvaVo.Models;
using PelvaVo.Types;

namespace PelvaVo.Data;

public static class IapPlanCatalog
{
    /// <summary>
    /// Resolves catalogPlanKey from Google Play product + base plan (base plans must be stable in Play Console).
    /// </summary>
    public static bool TryResolvePlay(string productId, string basePlanId, out string catalogPlanKey)
    {
        // Set first so callers see an empty key on every failure path.
        catalogPlanKey = "";

        if (string.IsNullOrWhiteSpace(productId) || string.IsNullOrWhiteSpace(basePlanId))
            return false;

        // Catalog order matters: the first definition matching provider, product and base plan
        // wins.
        foreach (OrgPlanDefinition def in OrgPlanCatalog.Definitions)
        {
            // Definitions for other providers are skipped even if their ids would match.
            if (def.Provider != PaymentProvider.GoogleIap)
                continue;

            if (!string.Equals(def.PlayProductId, productId, StringComparison.Ordinal))
                continue;

            if (!string.Equals(def.PlayBasePlanId, basePlanId, StringComparison.Ordinal))
                continue;

            catalogPlanKey = def.Key;
            return true;
        }

        return false;
    }

    public static bool TryResolveApple(string productId, out string catalogPlanKey)
    {
        catalogPlanKey = "";

        // Apple plans are told apart by product id alone; no base plan is involved.
        if (string.IsNullOrWhiteSpace(productId))
            return false;

        foreach (OrgPlanDefinition def in OrgPlanCatalog.Definitions)
        {
            if (def.Provider != PaymentProvider.AppleIap)
                continue;

            if (!string.Equals(def.AppleProductId, productId, StringComparison.Ordinal))
                continue;

            catalogPlanKey = def.Key;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Optional client <c>planId</c> must match the store line. Empty client plan skips this check
    /// (fail-closed tier resolution still applies via <see cref="TryResolvePlay"/> / <see cref="TryResolveApple"/>).
    /// </summary>
    public static Result<string, string> MatchRequestedPlan(
        string storePlanId,
        string requestedPlanId,
        string? mismatchMessage = null)
    {
        // A blank requested plan accepts whatever the store reports.
        if (string.IsNullOrWhiteSpace(requestedPlanId))
            return Result<string, string>.AsValue(storePlanId);

        if (string.Equals(storePlanId, requestedPlanId, StringComparison.Ordinal))
            return Result<string, string>.AsValue(storePlanId);

        // On a mismatch, returns error code 14008 with the given message, or an empty message if
        // none is given.
        return new Result<string, string>(
            string.IsNullOrWhiteSpace(mismatchMessage) ? "" : mismatchMessage,
            14008);
    }
}
