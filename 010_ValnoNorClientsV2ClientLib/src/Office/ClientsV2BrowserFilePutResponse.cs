namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>Response from a browser-style replace PUT including the non-2xx body.</summary>
public sealed record ClientsV2BrowserFilePutResponse(int StatusCode, string Body);
