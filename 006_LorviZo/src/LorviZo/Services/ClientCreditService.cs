/*
 * Models per-category client credit balances, each with used and total counts and an expiry.
 */
namespace LorviZo.Services;

public record struct UrlWrapper(string Url);


public record ClientCreditData(
    List<ClientCredit> Bills,
    List<ClientCredit> Emails,
    List<ClientCredit> Exports,
    List<ClientCredit> Scans);


public record ClientCredit(long Used, long Total, DateTime Expiry)
{
    public bool CheckAvailability(int requiredCount)
    {
        // Reaching Total exactly still passes: Used 8, requiredCount 2, Total 10 gives true.
        return Used + requiredCount <= Total;
    }
}
