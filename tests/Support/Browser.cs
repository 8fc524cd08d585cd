namespace ValnoNor.Tests.Support;

/// <summary>
/// These machines have no browser: while in use, an xdg-open on PATH that accepts the URL the client opens
/// (the stand-in's authorize page, which tests then submit themselves).
/// </summary>
public sealed class Browser : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("browser-").FullName;
    private readonly string? _path = Environment.GetEnvironmentVariable("PATH");

    public Browser()
    {
        File.WriteAllText(Path.Combine(_dir, "xdg-open"), "#!/bin/sh\nexit 0\n");
        File.SetUnixFileMode(Path.Combine(_dir, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserExecute);
        Environment.SetEnvironmentVariable("PATH", _dir + ":" + _path);
    }

    public void Dispose() => Environment.SetEnvironmentVariable("PATH", _path);
}
