using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// Builds the Media-owned FFmpeg capture catalog for the shell host. It falls back to
/// <see cref="ClientsV2NoOpCtLogger"/> when the host supplies no logger.
/// </summary>
public sealed class CaptureCatalogFactory
{
    private readonly ICtLogger _logger;

    public CaptureCatalogFactory(ICtLogger logger)
    {
        _logger = logger;
    }

    public IMediaCaptureCatalog Create()
    {
        // A null logger is accepted by the constructor and replaced here. Each call builds a new
        // catalog.
        return new FfmpegCaptureCatalog(_logger ?? new ClientsV2NoOpCtLogger());
    }
}
