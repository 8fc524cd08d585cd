namespace LorviZo.Models;

/// <summary>
/// Tracks the lifecycle state of a single scanning slot in multi-scan and camera-upload UIs.
/// </summary>
public enum MultiScanBillStatus
{
	/// <summary>Awaiting server-side processing.</summary>
	Pending,
	/// <summary>Currently being analyzed by the server.</summary>
	Processing,
	/// <summary>Analysis completed successfully.</summary>
	Completed,
	/// <summary>Server-side processing failed.</summary>
	Failed
}
