/*
 * Parses the CV request payload into an in-memory CV model, Prisma template options and an
 * optional base64 photo for the PDF generator. Missing or wrongly typed fields fall back to empty
 * strings, empty arrays, zero or null rather than failing. An InvalidOperationException or
 * FormatException raised while reading, such as from an unparseable date, becomes the "not valid"
 * error.
 */
using System.Collections.Immutable;
using System.Text.Json;
using PelvaVo.Models.CvTemplates;
using PelvaVo.Services;
using PelvaVo.Types;
using ValnoNorPdfGenerator.Services;

namespace ValnoNor.ClientsV2.DesktopBridge.Tools;

/// <summary>
/// Reads a <c>cvGenerator.preview/exportPdf</c> payload: <c>{ model, options, photoBase64 }</c>.
/// model holds the CV fields in camelCase (jobExperience, additionalExperience, basicSkills as
/// {key, value}); options names the language and the Prisma colours.
/// </summary>
public static class ClientsV2CvGeneratorMapper
{
    public static Result<(ICvModel Model, ICvTemplateOptions Options, string? PhotoBase64), string> ParseRequest(JsonElement payload)
    {
        // A payload or model that is not an object is rejected before any field is read.
        if (payload.ValueKind != JsonValueKind.Object
            || !payload.TryGetProperty("model", out var m)
            || m.ValueKind != JsonValueKind.Object)
            return new("CV model is required.");

        try
        {
            // Age takes a whole JSON number, and a fractional one such as 30.5 gives 0. A string
            // such as "30" makes TryGetInt32 throw InvalidOperationException, which ends in the
            // "not valid" error. A skill pair with a missing key or value gets "" for it.
            var model = new CvModel
            {
                FullName = Str(m, "fullName"),
                JobTitle = Str(m, "jobTitle"),
                CompanyName = Str(m, "companyName"),
                Age = m.TryGetProperty("age", out var age) && age.TryGetInt32(out var a) ? a : 0,
                Email = Str(m, "email"),
                Phone = Str(m, "phone"),
                Address = Str(m, "address"),
                Introduction = Str(m, "introduction"),
                FooterMessage = Str(m, "footerMessage"),
                KnownLanguages = Strings(m, "knownLanguages"),
                BasicSkills = Items(m, "basicSkills").Select(s => (Str(s, "key"), Str(s, "value"))).ToImmutableArray(),
                JobExperience = Items(m, "jobExperience").Select(j => (IJobExperience)new Job
                {
                    // A job with a missing or empty startDate gets DateTime.MinValue, while a
                    // missing endDate stays null.
                    Title = Str(j, "title"),
                    Company = Str(j, "company"),
                    BackingUrl = NullableStr(j, "backingUrl"),
                    Description = Str(j, "description"),
                    StartDate = Date(j, "startDate") ?? DateTime.MinValue,
                    EndDate = Date(j, "endDate"),
                    BulletPoints = Strings(j, "bulletPoints"),
                    Skills = Strings(j, "skills"),
                }).ToImmutableArray(),
                AdditionalExperience = Items(m, "additionalExperience").Select(x => (IAdditionalExperience)new Additional
                {
                    Title = Str(x, "title"),
                    RelevantDate = Date(x, "relevantDate"),
                    Description = Str(x, "description"),
                    Skills = Strings(x, "skills"),
                }).ToImmutableArray(),
            };

            // When options is absent or not an object, o is the default JsonElement. NullableStr
            // checks for an object first, so each option then reads as null.
            var o = payload.TryGetProperty("options", out var opt) && opt.ValueKind == JsonValueKind.Object ? opt : default;
            // Enum.TryParse ignores case and gives false for null or unknown text, which selects
            // English. It also accepts a numeric string, even one matching no named value.
            var language = Enum.TryParse<ClientLanguage>(NullableStr(o, "language"), true, out var lang) ? lang : ClientLanguage.English;
            // Used only to read the default colours. BackgroundImage has no fallback and stays
            // null when not given.
            var defaults = new PrismaCvTemplateOptions();
            var options = new PrismaCvTemplateOptions
            {
                Language = language,
                BackgroundImage = NullableStr(o, "backgroundImage"),
                DesignColor = NullableStr(o, "designColor") ?? defaults.DesignColor,
                FontAltColor = NullableStr(o, "fontAltColor") ?? defaults.FontAltColor,
            };

            // photoBase64 is read from the top level of the payload, not from model, and the
            // model's PhotoFilePath is left null.
            return new((model, options, NullableStr(payload, "photoBase64")));
        }
        catch (Exception ex) when (ex is InvalidOperationException or FormatException)
        {
            return new("CV model is not valid.");
        }
    }

