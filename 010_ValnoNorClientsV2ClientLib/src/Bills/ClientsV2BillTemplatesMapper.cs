/*
 * Shapes bill-template data for the template list and editor screens, and turns the editor's
 * posted JSON back into a BillTemplate. The mapping methods return anonymous objects in which each
 * enum field is written as its member name through ToString. ParseTemplateDraft reads those names
 * back with the case-insensitive ParseEnum, so values the editor receives can be posted back
 * unchanged. The private readers treat an absent property, or one of the wrong JSON kind, as
 * missing and return null or the caller's fallback. No state is shared between calls: the static
 * option arrays are copied into fresh lists on each MapEditorOptions call.
 */
using System;
using System.Linq;
using System.Text.Json;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// Stateless shapers for the bill-templates screens (list and editor).
/// </summary>
public static class ClientsV2BillTemplatesMapper
{
	/// <summary>Preset date formats offered by the editor.</summary>
	public static readonly string[] DateFormatOptions = ["DD/MM/YYYY", "MM/DD/YYYY", "YYYY/MM/DD"];

	/// <summary>Selectable logo/line-image scales.</summary>
	public static readonly float[] ScaleOptions = [0.8f, 0.9f, 1f, 1.1f, 1.2f];

	/// <summary>Placeholder company-details snippet.</summary>
	public const string ExampleCompanyDetails = "Entity ValnoNor SARL\r\nSIREN: 123 456 789\r\n240 Rue des Champs Élysées\r\n75017 PARIS\r\nFrance\r\n---\r\nMobile: +33 000000000 / Fixe: +33 111111111\r\nEmail: contact@example.com";

	/// <summary>View-model projection of a list row.</summary>
	public static object MapTemplateListItem(BillTemplate template) =>
		new
		{
			id = template.Id.ToString(),
			name = template.Name,
			companyName = template.CompanyName ?? string.Empty,
			isDefault = template.IsDefault
		};

	/// <summary>The selectable-options catalogue for the editor form.</summary>
	public static object MapEditorOptions(ClientsV2ClientBootstrap bootstrap)
	{
		// The session language localizes only the alignment and currency-alignment labels; the
		// language options use the parameterless GetLocalName.
		ClientLanguage language = bootstrap.Session.Language;

		// Each option pairs value, the enum member name that ParseEnum accepts on the way back,
		// with a display label. Enum.GetValues lists members in order of their underlying values.
		return new
		{
			languageOptions = SharedConfigData.AvailableLanguages
				.Select(l => new { value = l.ToString(), label = l.GetLocalName() })
				.ToList(),
			dateFormatOptions = DateFormatOptions.ToList(),
			scaleOptions = ScaleOptions.ToList(),
			alignmentOptions = Enum.GetValues<BillElementAlignment>()
				.Select(a => new { value = a.ToString(), label = a.GetLocalName(language) })
				.ToList(),
			currencyAlignmentOptions = Enum.GetValues<CurrencySymbolAlignment>()
				.Select(a => new { value = a.ToString(), label = a.GetLocalName(language) })
				.ToList(),
			decorativeHeaders = BillTemplateIncludedDecorativeTexts.HeaderLocaleKeys.ToList(),
			decorativeFooters = BillTemplateIncludedDecorativeTexts.FooterLocaleKeys.ToList()
		};
	}

	/// <summary>The editor form's initial values. Enum props round-trip as the enum's own name.</summary>
	public static object MapEditorTemplate(BillTemplate template) =>
		new
		{
			id = template.Id == Guid.Empty ? null : template.Id.ToString(),
			name = template.Name,
			companyName = template.CompanyName ?? string.Empty,
			selfCompanyDetails = template.SelfCompanyDetails ?? string.Empty,
			dateFormat = template.DateFormat ?? "DD/MM/YYYY",
			currencyFormat = template.CurrencyFormat,
			currencySymbolAlignment = template.CurrencySymbolAlignment.ToString(),
			taxName = template.TaxName ?? string.Empty,
			header = template.Header ?? string.Empty,
			headerSize = template.HeaderSize,
			footer = template.Footer ?? string.Empty,
			footerSize = template.FooterSize,
			subFooter = template.SubFooter ?? string.Empty,
			displayItemImages = template.DisplayItemImages,
			logoScale = template.LogoScale,
			lineImageScale = template.LineImageScale,
			lineItemScale = template.LineItemScale,
			logoAlignment = template.LogoAlignment.ToString(),
			headerAlignment = template.HeaderAlignment.ToString(),
			footerAlignment = template.FooterAlignment.ToString(),
			subFooterAlignment = template.SubFooterAlignment.ToString(),
			companyDetailsAlignment = template.CompanyDetailsAlignment.ToString(),
			logoMediaId = template.LogoMediaId?.ToString(),
			isDefault = template.IsDefault
		};

