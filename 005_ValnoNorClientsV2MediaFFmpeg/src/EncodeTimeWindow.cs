namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Tracks synchronous encode time vs frame budget for Smooth's >80% rule.
/// </summary>
internal sealed class EncodeTimeWindow
{
    private DateTimeOffset? _overSince;

    /// <summary>
    /// True after encode time stays above 80% of frame budget for three seconds.
    /// </summary>
    public bool OverBudget { get; private set; }

    /// <summary>
    /// Records one encode duration against the current frame budget.
    /// </summary>
    public void Record(double encodeMilliseconds, double frameBudgetMilliseconds, DateTimeOffset now)
    {
        // A budget of zero or less never counts as over; the threshold is 80%. For example, a 33
        // ms budget is exceeded by any encode longer than 26.4 ms.
        var over = frameBudgetMilliseconds > 0 && encodeMilliseconds > frameBudgetMilliseconds * 0.8;
        if (!over)
        {
            // A single encode within budget restarts the three-second streak.
            _overSince = null;
            OverBudget = false;
            return;
        }

        // The streak start is kept from the first over-budget sample, so OverBudget turns true
        // only after three seconds of unbroken overruns.
        var since = _overSince ?? now;
        _overSince = since;
        OverBudget = now - since >= TimeSpan.FromSeconds(3);
    }

    /// <summary>
    /// Clears state when the pipeline restarts.
    /// </summary>
    public void Clear()
    {
        _overSince = null;
        OverBudget = false;
    }
}
