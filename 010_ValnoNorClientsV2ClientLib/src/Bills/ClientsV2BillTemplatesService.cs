/*
 * Handles bill-template requests from the UI bridge: listing, loading an editor model, saving,
 * deleting, choosing the default template, storing the export language and rendering previews as
 * PNG or PDF. Each public method takes a correlation id and usually an optional JSON payload,
 * calls the bootstrap's server client, and turns the result into a BridgeInvokeResponse through Ok
 * or Fail, which echo that id. Methods that need a namespace read it from the session after
 * EnsureInitialized and refuse a missing or empty id. The export language is shared through local
 * storage under "BILL_LANG": SetExportLanguage and preview parsing write it, and LoadEditorAsync
 * reads it. Preview bytes go back either inline as base64 or through the artifact store, depending
 * on whether a store was supplied.
 */
using System.Text;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Validators;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

public sealed class ClientsV2BillTemplatesService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// Optional; when it is null, OkWithDocument embeds documents as base64 text instead of storing
    /// them.
    /// </summary>
    private readonly BridgeBinaryArtifactStore? _binaryArtifacts;
    private readonly IPdfPreviewHost _pdfPreviewHost;
    private readonly InputValidator _validator;

    public ClientsV2BillTemplatesService(
        ClientsV2ClientBootstrap bootstrap,
        BridgeBinaryArtifactStore? binaryArtifacts = null,
        IPdfPreviewHost? pdfPreviewHost = null)
    {
        _bootstrap = bootstrap;
        _binaryArtifacts = binaryArtifacts;
        // An UnsupportedPdfPreviewHost stands in when no host is passed, so PreviewPdfAsync can
        // check IsAvailable without a null test.
        _pdfPreviewHost = pdfPreviewHost ?? new UnsupportedPdfPreviewHost();
        // Built from the bootstrap locales; SaveAsync uses it to check a parsed draft before any
        // server call.
        _validator = new InputValidator(_bootstrap.Locales);
    }

    public async Task<BridgeInvokeResponse> ListAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // Each server template becomes one list row, and the reply has the shape { rows: [...] }.
        var rows = result.Value.Select(ClientsV2BillTemplatesMapper.MapTemplateListItem).ToList();
        return Ok(correlationId, new { rows });
    }

    public async Task<BridgeInvokeResponse> LoadEditorAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // A missing namespace, a null id or Guid.Empty all fail here, before any server call.
        if (ns?.Id is null || ns.Id == Guid.Empty)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        var isNew = true;
        MetaOrgLegalInformation? legal = null;
        // An absent, unparseable or empty templateId takes the new-template branch below.
        var templateId = RequireTemplateId(payload);
        BillTemplate template;
        if (templateId is { } tid && tid != Guid.Empty)
        {
            var templateResult = await _bootstrap.Server.GetBillTemplateAsync(tid, invalidateCache: true).ConfigureAwait(false);
            if (templateResult.IsError)
            {
                return Fail(correlationId, templateResult.Error);
            }

            template = templateResult.Value;
            isNew = false;
        }
        else
        {
            // A new template needs the organisation's legal information for its defaults; if that
            // can't be loaded, the call still succeeds but returns only missingLegalInfo = true
            // and no template.
            var legalResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
            if (legalResult.IsError)
            {
                return Ok(correlationId, new { missingLegalInfo = true });
            }

            legal = legalResult.Value;
            // The legal information is kept in a variable so TryLoadEditorPdpInfoAsync can reuse
            // it instead of fetching it again. When an existing template is edited, it stays null
            // and the helper loads it.
            template = CreateDefaultTemplate(ns.Id, legal);
        }

        var pdpInfo = await TryLoadEditorPdpInfoAsync(legal, cancellationToken).ConfigureAwait(false);

        // Reads the language stored under BILL_LANG, or the session language if nothing is stored.
        var exportLang = ReadExportLanguage();
        // logoUrl is null when the template has no logo media id. previewCompanyDetails is a fixed
        // literal and is not built from the legal information.
        return Ok(correlationId, new
        {
            missingLegalInfo = false,
            isNew,
            isDefault = template.IsDefault,
            template = ClientsV2BillTemplatesMapper.MapEditorTemplate(template),
            options = ClientsV2BillTemplatesMapper.MapEditorOptions(_bootstrap),
            exportLanguageCode = exportLang.ToString(),
            previewCompanyDetails = "Entity ValnoNor SARL\r\nSIREN: 123 456 789\r\n1 Rue de l'Exemple\r\n75000 PARIS\r\nFrance\r\n---\r\nMobile: +33 000000000 / Fixe: +33 111111111\r\nEmail: contact@example.com",
            logoUrl = template.LogoMediaId is { } id ? FileUriManager.GetImageFileUrl(id) : null,
            pdpInfo,
        });
    }

    /// <summary>
    /// Returns PDP info only for organisations whose registration country passes IsFranceOrg. Each
    /// failure path returns null rather than an error, so the editor still loads without pdpInfo;
    /// only cancellation throws.
    /// </summary>
    private async Task<object?> TryLoadEditorPdpInfoAsync(
        MetaOrgLegalInformation? legalAlreadyLoaded,
        CancellationToken cancellationToken)
    {
        // Throws OperationCanceledException before any server call if the token is already
        // cancelled.
        cancellationToken.ThrowIfCancellationRequested();

        var legal = legalAlreadyLoaded;
        if (legal is null)
        {
            var legalResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
            if (legalResult.IsError)
            {
                return null;
            }

            legal = legalResult.Value;
        }

        // For a non-French organisation, GetOrgPdpInfoAsync is never called.
        if (!ClientsV2BillsMapper.IsFranceOrg(legal.RegistrationCountry))
        {
            return null;
        }

        var pdpResult = await _bootstrap.Server.GetOrgPdpInfoAsync().ConfigureAwait(false);
        if (pdpResult.IsError)
        {
            // The message and data are built lazily and logged at debug level; the editor gets no
            // pdpInfo.
            _bootstrap.Logger.LogDebugLazy(
                () => "Template editor PDP info load failed; continuing without pdpInfo",
                eventName: "clientsv2.templates.editor.pdp_info.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = false,
                    ["error"] = pdpResult.Error,
                });
            return null;
        }

        // isFrance is passed as a constant true because non-French organisations have already
        // returned null.
        return ValnoNor.ClientsV2.ClientLib.Einvoicing.ClientsV2EInvoicingComplianceMapper.MapEditorPdpInfo(
            isFrance: true,
            pdpResult);
    }

    public async Task<BridgeInvokeResponse> SaveAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        // The payload must be a JSON object; this is checked before initialization, so a malformed
        // request fails without touching the bootstrap.
        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            return Fail(correlationId, "Template payload is required.");
        }

        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns?.Id is null || ns.Id == Guid.Empty)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        Guid? editingId = null;
        // An "id" that is present, parses as a Guid and is not empty selects an update; otherwise
        // the draft is created. For example, "id": "" or a missing id creates a new template.
        if (payload.Value.TryGetProperty("id", out var idProperty) &&
            Guid.TryParse(idProperty.GetString(), out var parsedId) &&
            parsedId != Guid.Empty)
        {
            editingId = parsedId;
        }

        // The draft is parsed with the namespace id and the editing id, then validated; a
        // validation error is returned unchanged and the server is never called.
        var template = ClientsV2BillTemplatesMapper.ParseTemplateDraft(payload.Value, editingId, ns.Id);
        var validation = _validator.ValidateTemplate(template);
        if (validation.IsError)
        {
            return Fail(correlationId, validation.Error);
        }

        if (editingId is null)
        {
            var created = await _bootstrap.Server.CreateBillTemplateAsync(template).ConfigureAwait(false);
            if (created.IsError)
            {
                return Fail(correlationId, created.Error);
            }

            // For a creation, the returned templateId is the id from the server's created
            // template, not the draft's.
            return Ok(correlationId, new { ok = true, templateId = created.Value.Id.ToString() });
        }

        // The id is set again from the payload before the update, so the update targets the parsed
        // id whatever the draft parsing produced.
        template.Id = editingId.Value;
        var update = await _bootstrap.Server.UpdateBillTemplateAsync(template).ConfigureAwait(false);
        if (update.IsError)
        {
            return Fail(correlationId, update.Error);
        }

        return Ok(correlationId, new { ok = true, templateId = template.Id.ToString() });
    }

    public async Task<BridgeInvokeResponse> DeleteAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var templateId = RequireTemplateId(payload);
        // The templateId is checked before EnsureInitialized, so a missing or empty id fails
        // without initialization.
        if (templateId is not { } id || id == Guid.Empty)
        {
            return Fail(correlationId, "templateId is required.");
        }

        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.DeleteBillTemplateAsync(id).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { ok = true });
    }

    public async Task<BridgeInvokeResponse> SetDefaultAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var templateId = RequireTemplateId(payload);
        // Uses the same check as DeleteAsync: a missing, unparseable or empty templateId fails
        // before initialization.
        if (templateId is not { } id || id == Guid.Empty)
        {
            return Fail(correlationId, "templateId is required.");
        }

        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.SetDefaultBillTemplateAsync(id).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { ok = true });
    }

    public BridgeInvokeResponse SetExportLanguage(string correlationId, JsonElement? payload)
    {
        // Requires an object payload with a "code" property. The parsed language is stored under
        // BILL_LANG and echoed back as its ToString form, not as the raw input.
        if (payload is not { ValueKind: JsonValueKind.Object } || !payload.Value.TryGetProperty("code", out var codeProperty))
        {
            return Fail(correlationId, "code is required.");
        }

        var language = ClientsV2BillTemplatesMapper.ParseExportLanguage(codeProperty.GetString());
        _bootstrap.LocalStorage.Set("BILL_LANG", language);

        return Ok(correlationId, new { code = language.ToString() });
    }

    public async Task<BridgeInvokeResponse> PreviewImageAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        // On failure the parse returns a null template together with the error text to send back.
        var (template, error) = ParsePreviewDraft(payload);
        if (template is null)
        {
            return Fail(correlationId, error);
        }

        // The false flag is paired with an image/png reply here, and true with application/pdf in
        // PreviewPdfAsync.
        var result = await _bootstrap.Server.GenerateDummyBillAsync(template, false).ConfigureAwait(false);
        if (result.IsError)
        {
            // The server's debug code is passed on; Fail adds it to the payload only when it is
            // positive.
            return Fail(correlationId, result.Error, result.DebugCode);
        }

        return OkWithDocument(correlationId, result.Value.ToArray(), "image/png", null);
    }

    public async Task<BridgeInvokeResponse> PreviewPdfAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var (template, error) = ParsePreviewDraft(payload);
        if (template is null)
        {
            return Fail(correlationId, error);
        }

        var result = await _bootstrap.Server.GenerateDummyBillAsync(template, true).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error, result.DebugCode);
        }

        var bytes = result.Value.ToArray();
        const string fileName = "bill-template-preview.pdf";
        // Without an available preview host, the PDF is returned as a document in the same way as
        // the image preview. With a host, it opens there with localized Close and SaveToFile
        // labels, and the reply carries only ok.
        if (!_pdfPreviewHost.IsAvailable)
        {
            return OkWithDocument(correlationId, bytes, "application/pdf", fileName);
        }

        var labels = _bootstrap.Locales.Repo;
        var open = await _pdfPreviewHost.OpenPdfPreviewAsync(
            bytes,
            fileName,
            labels.Close,
            labels.SaveToFile,
            cancellationToken).ConfigureAwait(false);

        return open.IsError
            ? Fail(correlationId, open.Error)
            : Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Applies the same payload, namespace and id rules as SaveAsync but does not validate the
    /// draft. A given exportLanguageCode is also stored under BILL_LANG, so a later LoadEditorAsync
    /// reports the language last used for a preview.
    /// </summary>
    private (BillTemplate? Template, string Error) ParsePreviewDraft(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            return (null, "Template payload is required.");
        }

        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns?.Id is null || ns.Id == Guid.Empty)
        {
            return (null, "No selected namespace.");
        }

        Guid? editingId = null;
        if (payload.Value.TryGetProperty("id", out var idProperty) &&
            Guid.TryParse(idProperty.GetString(), out var parsedId) &&
            parsedId != Guid.Empty)
        {
            editingId = parsedId;
        }

        if (payload.Value.TryGetProperty("exportLanguageCode", out var langProperty))
        {
            var language = ClientsV2BillTemplatesMapper.ParseExportLanguage(langProperty.GetString());
            _bootstrap.LocalStorage.Set("BILL_LANG", language);
        }

        return (ClientsV2BillTemplatesMapper.ParseTemplateDraft(payload.Value, editingId, ns.Id), null);
    }

    /// <summary>
    /// Base values for a new template: a euro symbol after the amount, DD/MM/YYYY dates, every size
    /// and scale at 1, centred header, footer and company details, and a left-aligned logo.
    /// Guid.Empty as the Id marks a template that is not yet saved.
    /// </summary>
    private static BillTemplate CreateBlankTemplate(Guid namespaceId)
    {
        return new BillTemplate
        {
            Id = Guid.Empty,
            NamespaceId = namespaceId,
            Name = string.Empty,
            CurrencyFormat = "€",
            CurrencySymbolAlignment = CurrencySymbolAlignment.Post,
            DateFormat = "DD/MM/YYYY",
            HeaderSize = 1f,
            FooterSize = 1f,
            DisplayItemImages = true,
            LogoScale = 1f,
            LineImageScale = 1f,
            LineItemScale = 1f,
            LogoAlignment = BillElementAlignment.Left,
            HeaderAlignment = BillElementAlignment.Center,
            FooterAlignment = BillElementAlignment.Center,
            SubFooterAlignment = BillElementAlignment.Center,
            CompanyDetailsAlignment = BillElementAlignment.Center,
            TaxName = "VAT",
            IsDefault = true,
        };
    }

    private BillTemplate CreateDefaultTemplate(Guid namespaceId, MetaOrgLegalInformation legal)
    {
        // ApplyLocalizedDefaults runs after the blank template is built and overrides its Name and
        // TaxName.
        var template = CreateBlankTemplate(namespaceId);
        template.IsDefault = true;
        template.CompanyName = legal.OrgName ?? string.Empty;
        ApplyLocalizedDefaults(template, legal);
        // BuildCompanyDetails keeps any non-blank SelfCompanyDetails already on the template and
        // generates the text only otherwise.
        template.SelfCompanyDetails = BuildCompanyDetails(legal, template.SelfCompanyDetails);
        return template;
    }

    /// <summary>
    /// Matching is exact on lower-case codes, so "FR" or an unknown code falls to the default case.
    /// Example: RegistrationCountry "es" with OrgName "Org" gives TaxName "IVA" and Name "Org
    /// (defecto)". A null OrgName leaves only the suffix, such as " (défaut)".
    /// </summary>
    private static void ApplyLocalizedDefaults(BillTemplate template, MetaOrgLegalInformation legal)
    {
        switch (legal.RegistrationCountry)
        {
            case "fr":
                template.TaxName = "TVA";
                template.Name = legal.OrgName + " (défaut)";
                break;
            case "ie":
                template.TaxName = "VAT";
                template.Name = legal.OrgName + " (default)";
                break;
            case "es":
                template.TaxName = "IVA";
                template.Name = legal.OrgName + " (defecto)";
                break;
            default:
                template.TaxName = "VAT";
                template.Name = legal.OrgName + " (default)";
                break;
        }
    }

    /// <summary>
    /// Only the first address is used. The organisation name and registration number are always
    /// written, even when null, which gives an empty line. The road, complement, upper-cased
    /// postal/city line and country are each written only when not blank.
    /// </summary>
    internal static string BuildCompanyDetails(MetaOrgLegalInformation legal, string? existing)
    {
        if (!string.IsNullOrWhiteSpace(existing))
        {
            return existing;
        }

        // With no address at all, the result holds only the name and registration lines.
        var address = legal.Addresses.FirstOrDefault();
        var builder = new StringBuilder();
        builder.AppendLine(legal.OrgName);
        builder.AppendLine(legal.RegistrationNumber);
        if (!string.IsNullOrWhiteSpace(address?.RoadName))
        {
            builder.AppendLine(address.RoadName);
        }

        if (!string.IsNullOrWhiteSpace(address?.Complement))
        {
            builder.AppendLine(address.Complement);
        }

        var cityLine = address?.GetPostalCityLine();
        if (!string.IsNullOrWhiteSpace(cityLine))
        {
            builder.AppendLine(cityLine.ToUpperInvariant());
        }

        if (!string.IsNullOrWhiteSpace(address?.Country))
        {
            builder.AppendLine(address.Country);
        }

        // TrimEnd removes the trailing newline left by the last AppendLine.
        return builder.ToString().TrimEnd();
    }

    private ClientLanguage ReadExportLanguage()
    {
        return _bootstrap.LocalStorage.TryGet<ClientLanguage>("BILL_LANG", out var stored)
            ? stored
            : _bootstrap.Session.Language;
    }

    /// <summary>
    /// Returns null for a payload that is not an object and for a missing or unparseable
    /// templateId. Guid.Empty is returned as is, and callers reject it themselves.
    /// </summary>
    private static Guid? RequireTemplateId(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            return null;
        }

        if (payload.Value.TryGetProperty("templateId", out var idProperty) &&
            Guid.TryParse(idProperty.GetString(), out var id))
        {
            return id;
        }

        return null;
    }

    private BridgeInvokeResponse OkWithDocument(string correlationId, byte[] bytes, string mime, string? fileName)
    {
        // Without an artifact store, the whole document goes inline as base64 with its mime type
        // and optional file name.
        if (_binaryArtifacts is null)
        {
            return Ok(
                correlationId,
                new
                {
                    documentBase64 = Convert.ToBase64String(bytes),
                    mime,
                    fileName,
                });
        }

        // The limit is 100 MiB, that is 104,857,600 bytes; a larger document is refused before
        // Store is called.
        if (bytes.Length > 100 * 1024 * 1024)
        {
            return Fail(correlationId, "Template preview exceeds maximum artifact size.");
        }

        try
        {
            var artifactId = _binaryArtifacts.Store(bytes, mime);
            return Ok(
                correlationId,
                new
                {
                    documentArtifactId = artifactId,
                    mime,
                    sizeBytes = bytes.Length,
                    fileName,
                });
        }
        catch (ArgumentException ex)
        {
            return Fail(correlationId, ex.Message);
        }
    }

    /// <summary>
    /// Serializes the anonymous payload with the shared bridge JSON options into a JsonElement and
    /// leaves Error null.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
    {
        return new BridgeInvokeResponse(
            correlationId,
            Ok: true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            Error: null);
    }

    /// <summary>
    /// A null, zero or negative debugCode gives a null payload; only a positive one is sent, as {
    /// debugCode }.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string? error, int? debugCode = null)
    {
        return new BridgeInvokeResponse(
            correlationId,
            Ok: false,
            Payload: debugCode is > 0
                ? JsonSerializer.SerializeToElement(new { debugCode }, ClientsV2BridgeJson.Options)
                : null,
            Error: error);
    }
}
