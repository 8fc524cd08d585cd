using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native share sheet for generated files (Android FileProvider + ACTION_SEND).</summary>
public interface INativeFileShareHost
{
	bool IsAvailable { get; }

	/// <summary>
	/// Create the temp path here first, write the file to it, then share it.
	/// </summary>
	string CreateTempFilePath(string fileName);

	Task<VoidResult<string>> ShareFileAsync(
		string filePath,
		string mimeType,
		string fileName,
		CancellationToken cancellationToken = default);
}
