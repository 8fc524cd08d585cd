namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native modal barcode scanner (dynamically loaded ML Kit on Android).</summary>
public interface INativeBarcodeScanner
{
	/// <summary>True when on-device barcode reading is available.</summary>
	bool IsAvailable { get; }

	/// <summary>Scan a single 1D barcode and return the raw value.</summary>
	Task<PelvaVo.Types.Result<string, string>> ScanAsync(CancellationToken cancellationToken = default);
}
