/*
 * Defines the logging contract. Default methods add formatting, lazy debug evaluation and a
 * per-call debug code on top of the members implementers supply: the four-argument LogError,
 * LogInfo, LogDebug, LogAudit and the IDictionary LogAnalytics. Calls that carry a debug code set
 * CtLoggerCallContext.DebugCode before delegating and reset it to 0 in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PelvaVo.Types;

public interface ICtLogger
{
    string LogSystem { get; }
    bool EnableErrors { get; set; }
    bool EnableInfo { get; set; }
    bool EnableDebug { get; set; }

    /// <summary>
    /// Sets the ambient debug code and delegates to the four-argument overload. The code is reset
    /// to 0 even if that call throws, so it does not stay set for later log calls.
    /// </summary>
    public void LogError(Exception? ex, string? message, Dictionary<string, object?>? data,
        string? eventName, int debugCode)
    {
        CtLoggerCallContext.DebugCode = debugCode;
        try
        {
            LogError(ex, message, data, eventName);
        }
        finally
        {
            CtLoggerCallContext.DebugCode = 0;
        }
    }

    void LogError(Exception? ex, string? message = null, Dictionary<string, object?>? data = null,
        string? eventName = null);
    
    /// <summary>
    /// Warnings go through the error path with no exception. Formatting runs only when args has
    /// elements, so with null or empty args a message containing literal braces passes unchanged.
    /// With args {"A"}, "Item {0}" becomes "Item A".
    /// </summary>
    public void LogWarning(string message, object[]? args = null, Dictionary<string, object?>? data = null,
        string? eventName = null)
    {
        var actualMessage = (args?.Length ?? 0) > 0 ? string.Format(message, args!) : message;
        LogError(null, actualMessage, data, eventName);
    }

    void LogInfo(string message, object?[]? args = null, Dictionary<string, object?>? data = null,
        string? eventName = null);

    public void LogDebugLazy(string message, object?[]? args = null, Func<Dictionary<string, Func<object>>>? dataLazy = null,
        string? eventName = null, int debugCode = 0)
    {
        // Returns before any factory runs, so disabled debug logging evaluates neither message nor
        // data.
        if (!EnableDebug)
            return;
        
        // Each dictionary value is a factory, and all of them are invoked here, before the debug
        // code is set.
        var dataInvoked = dataLazy?.Invoke().ToDictionary(x => x.Key, x => x.Value());
        CtLoggerCallContext.DebugCode = debugCode;
        try
        {
            LogDebug(message, args, dataInvoked, eventName);
        }
        finally
        {
            CtLoggerCallContext.DebugCode = 0;
        }
    }

    public void LogDebugLazy(Func<string> message, object?[]? args = null, Func<Dictionary<string, object?>>? dataLazy = null,
        string? eventName = null, int debugCode = 0)
    {
        if (!EnableDebug)
            return;
        
        CtLoggerCallContext.DebugCode = debugCode;
        try
        {
            // Both factories run inside the try, so the debug code is reset even if one of them
            // throws.
            LogDebug(message.Invoke(), args, dataLazy?.Invoke(), eventName);
        }
        finally
        {
            CtLoggerCallContext.DebugCode = 0;
        }
    }

    [Obsolete("Use LogDebugLazy instead")]
    void LogDebug(string message, object[]? args = null, Dictionary<string, object?>? data = null,
        string? eventName = null);

    void LogAudit(string message, string eventName, bool essential, Dictionary<string, object?>? data = null);

    /// <summary>
    /// Forwards the typed dictionary to the non-generic IDictionary overload that implementers
    /// provide.
    /// </summary>
    public void LogAnalytics(string eventName, Dictionary<string, object?>? data = null) => LogAnalytics(eventName, (IDictionary?)data);
    void LogAnalytics(string eventName, IDictionary? dataAbstract);
    
    event EventHandler<CtLoggerEvent>? OnLogInserted;
    
    public static event EventHandler<CtLoggerEvent>? OnLogInsertedStatic;
    
    public static void InvokeOnLogInsertedStatic(CtLoggerEvent log) => OnLogInsertedStatic!.Invoke(null, log);

    static ICtLogger()
    {
        // Seeds the static event with an empty handler, so InvokeOnLogInsertedStatic has a
        // delegate to call even when nobody has subscribed.
        OnLogInsertedStatic = (_, _) => { };
    }
}
