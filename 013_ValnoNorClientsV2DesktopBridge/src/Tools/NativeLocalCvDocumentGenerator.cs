/*
 * Builds CV documents from a JSON request. The payload is parsed into a model, options and an
 * optional base64 photo, and a template engine renders it. The preview path returns one
 * base64-encoded image per page. The PDF path returns the PDF bytes with a file name built from
 * the model's full name and today's local date. A supplied photo is written to a temporary file
 * only while the document is being built and is deleted afterwards.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;
using ValnoNorPdfGenerator.Services;
using PelvaVo.Models.CvTemplates;
using PelvaVo.Types;
using QuestPDF.Fluent;

namespace ValnoNor.ClientsV2.DesktopBridge.Tools;

public sealed class NativeLocalCvDocumentGenerator : ICvDocumentGenerator
{
	private readonly ClientsV2ClientBootstrap _bootstrap;
	private readonly ICtLogger _logger;

	public NativeLocalCvDocumentGenerator(ClientsV2ClientBootstrap bootstrap, ICtLogger logger)
	{
		_bootstrap = bootstrap;
		_logger = logger;
	}

	public async Task<Result<CvPreviewPayload, string>> GeneratePreviewAsync(
		JsonElement modelPayload,
		CancellationToken cancellationToken = default
	)
	{
		var documentResult = await BuildDocumentAsync(modelPayload, cancellationToken).ConfigureAwait(false);
		if (documentResult.IsError) return new Result<CvPreviewPayload, string>(documentResult.Error);

		var imageBytesList = documentResult.Value.GenerateImages();
		// Each page image becomes one base64 string, in page order.
		var base64Pages = imageBytesList.Select(Convert.ToBase64String).ToList();
		return new Result<CvPreviewPayload, string>(new CvPreviewPayload(base64Pages));
	}

	public async Task<Result<CvDocumentPayload, string>> GeneratePdfAsync(
		JsonElement modelPayload,
		CancellationToken cancellationToken = default
	)
	{
		var documentResult = await BuildDocumentAsync(modelPayload, cancellationToken).ConfigureAwait(false);
		if (documentResult.IsError) return new Result<CvDocumentPayload, string>(documentResult.Error);

		await using var stream = new MemoryStream();
		documentResult.Value.GeneratePdf(stream);
		// The name is read directly from the raw payload, not from the parsed model. If it is
		// missing, "CV" is used, giving a file name like "CV CV yyyy-MM-dd.pdf".
		var fullName = ReadModelFullName(modelPayload) ?? "CV";
		var fileName = $"CV {fullName} {DateTime.Now:yyyy-MM-dd}.pdf";
		return new Result<CvDocumentPayload, string>(new CvDocumentPayload(stream.ToArray(),
			"application/pdf", fileName));
	}

	private async Task<Result<Document, string>> BuildDocumentAsync(
		JsonElement modelPayload,
		CancellationToken cancellationToken
	)
	{
		// The token is checked only here. Parsing and the engine build receive no token.
		cancellationToken.ThrowIfCancellationRequested();
		_bootstrap.EnsureInitialized();

		var parseResult = ClientsV2CvGeneratorMapper.ParseRequest(modelPayload);
		if (parseResult.IsError) return new Result<Document, string>(parseResult.Error);

		var (model, options, photoBase64) = parseResult.Value;
		string? tempPhotoPath = null;
		try
		{
			if (!string.IsNullOrWhiteSpace(photoBase64))
			{
				tempPhotoPath = await WriteTempPhotoAsync(photoBase64!, cancellationToken).ConfigureAwait(false);
				// The engine reads the photo by file path, so the decoded bytes must be on disk
				// before the engine is built.
				model.PhotoFilePath = tempPhotoPath;
			}

			var engine = ICvTemplateEngine.BuildEngine(model, options, _logger);
			return await engine.BuildDocumentAsync().ConfigureAwait(false);
		}
		finally
		{
			// This runs after the awaited build finishes, so the engine has finished using the
			// photo. Any failure to delete the file is ignored.
			if (tempPhotoPath is not null && File.Exists(tempPhotoPath))
			{
				try { File.Delete(tempPhotoPath); } catch { /* best effort */ }
			}
		}
	}

	private static string? ReadModelFullName(JsonElement payload)
	{
		// Returns null unless payload.model is an object whose fullName is a string.
		if (!payload.TryGetProperty("model", out var model) || model.ValueKind != JsonValueKind.Object)
			return null;
		if (!model.TryGetProperty("fullName", out var nameEl) || nameEl.ValueKind != JsonValueKind.String)
			return null;
		return nameEl.GetString();
	}

	private static async Task<string> WriteTempPhotoAsync(string rawBase64, CancellationToken cancellationToken)
	{
		var base64 = rawBase64.Trim();
		// A data-URI prefix is stripped only if the text before the first comma contains "base64".
		// For example, "data:image/png;base64,AAAA" becomes "AAAA".
		var commaIdx = base64.IndexOf(',', StringComparison.Ordinal);
		if (commaIdx >= 0 && base64[..commaIdx].Contains("base64", StringComparison.OrdinalIgnoreCase))
			base64 = base64[(commaIdx + 1)..];

		// Invalid base64 throws here. The exception is not caught in this class and propagates to
		// the caller.
		var bytes = Convert.FromBase64String(base64);
		// The .png extension is fixed whatever the image format. A GUID in the name keeps
		// concurrent requests from sharing a file.
		var path = Path.Combine(Path.GetTempPath(), $"clientsv2-cv-photo-{Guid.NewGuid():N}.png");
		await File.WriteAllBytesAsync(path, bytes, cancellationToken).ConfigureAwait(false);
		return path;
	}
}
