/*
 * Immutable log entry; DebugCode defaults to 0 when callers omit it.
 */
using System;
using System.Collections;
using PelvaVo.Models;

namespace PelvaVo.Types;

public record CtLoggerEvent(
    CtLogLevel Level,
    string Message,
    string LogSystem,
    string EventName,
    Exception? Exception,
    IDictionary? Data,
    int DebugCode = 0
);
