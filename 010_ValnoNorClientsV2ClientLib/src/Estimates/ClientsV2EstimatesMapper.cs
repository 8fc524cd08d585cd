/*
 * Turns estimate and estimate-template models into anonymous objects for a client, and turns JSON
 * drafts sent back by the client into new model instances. The Map methods only read the models
 * they are given. The Parse methods build models from a JsonElement through the private Read
 * helpers, which give null or zero when a property is absent or has the wrong JSON kind, and then
 * fill in defaults. The language helpers pick a ClientLanguage from a code string or from local
 * storage.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Estimates;

public static class ClientsV2EstimatesMapper
{
    /// <summary>
    /// The date is cut to a date-only string, and a missing Customer gives an empty name rather
    /// than null.
    /// </summary>
    public static object MapListingItem(CustomerEstimate estimate) => new
    {
        id = estimate.Id.ToString(),
        dateCreated = estimate.DateCreated.ToString("yyyy-MM-dd"),
        customerName = estimate.Customer?.DisplayNameGetter ?? string.Empty
    };

    public static object MapTemplateListItem(CustomerEstimateTemplate template) => new
    {
        id = template.Id.ToString(),
        friendlyName = template.FriendlyName
    };

    /// <summary>
    /// A Guid.Empty id is sent as null so the editor sees no id. Alignment is sent by enum name,
    /// the same form ParseTemplateDraft reads back, and a null footer becomes an empty string.
    /// </summary>
    public static object MapTemplateEditorTemplate(CustomerEstimateTemplate template) => new
    {
        id = template.Id == Guid.Empty ? (string?)null : template.Id.ToString(),
        friendlyName = template.FriendlyName,
        header = template.Header,
        currencyFormat = template.CurrencyFormat,
        currencySymbolAlignment = template.Alignment.ToString(),
        taxName = template.TaxName,
        footer = template.Footer ?? string.Empty,
        logoFileId = template.LogoFileId?.ToString(),
        signatureTemplate = template.SignatureTemplate,
        paragraphs = template.Paragraphs.Select(p => new { header = p.Header, text = p.Text }).ToList()
    };

    /// <summary>
    /// Each CurrencySymbolAlignment value is paired with its label in the session language. The
    /// language list is just the keys of the shared locale map.
    /// </summary>
    public static object MapEditorOptions(ClientsV2ClientBootstrap bootstrap)
    {
        var language = bootstrap.Session.Language;
        return new
        {
            currencyAlignments = Enum.GetValues<CurrencySymbolAlignment>()
                .Select(a => new { id = a.ToString(), label = a.GetLocalName(language) })
                .ToList(),
            languages = SharedConfigData.AvailableLanguagesLocaleMap.Keys.ToList()
        };
    }

    /// <summary>
    /// Unlike MapListingItem, dateCreated stays a DateTime, so the serializer picks its format. Tax
    /// schemes go out by name, matching what ParseEstimateDraft parses.
    /// </summary>
    public static object MapViewEstimate(CustomerEstimate estimate) => new
    {
        id = estimate.Id.ToString(),
        templateId = estimate.TemplateId.ToString(),
        namespaceId = estimate.NamespaceId.ToString(),
        customerId = estimate.CustomerId.ToString(),
        billId = estimate.BillId?.ToString(),
        dateCreated = estimate.DateCreated,
        customerName = estimate.Customer?.DisplayNameGetter ?? string.Empty,
        customerEmail = estimate.Customer?.Email ?? string.Empty,
        lineItems = estimate.LineItems.Select(li => new
        {
            productName = li.ProductName,
            productUnitPrice = li.ProductUnitPrice,
            count = li.Count,
            taxScheme = li.TaxScheme.ToString(),
            taxRate = li.TaxRate
        }).ToList()
    };

    public static object MapViewTemplateOption(CustomerEstimateTemplate template) => new
    {
        id = template.Id.ToString(),
        friendlyName = template.FriendlyName
    };

    /// <summary>
    /// A null existingId yields Guid.Empty. Absent fields fall back to "€" and Post alignment,
    /// while Footer and SignatureTemplate stay null.
    /// </summary>
    public static CustomerEstimateTemplate ParseTemplateDraft(JsonElement el, Guid? existingId, Guid namespaceId)
    {
        var t = new CustomerEstimateTemplate
        {
            Id = existingId ?? Guid.Empty,
            NamespaceId = namespaceId,
            FriendlyName = ReadString(el, "friendlyName") ?? string.Empty,
            Header = ReadString(el, "header") ?? string.Empty,
            CurrencyFormat = ReadString(el, "currencyFormat") ?? "€",
            Alignment = Enum.TryParse<CurrencySymbolAlignment>(ReadString(el, "currencySymbolAlignment"), out var align)
                ? align
                : CurrencySymbolAlignment.Post,
            TaxName = ReadString(el, "taxName") ?? string.Empty,
            Footer = ReadString(el, "footer"),
            Paragraphs = new List<EstimateTemplateParagraph>(),
            SignatureTemplate = ReadString(el, "signatureTemplate")
        };

        // The logo is set only for a parseable, non-empty Guid. LogoUrl is derived from that id,
        // so both are set together or neither is.
        if (el.TryGetProperty("logoFileId", out var logoProp)
            && Guid.TryParse(logoProp.GetString(), out var logoId)
            && logoId != Guid.Empty)
        {
            t.LogoFileId = logoId;
            t.LogoUrl = FileUriManager.GetImageFileUrl(logoId);
        }

        // Paragraphs keep the JSON array order and copy the template's Id, which is Guid.Empty for
        // a new template. A missing or non-array value leaves the list empty.
        if (el.TryGetProperty("paragraphs", out var paraProp) && paraProp.ValueKind == JsonValueKind.Array)
        {
            foreach (var p in paraProp.EnumerateArray())
            {
                t.Paragraphs.Add(new EstimateTemplateParagraph
                {
                    Id = Guid.Empty,
                    TemplateId = t.Id,
                    Header = ReadString(p, "header") ?? string.Empty,
                    Text = ReadString(p, "text") ?? string.Empty
                });
            }
        }

        return t;
    }

    /// <summary>
    /// An id that is absent or unparseable becomes Guid.Empty, or null for billId. DateCreated is
    /// always the current UTC time whatever the JSON holds, and Customer is left null, so only
    /// CustomerId links the customer.
    /// </summary>
    public static CustomerEstimate ParseEstimateDraft(JsonElement el, Guid namespaceId)
    {
        var e = new CustomerEstimate
        {
            Id = Guid.TryParse(ReadString(el, "id"), out var eid) ? eid : Guid.Empty,
            NamespaceId = namespaceId,
            TemplateId = Guid.TryParse(ReadString(el, "templateId"), out var tid) ? tid : Guid.Empty,
            CustomerId = Guid.TryParse(ReadString(el, "customerId"), out var cid) ? cid : Guid.Empty,
            BillId = Guid.TryParse(ReadString(el, "billId"), out var bid) ? bid : null,
            DateCreated = DateTime.UtcNow,
            Customer = null,
            LineItems = new List<CustomerEstimateLineItem>()
        };

        if (el.TryGetProperty("lineItems", out var liProp) && liProp.ValueKind == JsonValueKind.Array)
        {
            foreach (var li in liProp.EnumerateArray())
            {
                // Numbers must be JSON numbers. For example, "productUnitPrice": "12.5" as a
                // string gives 0, and a count of 2.5 fails TryGetInt32 and also gives 0. An
                // unknown taxScheme gives TaxIncludedInProduct.
                e.LineItems.Add(new CustomerEstimateLineItem
                {
                    Id = Guid.Empty,
                    EstimateId = e.Id,
                    ProductName = ReadString(li, "productName") ?? string.Empty,
                    ProductUnitPrice = ReadDecimal(li, "productUnitPrice"),
                    Count = ReadInt(li, "count"),
                    TaxScheme = Enum.TryParse<TaxScheme>(ReadString(li, "taxScheme"), out var ts) ? ts : TaxScheme.TaxIncludedInProduct,
                    TaxRate = ReadDecimal(li, "taxRate")
                });
            }
        }

        return e;
    }

    /// <summary>
    /// Enum.TryParse also accepts numeric strings, even ones that name no defined member; null or
    /// unknown names give English.
    /// </summary>
    public static ClientLanguage ParseLanguage(string code) =>
        Enum.TryParse<ClientLanguage>(code, out var lang) ? lang : ClientLanguage.English;

    /// <summary>
    /// The value stored under ESTIMATE_LANG wins, and the session language is used only when none
    /// can be read.
    /// </summary>
    public static ClientLanguage ReadStoredEstimateLanguage(ClientsV2ClientBootstrap bootstrap) =>
        bootstrap.LocalStorage.TryGet<ClientLanguage>("ESTIMATE_LANG", out var lang) ? lang : bootstrap.Session.Language;

    /// <summary>
    /// Only the String kind is read, so a JSON null, number or object all give null.
    /// </summary>
    private static string? ReadString(JsonElement el, string name) =>
        el.TryGetProperty(name, out var p) && p.ValueKind == JsonValueKind.String ? p.GetString() : null;

    /// <summary>
    /// This also gives 0 when the number does not fit a decimal.
    /// </summary>
    private static decimal ReadDecimal(JsonElement el, string name) =>
        el.TryGetProperty(name, out var p) && p.ValueKind == JsonValueKind.Number && p.TryGetDecimal(out var d) ? d : 0;

    /// <summary>
    /// This also gives 0 for fractional or out-of-range numbers.
    /// </summary>
    private static int ReadInt(JsonElement el, string name) =>
        el.TryGetProperty(name, out var p) && p.ValueKind == JsonValueKind.Number && p.TryGetInt32(out var i) ? i : 0;
}