    /// <summary>
    /// Gives null when el is not an object, the property is missing, or its value is not a JSON
    /// string, so a number or JSON null also yields null.
    /// </summary>
    private static string? NullableStr(JsonElement el, string name) =>
        el.ValueKind == JsonValueKind.Object && el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()
            : null;

    private static string Str(JsonElement el, string name) => NullableStr(el, name) ?? string.Empty;

    /// <summary>
    /// Missing or empty text gives null. Other text is parsed in the invariant culture, so
    /// "2021-03-01" gives 1 March 2021, and unparseable text throws FormatException, caught in
    /// ParseRequest.
    /// </summary>
    private static DateTime? Date(JsonElement el, string name) =>
        NullableStr(el, name) is { Length: > 0 } s ? DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : null;

    /// <summary>
    /// Skips non-object entries. el must itself be an object, as the model passed here is, since
    /// TryGetProperty throws InvalidOperationException otherwise.
    /// </summary>
    private static IEnumerable<JsonElement> Items(JsonElement el, string name) =>
        el.TryGetProperty(name, out var arr) && arr.ValueKind == JsonValueKind.Array
            ? arr.EnumerateArray().Where(i => i.ValueKind == JsonValueKind.Object).ToList()
            : [];

    /// <summary>
    /// Keeps only string entries, so ["a", 1, null, "b"] gives ["a", "b"]. A missing or non-array
    /// property gives an empty array.
    /// </summary>
    private static ImmutableArray<string> Strings(JsonElement el, string name) =>
        el.TryGetProperty(name, out var arr) && arr.ValueKind == JsonValueKind.Array
            ? arr.EnumerateArray().Where(i => i.ValueKind == JsonValueKind.String).Select(i => i.GetString()!).ToImmutableArray()
            : [];

    private sealed class CvModel : ICvModel
    {
        public string JobTitle { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string FullName { get; set; } = "";
        public int Age { get; set; }
        public string Email { get; set; } = "";
        public string Phone { get; set; } = "";
        public string Address { get; set; } = "";
        public string Introduction { get; set; } = "";
        public string? PhotoFilePath { get; set; }
        public ImmutableArray<string> KnownLanguages { get; set; } = [];
        public ImmutableArray<IJobExperience> JobExperience { get; set; } = [];
        public ImmutableArray<IAdditionalExperience> AdditionalExperience { get; set; } = [];
        public ImmutableArray<(string Key, string Value)> BasicSkills { get; set; } = [];
        public string FooterMessage { get; set; } = "";
    }

    private sealed class Job : IJobExperience
    {
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Title { get; set; } = "";
        public string Company { get; set; } = "";
        public string? BackingUrl { get; set; }
        public string Description { get; set; } = "";
        public ImmutableArray<string> BulletPoints { get; set; } = [];
        public ImmutableArray<string> Skills { get; set; } = [];
    }

    private sealed class Additional : IAdditionalExperience
    {
        public string Title { get; set; } = "";
        public DateTime? RelevantDate { get; set; }
        public string Description { get; set; } = "";
        public ImmutableArray<string> Skills { get; set; } = [];
    }
}
