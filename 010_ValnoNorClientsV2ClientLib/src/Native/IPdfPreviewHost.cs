/*
 * Native PDF host that takes in-memory PDF bytes and either shows a preview with labelled close
 * and save actions or writes them to a file, reporting errors as strings.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native PDF preview for generated documents.</summary>
public interface IPdfPreviewHost
{
	bool IsAvailable { get; }

	Task<VoidResult<string>> OpenPdfPreviewAsync(
		byte[] pdfBytes,
		string fileName,
		string closeLabel,
		string saveLabel,
		CancellationToken cancellationToken = default);

	Task<VoidResult<string>> SaveToFileAsync(
		byte[] pdfBytes,
		string fileName,
		CancellationToken cancellationToken = default);
}
