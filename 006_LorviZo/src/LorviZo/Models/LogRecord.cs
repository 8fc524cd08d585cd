/*
 * Holds one log entry: time, level, message text, arguments as one string, and optional exception
 * text.
 */
namespace LorviZo.Models;

using PelvaVo.Models;

public class LogRecord
{
    /// <summary>
    /// Gets a new random Guid unless the initializer sets one.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    public required DateTime Date { get; set; }

    public required CtLogLevel Level { get; set; }

    public required string Message { get; set; }

    public required string Arguments { get; set; }

    public string? Exception { get; set; }

}
