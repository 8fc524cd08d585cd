using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;

/// <summary>Produces template-backed CV previews and PDF bytes from ValnoNor CV payloads.</summary>
public interface ICvDocumentGenerator
{
	/// <summary>
	/// Both take the raw CV JSON model and return a result holding the payload or error text.
	/// </summary>
	Task<Result<CvPreviewPayload, string>> GeneratePreviewAsync(JsonElement modelPayload,
		CancellationToken cancellationToken = default);

	Task<Result<CvDocumentPayload, string>> GeneratePdfAsync(JsonElement modelPayload,
		CancellationToken cancellationToken = default);
}
