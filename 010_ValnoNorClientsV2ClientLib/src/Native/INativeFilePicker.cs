/*
 * Native open and save file pickers that return file paths; filters are optional lists of names
 * with their extensions.
 */
namespace ValnoNor.ClientsV2.ClientLib.Native;

public interface INativeFilePicker
{
	Task<IReadOnlyList<string>> PickFilesAsync(
		string title,
		bool allowMultiple,
		IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
		CancellationToken cancellationToken = default);

	/// <summary>Sentinel path returned when save-picker completes but staging fails.</summary>
	public const string SavePickFailedSentinel = "valnonor:native.files.savePick.failed";

	/// <summary>
	/// Callers should compare the result to SavePickFailedSentinel before using it as a path; null
	/// is the other non-path result.
	/// </summary>
	Task<string?> PickSaveFileAsync(
		string title,
		string suggestedFileName,
		IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
		CancellationToken cancellationToken = default);
}
