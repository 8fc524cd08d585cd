namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// The save picker's security-scoped bookmark travels to the web UI as an opaque base64 string.
/// </summary>
public static class ClientsV2IosSaveBookmark
{
    public static string Encode(byte[] bookmark) => Convert.ToBase64String(bookmark);
}
