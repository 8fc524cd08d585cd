using System.Threading;

namespace PelvaVo.Types;

/// <summary>
/// Per-async-invocation context for structured logs: <see cref="DebugCode"/> flows with the current
/// asynchronous call chain.
/// </summary>
public static class CtLoggerCallContext
{
    /// <summary>
    /// Unset reads 0. A value set inside an awaited callee does not flow back to its caller.
    /// </summary>
    private static readonly AsyncLocal<int> DebugCodeLocal = new();

    public static int DebugCode
    {
        get => DebugCodeLocal.Value;
        set => DebugCodeLocal.Value = value;
    }
}
