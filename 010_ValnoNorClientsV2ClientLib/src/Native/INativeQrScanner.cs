namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native full-screen QR scanner (dynamically loaded ZXing on Android).</summary>
public interface INativeQrScanner
{
    /// <summary>True when a camera and the ZXing library are available.</summary>
    bool IsAvailable { get; }

    /// <summary>Scan until a valid ValnoNor payment QR code is decoded.</summary>
    Task<PelvaVo.Types.Result<string, string>> ScanValnoNorQrAsync(CancellationToken cancellationToken = default);
}
