using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.DataExport;

/// <summary>
/// Where an export is saved, read from the request: <c>saveMode</c> is <c>nativePath</c> (with
/// <c>savePath</c>), <c>browserSink</c> (with <c>fileSinkId</c>) or <c>nativeShare</c>;
/// <c>channel</c> optionally names how a browser sink is fed.
/// </summary>
public static class ClientsV2DataExportSaveTarget
{
    public static bool TryRead(
        JsonElement? payload,
        out string saveMode,
        out string? savePath,
        out string? fileSinkId,
        out string? channel)
    {
        saveMode = Read(payload, "saveMode") ?? string.Empty;
        savePath = Read(payload, "savePath");
        fileSinkId = Read(payload, "fileSinkId");
        channel = Read(payload, "channel");
        return saveMode switch
        {
            "nativePath" => !string.IsNullOrWhiteSpace(savePath),
            "browserSink" => !string.IsNullOrWhiteSpace(fileSinkId),
            "nativeShare" => true,
            _ => false,
        };
    }

    private static string? Read(JsonElement? payload, string name) =>
        payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()?.Trim()
            : null;
}
