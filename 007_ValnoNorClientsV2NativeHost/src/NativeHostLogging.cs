/*
 * Keeps one process-wide native logger behind a singleton and exposes it both as its concrete type
 * and as ICtLogger.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Logging;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Native host logger writing to <c>CLIENTS_V2_NATIVE_LOG_PATH</c> or a temp file.</summary>
public sealed class NativeHostLogging
{
    private NativeHostLogging()
    {
        Logger = new ClientsV2NativeCtLogger();
    }

    public static NativeHostLogging Instance { get; } = new();
    public ClientsV2NativeCtLogger Logger { get; }

    public ICtLogger AsCtLogger => Logger;

    public void WriteRaw(string message)
    {
        // Null or empty text is dropped here and never reaches the logger.
        if (string.IsNullOrEmpty(message))
            return;

        Logger.WriteRaw(message);
    }
}
