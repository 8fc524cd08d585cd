/*
 * Produces a bill either as PDF bytes or as a PNG preview of its first page. Both public methods
 * go through GenerateAsync, which makes sure the bootstrap is initialized, loads the bill and then
 * its default template from the bootstrap server, and passes the session language and the selected
 * namespace's time zone to the PDF service. Server and renderer failures are returned as error
 * Results that keep their messages and debug codes. When the caller cancels, the result is a
 * localized network error with the Cancelled code.
 */
using System.Linq;
using ValnoNor.ClientsV2.ClientLib.Bills;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNorPdfGenerator.Services;
using PelvaVo.Data;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.DesktopBridge.Bills;

/// <summary>
/// Native bill previews/PDFs: resolves the bill and its template through the initialized local
/// ClientsV2 bootstrap, then renders them with CtPdfService.
/// </summary>
public sealed class NativeLocalBillDocumentGenerator : IClientsV2BillDocumentGenerator
{
	private readonly ClientsV2ClientBootstrap _bootstrap;
	private readonly CtPdfService _pdf;
	private readonly PelvaVo.Types.ICtLogger _logger;

	public NativeLocalBillDocumentGenerator(ClientsV2ClientBootstrap bootstrap, CtPdfService pdf,
		PelvaVo.Types.ICtLogger logger)
	{
		_bootstrap = bootstrap;
		_pdf = pdf;
		_logger = logger;
	}

	public Task<Result<BillDocumentPayload, string>> GeneratePreviewImageAsync(Guid billId,
		CancellationToken cancellationToken = default)
	{
		return GenerateAsync(billId, false, cancellationToken);
	}

	public Task<Result<BillDocumentPayload, string>> GeneratePdfBytesAsync(Guid billId,
		CancellationToken cancellationToken = default)
	{
		return GenerateAsync(billId, true, cancellationToken);
	}

	/// <summary>
	/// The optional cancellationProbe is awaited after the token check and before bootstrap
	/// initialization. Neither public method shown passes one.
	/// </summary>
	private async Task<Result<BillDocumentPayload, string>> GenerateAsync(Guid billId, bool asPdf,
		CancellationToken cancellationToken,
		Func<CancellationToken, Task>? cancellationProbe = null)
	{
		try
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (cancellationProbe != null)
				await cancellationProbe(cancellationToken).ConfigureAwait(false);

			_bootstrap.EnsureInitialized();

			var billResult = await _bootstrap.Server.GetBillAsync(billId).ConfigureAwait(false);
			if (billResult.IsError)
				return Result<BillDocumentPayload, string>.AsError(billResult.Error, billResult.DebugCode);

			var bill = billResult.Value;
			// A null id and Guid.Empty both count as "no template", so the second server call is
			// skipped.
			if (bill.DefaultTemplateId is null || bill.DefaultTemplateId == Guid.Empty)
				return Result<BillDocumentPayload, string>.AsError("Bill has no template.", DebugCodes.BillPdfTemplateMissing);

			var templateResult = await _bootstrap.Server
				.GetBillTemplateAsync(bill.DefaultTemplateId.Value, false).ConfigureAwait(false);
			if (templateResult.IsError)
				return Result<BillDocumentPayload, string>.AsError(templateResult.Error, templateResult.DebugCode);

			var language = _bootstrap.Session.Language;
			// When no namespace is selected, timeZone is null and is passed to the renderer as
			// null.
			var timeZone = _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;

			if (asPdf)
			{
				try
				{
					var pdfResult = await _pdf.GenerateBillAsync(templateResult.Value, bill, language, timeZone,
						ExportFormat.Pdf).ConfigureAwait(false);
					if (pdfResult.IsError)
						return Result<BillDocumentPayload, string>.AsError(pdfResult.Error, pdfResult.DebugCode);

					return new Result<BillDocumentPayload, string>(
						new BillDocumentPayload(pdfResult.Value.ToArray(), "application/pdf"));
				}
				catch (Exception ex) when (ex is not OperationCanceledException || !cancellationToken.IsCancellationRequested)
				{
					// The filter above sends an OperationCanceledException to the outer handler
					// only when the caller's token is cancelled. Every other exception, including
					// a cancellation from another source, is logged here and reported as a render
					// failure.
					LogRenderFailure(ex, "pdf", billId);
					return Result<BillDocumentPayload, string>.AsError("Bill PDF render failed.", DebugCodes.BillPdfRenderFailed);
				}
			}

			var documentResult = await _pdf.GenerateDocumentAsync(templateResult.Value, bill, language, timeZone)
				.ConfigureAwait(false);
			if (documentResult.IsError)
				return Result<BillDocumentPayload, string>.AsError(documentResult.Error, documentResult.DebugCode);

			try
			{
				var images = documentResult.Value.GenerateImages(new QuestPDF.Infrastructure.ImageGenerationSettings
				{
					ImageFormat = QuestPDF.Infrastructure.ImageFormat.Png,
					ImageCompressionQuality = QuestPDF.Infrastructure.ImageCompressionQuality.Medium
				});
				// Only the first rendered page is used. An empty page list or a zero-length image
				// both give BillPdfRenderEmpty instead of a payload.
				var imageBytes = images.FirstOrDefault();
				if (imageBytes is null || imageBytes.Length == 0)
					return Result<BillDocumentPayload, string>.AsError("Preview image could not be generated.", DebugCodes.BillPdfRenderEmpty);

				return new Result<BillDocumentPayload, string>(new BillDocumentPayload(imageBytes, "image/png"));
			}
			catch (Exception ex) when (ex is not OperationCanceledException || !cancellationToken.IsCancellationRequested)
			{
				LogRenderFailure(ex, "png", billId);
				return Result<BillDocumentPayload, string>.AsError("Preview image could not be generated.", DebugCodes.BillPdfRenderFailed);
			}
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			// Cancellation requested by the caller, whether from the initial check or from a later
			// await, is reported as the localized network error.
			return Result<BillDocumentPayload, string>.AsError(NetworkErrorMessage(), DebugCodes.Cancelled);
		}
		catch (OperationCanceledException ex)
		{
			// This catches cancellations that are not tied to the caller's token and are thrown
			// outside the two render blocks, such as from the server calls. They are logged and
			// treated as a render failure in the requested format.
			LogRenderFailure(ex, asPdf ? "pdf" : "png", billId);
			return Result<BillDocumentPayload, string>.AsError("Bill PDF render failed.", DebugCodes.BillPdfRenderFailed);
		}
	}

	/// <summary>
	/// Logs a render failure with the bill id, the output format and the exception type.
	/// </summary>
	private void LogRenderFailure(Exception ex, string format, Guid billId)
	{
		// The bill id is logged in "D" format (hyphenated) along with the exception type name,
		// under a fixed event name and the render-failed debug code.
		_logger.LogError(ex, "Bill PDF render failed",
			new Dictionary<string, object>
			{
				["billId"] = billId.ToString("D"),
				["format"] = format,
				["exceptionType"] = ex.GetType().Name
			},
			"bills.pdf.server.render_failed", DebugCodes.BillPdfRenderFailed);
	}

	/// <summary>
	/// Falls back to English resources when the bootstrap has no locales.
	/// </summary>
	private string NetworkErrorMessage()
	{
		var locales = _bootstrap.Locales;
		if (locales is not null)
			return locales.Repo.NetworkError;

		return PelvaVo.ResourceRepositories.EntityLocales
			.CreateInstance(PelvaVo.Services.ClientLanguage.English).NetworkError;
	}
}
