namespace PelvaVo.Services;

/// <summary>
/// Labels are optional; null records the metric without dimensions.
/// </summary>
public interface IMetricsService
{
    /// <summary>
    /// Adds one to a metric within the counter dictionary.
    /// </summary>
    /// <param name="key">The key/name of the metric.</param>
    /// <param name="count">Add this amount, common default is 1.</param>
    Task Increment(string key, int count = 1, Dictionary<string, string>? labels = null);

    /// <summary>
    /// Decrement a metric within the counter dictionary.
    /// </summary>
    /// <param name="key">The key/name of the metric.</param>
    /// <param name="count">Subtract this amount, common default is 1.</param>
    Task Decrement(string key, int count = 1, Dictionary<string, string>? labels = null);

    /// <summary>
    /// Aggregated value monitoring, such as counting kb of payload size.
    /// </summary>
    /// <param name="key">The key/name of the metric.</param>
    /// <param name="value">The metric to monitor.</param>
    Task AggregateValue(string key, double value, Dictionary<string, string>? labels = null);
}