	/// <summary>Parses the posted edit model's JSON into a domain <see cref="BillTemplate"/>: a present <paramref name="existingId"/> is an edit
	/// (Id preserved), absent is a create (Id=Empty).</summary>
	public static BillTemplate ParseTemplateDraft(JsonElement el, Guid? existingId, Guid namespaceId)
	{
		// Defaults match what MapEditorTemplate shows for an empty template, such as DateFormat
		// "DD/MM/YYYY" and scales of 1f. Name falls back to an empty string, while the other text
		// fields stay null when absent. CompanyNameSize is always 1f and is not read from the
		// JSON. As a worked example, {"headerSize":"1.2"} carries a string rather than a number,
		// so HeaderSize becomes 1f.
		var draft = new BillTemplate
		{
			Id = existingId ?? Guid.Empty,
			NamespaceId = namespaceId,
			Name = ReadString(el, "name") ?? string.Empty,
			CompanyName = ReadString(el, "companyName"),
			SelfCompanyDetails = ReadString(el, "selfCompanyDetails"),
			DateFormat = ReadString(el, "dateFormat") ?? "DD/MM/YYYY",
			CurrencyFormat = ReadString(el, "currencyFormat") ?? "€",
			CurrencySymbolAlignment = ParseEnum(el, "currencySymbolAlignment", CurrencySymbolAlignment.Post),
			TaxName = ReadString(el, "taxName"),
			Header = ReadString(el, "header"),
			HeaderSize = ReadFloat(el, "headerSize", 1f),
			Footer = ReadString(el, "footer"),
			FooterSize = ReadFloat(el, "footerSize", 1f),
			SubFooter = ReadString(el, "subFooter"),
			DisplayItemImages = ReadBool(el, "displayItemImages", true),
			LogoScale = ReadFloat(el, "logoScale", 1f),
			LineImageScale = ReadFloat(el, "lineImageScale", 1f),
			LineItemScale = ReadFloat(el, "lineItemScale", 1f),
			LogoAlignment = ParseEnum(el, "logoAlignment", BillElementAlignment.Left),
			HeaderAlignment = ParseEnum(el, "headerAlignment", BillElementAlignment.Center),
			FooterAlignment = ParseEnum(el, "footerAlignment", BillElementAlignment.Center),
			SubFooterAlignment = ParseEnum(el, "subFooterAlignment", BillElementAlignment.Center),
			CompanyDetailsAlignment = ParseEnum(el, "companyDetailsAlignment", BillElementAlignment.Center),
			CompanyNameSize = 1f
		};
		// LogoMediaId is assigned only when the property holds text that parses as a Guid. An
		// empty string or a JSON null fails Guid.TryParse and leaves the property as BillTemplate
		// initialized it.
		if (el.TryGetProperty("logoMediaId", out JsonElement mediaIdEl) && Guid.TryParse(mediaIdEl.GetString(), out Guid mediaId))
		{
			draft.LogoMediaId = mediaId;
		}
		return draft;
	}

	/// <summary>An export's target culture, by code. Falls back to the default language when the code is unknown.</summary>
	public static ClientLanguage ParseExportLanguage(string code) =>
		Enum.TryParse(code, ignoreCase: true, out ClientLanguage lang) ? lang : ClientLanguage.French;

	/// <summary>
	/// Returns null for an absent property, a JSON null or a non-string value such as 42, which
	/// lets the caller's ?? default take over.
	/// </summary>
	private static string? ReadString(JsonElement el, string property) =>
		el.TryGetProperty(property, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;

	/// <summary>
	/// Only a JSON number is read, so a quoted "1.1" gives the fallback and not 1.1.
	/// </summary>
	private static float ReadFloat(JsonElement el, string property, float fallback) =>
		el.TryGetProperty(property, out JsonElement value) && value.ValueKind == JsonValueKind.Number && value.TryGetSingle(out float result) ? result : fallback;

	/// <summary>
	/// Only the literals true and false count. The string "true" or the number 1 gives the
	/// fallback.
	/// </summary>
	private static bool ReadBool(JsonElement el, string property, bool fallback) =>
		el.TryGetProperty(property, out JsonElement value) && (value.ValueKind is JsonValueKind.True or JsonValueKind.False) ? value.GetBoolean() : fallback;

	/// <summary>
	/// Matching ignores case, so "left" parses to Left. Enum.TryParse also accepts a numeric
	/// string, which is taken as the underlying value. A non-string value or a name that does not
	/// match gives the fallback.
	/// </summary>
	private static TEnum ParseEnum<TEnum>(JsonElement el, string property, TEnum fallback) where TEnum : struct, Enum =>
		el.TryGetProperty(property, out JsonElement value) && value.ValueKind == JsonValueKind.String && Enum.TryParse(value.GetString(), ignoreCase: true, out TEnum result) ? result : fallback;
}
