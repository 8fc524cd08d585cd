/*
 * ICtLogger that discards everything: every log method has an empty body. The enable flags are
 * stored but never read, and OnLogInserted is never raised. Instance is a shared singleton, so
 * flags set through it are seen by every holder, though they have no effect.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib;

/// <summary>
/// Minimal logger for native gateway construction on the device side until host-owned runtime
/// logging is injected explicitly.
/// </summary>
public sealed class ClientsV2NoOpCtLogger : ICtLogger
{
    /// <summary>
    /// One shared instance is enough because the only state is the unused flags.
    /// </summary>
    public static readonly ClientsV2NoOpCtLogger Instance = new();

    public string LogSystem => nameof(ClientsV2NoOpCtLogger);
    public bool EnableErrors { get; set; }
    public bool EnableInfo { get; set; }
    public bool EnableDebug { get; set; }
    public event EventHandler<CtLoggerEvent>? OnLogInserted;

    public void LogError(Exception? ex, string? message = null, Dictionary<string, object>? data = null,
        string? eventName = null)
    {
    }

    public void LogInfo(string message, object[]? args = null, Dictionary<string, object>? data = null,
        string? eventName = null)
    {
    }

    public void LogDebug(string message, object[]? args = null, Dictionary<string, object>? data = null,
        string? eventName = null)
    {
    }

    public void LogAudit(string message, string eventName, bool essential,
        Dictionary<string, object>? data = null)
    {
    }

    public void LogAnalytics(string eventName, System.Collections.IDictionary dataAbstract)
    {
    }
}
