namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// One file a native picker handed over: its name, MIME type, length when known and a deferred
/// opener. The file is opened only when a service asks for it by handle; OnRelease, when given,
/// runs once the handle is released.
/// </summary>
public sealed record ClientsV2NativeFileEntry(
    string Name,
    string Mime,
    long? Size,
    Func<CancellationToken, Task<Stream>> OpenAsync,
    Action? OnRelease = null);
