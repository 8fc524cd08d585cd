/*
 * Handles UI bridge requests for customer estimates and estimate templates: listing, loading the
 * view page, saving, emailing, choosing the viewer language, editing templates and rendering
 * previews. Each public handler checks its JSON payload first, then calls EnsureInitialized on the
 * bootstrap, reads the selected namespace from its session and calls its server client. Every
 * server result is checked with IsError, and the first error ends the request as a failed
 * BridgeInvokeResponse. Successful results are built through Ok, which serializes an anonymous
 * object. Rendered PNG or PDF bytes go through OkWithDocument, which returns them inline or as an
 * artifact handle.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using System.Globalization;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Estimates {
	/// <summary>Estimates views, editor preview, native PDF preview share, templates, and email.</summary>
	public sealed class ClientsV2EstimatesService {
		/// <summary>
		/// Shared source of the session, server client, locales and local storage that every
		/// handler reads.
		/// </summary>
		private readonly ClientsV2ClientBootstrap _bootstrap;
		/// <summary>
		/// Optional store; when null, rendered documents are sent back inline as base64 instead of
		/// by handle.
		/// </summary>
		private readonly BridgeBinaryArtifactStore? _binaryArtifacts;
		/// <summary>
		/// Never null after construction, so template PDF previews can always ask IsAvailable.
		/// </summary>
		private readonly IPdfPreviewHost _pdfPreviewHost;
		/// <summary>
		/// Built from the bootstrap locales and used only to check template drafts before they are
		/// saved.
		/// </summary>
		private readonly PelvaVo.Validators.InputValidator _validator;

		public ClientsV2EstimatesService(
			ClientsV2ClientBootstrap bootstrap,
			BridgeBinaryArtifactStore? binaryArtifacts = null,
			IPdfPreviewHost? pdfPreviewHost = null) {
			_bootstrap = bootstrap;
			_binaryArtifacts = binaryArtifacts;
			// With no host given, the unsupported host is used, so callers need no null checks.
			_pdfPreviewHost = pdfPreviewHost ?? new UnsupportedPdfPreviewHost();
			_validator = new PelvaVo.Validators.InputValidator(_bootstrap.Locales);
		}

		public async Task<BridgeInvokeResponse> ListAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			_bootstrap.EnsureInitialized();

			// A null session namespace and the empty Guid are both treated as no selection.
			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			// Dates are optional; any bound left out falls back to the current UTC month up to the
			// end of today.
			if (!TryParseDateRange(payload, out var minDateUtc, out var maxDateUtc, out var dateError))
				return Fail(correlationId, dateError ?? "Invalid date range.");

			var listResult = await _bootstrap.Server.GetEstimatesAsync(minDateUtc, maxDateUtc).ConfigureAwait(false);
			if (listResult.IsError)
				return Fail(correlationId, listResult.Error);

			// Newest first by DateCreated, then mapped to the listing shape the UI expects.
			var items = listResult.Value
				.OrderByDescending(x => x.DateCreated)
				.Select(ClientsV2EstimatesMapper.MapListingItem)
				.ToList();
			return Ok(correlationId, new { estimates = items });
		}

		public async Task<BridgeInvokeResponse> TemplatesListAsync(
			string? correlationId,
			CancellationToken cancellationToken) {
			// Unlike the other handlers, no namespace check is made before fetching templates.
			_bootstrap.EnsureInitialized();
			var result = await _bootstrap.Server.GetEstimateTemplatesAsync().ConfigureAwait(false);
			if (result.IsError)
				return Fail(correlationId, result.Error);

			var items = result.Value.Select(ClientsV2EstimatesMapper.MapTemplateListItem).ToList();
			return Ok(correlationId, new { templates = items });
		}

		/// <summary>
		/// Load estimate view page data for a bill or estimate resource.
		/// Payload: { viewType: "bill"|"estimate", resourceId: Guid }.
		/// </summary>
		public async Task<BridgeInvokeResponse> ViewLoadAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			// The payload is checked before EnsureInitialized, so malformed requests fail without
			// touching the session or server.
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Payload is required.");

			if (!payload.Value.TryGetProperty("viewType", out var viewTypeEl))
				return Fail(correlationId, "viewType is required.");
			var viewType = viewTypeEl.GetString();

			var resourceIdText = ReadString(payload.Value, "resourceId");
			if (!Guid.TryParse(resourceIdText, out var resourceId) || resourceId == Guid.Empty)
				return Fail(correlationId, "resourceId is required.");

			_bootstrap.EnsureInitialized();
			var templatesResult = await _bootstrap.Server.GetEstimateTemplatesAsync().ConfigureAwait(false);
			if (templatesResult.IsError)
				return Fail(correlationId, templatesResult.Error);
			// With no templates an estimate cannot be rendered, so the page gets a none flag
			// instead of an error.
			if (templatesResult.Value.Count == 0)
				return Ok(correlationId, new { none = true, templates = Array.Empty<object>() });

			// Preserve desktop validation order: templates first, then org header.
			var orgResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
			// The org legal information only acts as a gate here; its value is never read.
			if (orgResult.IsError)
				return Fail(correlationId, orgResult.Error);

			// The stored value is a map value, so the label is found by reverse lookup; with no
			// matching entry, FirstOrDefault yields a default pair and the label is null.
			var language = ClientsV2EstimatesMapper.ReadStoredEstimateLanguage(_bootstrap);
			var languageLabel = SharedConfigData.AvailableLanguagesLocaleMap
				.FirstOrDefault(x => x.Value == language).Key;

			CustomerEstimate estimate;
			string? billId = null;
			// Only "bill", in any casing, builds a fresh estimate from a bill; any other viewType,
			// null included, loads a stored estimate.
			if (string.Equals(viewType, "bill", StringComparison.OrdinalIgnoreCase)) {
				var billResult = await _bootstrap.Server.GetBillAsync(resourceId).ConfigureAwait(false);
				if (billResult.IsError)
					return Fail(correlationId, billResult.Error);
				// A generated estimate always uses the first template returned by the server.
				var template = templatesResult.Value.First();
				var generated = billResult.Value.GenerateEstimate(template.Id);
				if (generated.IsError)
					return Fail(correlationId, generated.Error);
				estimate = generated.Value;
				billId = billResult.Value.Id.ToString();
			} else {
				var estimateResult = await _bootstrap.Server.GetEstimateAsync(resourceId).ConfigureAwait(false);
				if (estimateResult.IsError)
					return Fail(correlationId, estimateResult.Error);
				estimate = estimateResult.Value;
				billId = estimate.BillId?.ToString();
			}

			// A stored estimate with no template id falls back to the first template, so the
			// picker always has a selection.
			var templateId = estimate.TemplateId != Guid.Empty
				? estimate.TemplateId
				: templatesResult.Value.First().Id;
			// Emailing is offered only when the estimate is tied to a bill, either the one it was
			// generated from or its own BillId.
			var hasEmail = billId != null;

			return Ok(correlationId, new {
				none = false,
				estimate = ClientsV2EstimatesMapper.MapViewEstimate(estimate),
				templates = templatesResult.Value.Select(ClientsV2EstimatesMapper.MapViewTemplateOption),
				templateId = templateId.ToString(),
				languageCode = languageLabel,
				languages = SharedConfigData.AvailableLanguagesLocaleMap.Keys.ToList(),
				billId,
				hasEmail
			});
		}

		/// <summary>Preview image for estimate view. Payload: { templateId, estimate, languageCode? }.</summary>
		public async Task<BridgeInvokeResponse> PreviewImageAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			return await GeneratePreviewAsync(correlationId, payload, false, cancellationToken)
				.ConfigureAwait(false);
		}

		/// <summary>PDF bytes for estimate view. Payload: { templateId, estimate, languageCode? }.</summary>
		public async Task<BridgeInvokeResponse> PdfBytesAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			return await GeneratePreviewAsync(correlationId, payload, true, cancellationToken)
				.ConfigureAwait(false);
		}

		public async Task<BridgeInvokeResponse> SaveEstimateAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Estimate payload is required.");

			_bootstrap.EnsureInitialized();
			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			// The draft is rebuilt from the payload, so the UI must send every field, including
			// the template id.
			var estimate = ClientsV2EstimatesMapper.ParseEstimateDraft(payload.Value, namespaceId.Value);
			if (estimate.TemplateId == Guid.Empty)
				return Fail(correlationId, _bootstrap.Locales.Repo.TemplateNotFound);

			// Desktop save deletes an existing estimate before creating the new snapshot.
			if (estimate.Id != Guid.Empty) {
				// If deletion succeeds and creation then fails, the earlier estimate is not
				// recreated here.
				var deleteResult = await _bootstrap.Server.DeleteEstimateAsync(estimate.Id).ConfigureAwait(false);
				if (deleteResult.IsError)
					return Fail(correlationId, deleteResult.Error);
			}

			var createResult = await _bootstrap.Server.CreateEstimateAsync(estimate).ConfigureAwait(false);
			if (createResult.IsError)
				return Fail(correlationId, createResult.Error);

			// The response maps the created record returned by the server, not the submitted
			// draft.
			return Ok(correlationId, new {
				success = true,
				estimate = ClientsV2EstimatesMapper.MapViewEstimate(createResult.Value)
			});
		}

		public async Task<BridgeInvokeResponse> SendEmailAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Payload is required.");

			// Ids, email and language are all read before EnsureInitialized, so bad input fails
			// early.
			if (!Guid.TryParse(ReadString(payload.Value, "estimateId"), out var estimateId) || estimateId == Guid.Empty)
				return Fail(correlationId, "estimateId is required.");
			if (!Guid.TryParse(ReadString(payload.Value, "templateId"), out var templateId) || templateId == Guid.Empty)
				return Fail(correlationId, "templateId is required.");

			var email = ReadString(payload.Value, "email");
			if (string.IsNullOrWhiteSpace(email))
				return Fail(correlationId, "email is required.");

			// The language comes from the payload here, not from the stored viewer language.
			var language = ClientsV2EstimatesMapper.ParseLanguage(ReadString(payload.Value, "languageCode"));
			_bootstrap.EnsureInitialized();

			// One email credit is needed; a non-null result is a ready-made response (for example,
			// not enough credits) and is passed back unchanged.
			var creditCheck = await ClientsV2NeedsCredits.RequireAsync(
				_bootstrap,
				correlationId,
				CreditType.Emails,
				1).ConfigureAwait(false);
			if (creditCheck != null)
				return creditCheck;

			var sendResult = await _bootstrap.Server
				.SendEmailEstimateAsync(email, estimateId, templateId, language)
				.ConfigureAwait(false);
			if (sendResult.IsError)
				return Fail(correlationId, sendResult.Error);

			return Ok(correlationId, new { success = true });
		}

		/// <summary>Set estimate viewer language. Payload: { code: string }.</summary>
		public Task<BridgeInvokeResponse> SetLanguageAsync(string? correlationId, JsonElement? payload) {
			// Runs synchronously; the result is wrapped in a completed task so it matches the
			// other handlers.
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object ||
			    !payload.Value.TryGetProperty("code", out var codeEl)) {
				return Task.FromResult(Fail(correlationId, "code is required."));
			}

			var code = codeEl.GetString();
			// Only codes that are keys of the language map are accepted; a code outside it changes
			// nothing.
			if (string.IsNullOrWhiteSpace(code) ||
			    !SharedConfigData.AvailableLanguagesLocaleMap.TryGetValue(code, out var lang)) {
				return Task.FromResult(Fail(correlationId, "Invalid language."));
			}

			// The mapped language value is stored, not the code, which is why ViewLoadAsync maps
			// it back to a label.
			_bootstrap.LocalStorage.Set("ESTIMATE_LANG", lang);
			return Task.FromResult(Ok(correlationId, new { language = code }));
		}

		/// <summary>Inline estimate template editor. Payload: { templateId?: Guid }.</summary>
		public async Task<BridgeInvokeResponse> TemplatesEditorLoadAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			_bootstrap.EnsureInitialized();

			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			var templatesResult = await _bootstrap.Server.GetEstimateTemplatesAsync().ConfigureAwait(false);
			if (templatesResult.IsError)
				return Fail(correlationId, templatesResult.Error);

			// Desktop validates org header info before opening the editor.
			var orgResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
			// A missing legal profile is reported as a successful response with a flag, so the UI
			// can prompt for it rather than show an error.
			if (orgResult.IsError)
				return Ok(correlationId, new { missingLegalInformation = true });

			CustomerEstimateTemplate template;
			var isNew = true;
			var requestedId = RequireTemplateId(payload);
			// A requested id not in the list gives a blank template, so isNew becomes true and
			// hasTemplate false; with no request the first template opens; with none at all a
			// blank one opens.
			if (requestedId != null && requestedId.Value != Guid.Empty) {
				template = templatesResult.Value.FirstOrDefault(x => x.Id == requestedId.Value) ??
				           CreateBlankTemplate(namespaceId.Value);
				isNew = template.Id == Guid.Empty;
			} else if (templatesResult.Value.Count > 0) {
				template = templatesResult.Value[0];
				isNew = false;
			} else {
				template = CreateBlankTemplate(namespaceId.Value);
			}

			// Fills a locale header into a blank or stale template so the editor never opens with
			// an empty header.
			ApplyDefaultHeaderIfEmpty(template);

			return Ok(correlationId, new {
				missingLegalInformation = false,
				isNewTemplate = isNew,
				hasTemplate = template.Id != Guid.Empty,
				template = ClientsV2EstimatesMapper.MapTemplateEditorTemplate(template),
				templates = templatesResult.Value.Select(ClientsV2EstimatesMapper.MapTemplateListItem),
				options = ClientsV2EstimatesMapper.MapEditorOptions(_bootstrap),
				logoUrl = template.LogoFileId is Guid logoId
					? FileUriManager.GetImageFileUrl(logoId)
					: null
			});
		}

		/// <summary>Save estimate template. Payload: GUI template draft fields.</summary>
		public async Task<BridgeInvokeResponse> TemplatesSaveAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Template payload is required.");

			_bootstrap.EnsureInitialized();
			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			Guid? templateId = null;
			// A missing, unparsable or empty id leaves templateId null, which later selects create
			// over update.
			if (payload.Value.TryGetProperty("id", out var idEl) &&
			    Guid.TryParse(idEl.GetString(), out var parsedId) &&
			    parsedId != Guid.Empty) {
				templateId = parsedId;
			}

			var template = ClientsV2EstimatesMapper.ParseTemplateDraft(payload.Value, templateId, namespaceId.Value);
			// The default header is applied before validation, so an empty header never fails the
			// checks below.
			ApplyDefaultHeaderIfEmpty(template);

			// The tax name is checked here, before the shared validator runs, and fails with its
			// own locale message.
			if (string.IsNullOrWhiteSpace(template.TaxName))
				return Fail(correlationId, _bootstrap.Locales.Repo.TemplateTaxNameEmpty);

			var validation = _validator.ValidateEstimateTemplate(template);
			if (validation.IsError)
				return Fail(correlationId, validation.Error);

			if (!templateId.HasValue) {
				var createResult = await _bootstrap.Server.CreateEstimateTemplateAsync(template).ConfigureAwait(false);
				if (createResult.IsError)
					return Fail(correlationId, createResult.Error);
				return Ok(correlationId, new { success = true, id = createResult.Value.Id.ToString() });
			}

			// The parsed id is set again explicitly so the update always targets the id taken from
			// the payload.
			template.Id = templateId.Value;
			var updateResult = await _bootstrap.Server.UpdateEstimateTemplateAsync(template).ConfigureAwait(false);
			if (updateResult.IsError)
				return Fail(correlationId, updateResult.Error);
			return Ok(correlationId, new { success = true, id = template.Id.ToString() });
		}

		public async Task<BridgeInvokeResponse> TemplatesDeleteAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			// RequireTemplateId can return the empty Guid, so both null and empty are rejected
			// here.
			var templateId = RequireTemplateId(payload);
			if (templateId == null || templateId.Value == Guid.Empty)
				return Fail(correlationId, "templateId is required.");

			_bootstrap.EnsureInitialized();
			var deleteResult = await _bootstrap.Server
				.DeleteEstimateTemplateAsync(templateId.Value)
				.ConfigureAwait(false);
			if (deleteResult.IsError)
				return Fail(correlationId, deleteResult.Error);

			return Ok(correlationId, new { success = true });
		}

		/// <summary>Image preview from inline editor draft. Payload: template draft fields.</summary>
		public async Task<BridgeInvokeResponse> TemplatesPreviewImageAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			return await GenerateTemplatePreviewAsync(correlationId, payload, false, cancellationToken)
				.ConfigureAwait(false);
		}

		/// <summary>PDF preview from inline editor draft.</summary>
		public async Task<BridgeInvokeResponse> TemplatesPreviewPdfAsync(
			string? correlationId,
			JsonElement? payload,
			CancellationToken cancellationToken) {
			return await GenerateTemplatePreviewAsync(correlationId, payload, true, cancellationToken)
				.ConfigureAwait(false);
		}

		private async Task<BridgeInvokeResponse> GeneratePreviewAsync(
			string? correlationId,
			JsonElement? payload,
			bool asPdf,
			CancellationToken cancellationToken) {
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Payload is required.");

			_bootstrap.EnsureInitialized();
			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			if (!Guid.TryParse(ReadString(payload.Value, "templateId"), out var templateId) || templateId == Guid.Empty)
				return Fail(correlationId, "templateId is required.");

			var templatesResult = await _bootstrap.Server.GetEstimateTemplatesAsync().ConfigureAwait(false);
			if (templatesResult.IsError)
				return Fail(correlationId, templatesResult.Error);

			// The template is always taken from the server list, not from the payload, so only
			// saved templates can be previewed this way.
			var template = templatesResult.Value.FirstOrDefault(x => x.Id == templateId);
			if (template == null)
				return Fail(correlationId, _bootstrap.Locales.Repo.TemplateNotFound);

			CustomerEstimate? estimate = null;
			// The estimate is optional; without one the server is asked to render the template
			// with null in its place.
			if (payload.Value.TryGetProperty("estimate", out var estimateEl) &&
			    estimateEl.ValueKind == JsonValueKind.Object) {
				estimate = ClientsV2EstimatesMapper.ParseEstimateDraft(estimateEl, namespaceId.Value);
				// The selected template wins over any template id carried inside the estimate
				// draft.
				estimate.TemplateId = templateId;
			}

			var languageText = ReadString(payload.Value, "languageCode");
			// A missing code and a code absent from the language map both fall back to the stored
			// viewer language.
			var language = string.IsNullOrWhiteSpace(languageText)
				? ClientsV2EstimatesMapper.ReadStoredEstimateLanguage(_bootstrap)
				: SharedConfigData.AvailableLanguagesLocaleMap.TryGetValue(languageText, out var parsedLang)
					? parsedLang
					: ClientsV2EstimatesMapper.ReadStoredEstimateLanguage(_bootstrap);

			var previewResult = await _bootstrap.Server
				.GenerateEstimatePreviewAsync(template, estimate, language, asPdf)
				.ConfigureAwait(false);
			if (previewResult.IsError)
				return Fail(correlationId, previewResult.Error);

			var bytes = previewResult.Value.ToArray();
			// PDF output gets a file name; PNG output gets none.
			var mime = asPdf ? "application/pdf" : "image/png";
			return OkWithDocument(correlationId, bytes, mime, asPdf ? "estimate.pdf" : null);
		}

		private async Task<BridgeInvokeResponse> GenerateTemplatePreviewAsync(
			string? correlationId,
			JsonElement? payload,
			bool asPdf,
			CancellationToken cancellationToken) {
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return Fail(correlationId, "Template payload is required.");

			_bootstrap.EnsureInitialized();
			var namespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
			if (namespaceId == null || namespaceId == Guid.Empty)
				return Fail(correlationId, "No selected namespace.");

			Guid? id = null;
			if (payload.Value.TryGetProperty("id", out var idEl) &&
			    Guid.TryParse(idEl.GetString(), out var parsed) &&
			    parsed != Guid.Empty) {
				id = parsed;
			}

			// The draft is rendered as sent and is never saved, so the editor can preview unsaved
			// changes.
			var template = ClientsV2EstimatesMapper.ParseTemplateDraft(payload.Value, id, namespaceId.Value);
			ApplyDefaultHeaderIfEmpty(template);

			// Uses the session language, not the stored estimate viewer language used by
			// GeneratePreviewAsync.
			var language = _bootstrap.Session.Language;
			var previewResult = await _bootstrap.Server
				.GenerateEstimatePreviewAsync(template, null, language, asPdf)
				.ConfigureAwait(false);
			if (previewResult.IsError)
				return Fail(correlationId, previewResult.Error);

			var bytes = previewResult.Value.ToArray();
			var mime = asPdf ? "application/pdf" : "image/png";
			var pdfFileName = asPdf ? "estimate-template-preview.pdf" : null;
			// Only PDF previews go to the native host; images always come back as document data.
			if (asPdf && _pdfPreviewHost.IsAvailable) {
				var locales = _bootstrap.Locales.Repo;
				var openResult = await _pdfPreviewHost.OpenPdfPreviewAsync(
					bytes,
					pdfFileName,
					locales.Close,
					locales.SaveToFile,
					cancellationToken).ConfigureAwait(false);
				// When the native viewer opens, no bytes are returned, only the opened flag.
				return openResult.IsError
					? Fail(correlationId, openResult.Error)
					: Ok(correlationId, new { opened = true });
			}

			return OkWithDocument(correlationId, bytes, mime, pdfFileName);
		}

		private CustomerEstimateTemplate CreateBlankTemplate(Guid namespaceId) {
			// The empty Id marks the template as unsaved; TemplatesEditorLoadAsync reads it to set
			// isNewTemplate and hasTemplate.
			return new CustomerEstimateTemplate {
				Id = Guid.Empty,
				NamespaceId = namespaceId,
				FriendlyName = string.Empty,
				Header = _bootstrap.Locales.Repo.Estimate,
				CurrencyFormat = "€",
				Alignment = CurrencySymbolAlignment.Post,
				Paragraphs = new List<EstimateTemplateParagraph>(),
				SignatureTemplate = null,
				TaxName = string.Empty
			};
		}

		/// <summary>
		/// Desktop applies a locale default header when saving / generating with an empty header.
		/// </summary>
		private void ApplyDefaultHeaderIfEmpty(CustomerEstimateTemplate template) {
			// Whitespace-only headers count as empty and are replaced too.
			if (string.IsNullOrWhiteSpace(template.Header))
				template.Header = _bootstrap.Locales.Repo.Estimate;
		}

		/// <summary>
		/// Returns true on every path and never sets error, so ListAsync's fallback message only
		/// covers a null error.
		/// </summary>
		private static bool TryParseDateRange(JsonElement? payload, out DateTime minDateUtc, out DateTime maxDateUtc, out string? error) {
			var utcNow = DateTime.UtcNow;
			// On the fifteenth of a month the default range runs from the first at 00:00:00 to the
			// fifteenth at 23:59:59.999, UTC.
			minDateUtc = new DateTime(utcNow.Year, utcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc);
			maxDateUtc = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, 23, 59, 59, 999, DateTimeKind.Utc);
			error = null;

			// A missing or non-object payload keeps the default month-to-date range.
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return true;

			var el = payload.Value;
			var minParsed = ParseUtcDate(el, "minDateUtc");
			// Each bound falls back on its own, so a payload may send just one of them.
			minDateUtc = minParsed ?? minDateUtc;

			var maxParsed = ParseUtcDate(el, "maxDateUtc");
			maxDateUtc = maxParsed ?? maxDateUtc;

			// Reversed bounds are swapped, not rejected; a minDateUtc later than the end of today
			// becomes the upper bound.
			if (maxDateUtc < minDateUtc) {
				var t = maxDateUtc;
				maxDateUtc = minDateUtc;
				minDateUtc = t;
			}

			return true;
		}

		private static DateTime? ParseUtcDate(JsonElement el, string name) {
			// Non-string values, JSON null included, are treated as absent, so the default bound
			// applies.
			if (!el.TryGetProperty(name, out var v) || v.ValueKind != JsonValueKind.String)
				return null;
			// A null provider parses with the current culture's formats.
			if (!DateTime.TryParse(v.GetString(), null, DateTimeStyles.AdjustToUniversal, out var dt))
				return null;
			// A time with a zone marker or offset is converted to UTC; a time without one is
			// relabelled as UTC and keeps its clock reading.
			return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
		}

		private static Guid? RequireTemplateId(JsonElement? payload) {
			// Returns the parsed id even if it is the empty Guid; callers reject that case
			// themselves.
			if (payload == null || payload.Value.ValueKind != JsonValueKind.Object)
				return null;
			if (payload.Value.TryGetProperty("templateId", out var idEl) &&
			    Guid.TryParse(idEl.GetString(), out var id)) {
				return id;
			}
			return null;
		}

		private static string? ReadString(JsonElement el, string name) {
			// A missing property, a non-string value and JSON null all yield null.
			if (!el.TryGetProperty(name, out var v) || v.ValueKind != JsonValueKind.String)
				return null;
			return v.GetString();
		}

		private BridgeInvokeResponse OkWithDocument(
			string? correlationId,
			byte[] bytes,
			string mime,
			string? fileName) {
			// Inline base64 makes the response roughly a third larger than the raw bytes.
			if (_binaryArtifacts == null) {
				return Ok(correlationId, new {
					contentBase64 = Convert.ToBase64String(bytes),
					mimeType = mime,
					fileName
				});
			}

			// The cap is 100 × 1024 × 1024 bytes and is checked only on the artifact path.
			if (bytes.Length > 104857600)
				return Fail(correlationId, "Estimate document exceeds maximum artifact size.");

			try {
				// Only ArgumentException from the store becomes a failed response; any other
				// exception propagates to the caller.
				var handle = _binaryArtifacts.Store(bytes, mime);
				return Ok(correlationId, new {
					artifactHandle = handle,
					mimeType = mime,
					byteLength = bytes.Length,
					fileName
				});
			} catch (ArgumentException ex) {
				return Fail(correlationId, ex.Message);
			}
		}

		private BridgeInvokeResponse Ok(string? correlationId, object payload) {
			// The payload is serialized with the shared bridge options into a JsonElement; the
			// error slot stays null on success.
			return new BridgeInvokeResponse(
				correlationId,
				true,
				System.Text.Json.JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
				null,
				null);
		}

		private BridgeInvokeResponse Fail(string? correlationId, string error) {
			// Failures carry only the message; the data slot is null.
			return new BridgeInvokeResponse(correlationId, false, null, error, null);
		}
	}
}
