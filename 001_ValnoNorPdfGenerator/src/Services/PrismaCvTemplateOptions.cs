using PelvaVo.Models.CvTemplates;
using PelvaVo.Services;

namespace ValnoNorPdfGenerator.Services
{
    /// <summary>
    /// Options of the Prisma CV template. Colours are hex strings; BackgroundImage is a file name under
    /// the template's asset folder, or null for no background picture.
    /// </summary>
    public sealed class PrismaCvTemplateOptions : ICvTemplateOptions
    {
        public ClientLanguage Language { get; init; }

        public CtTemplateType Type => CtTemplateType.Prisma;

        public string? BackgroundImage { get; init; }

        public string DesignColor { get; init; } = "#1B365D";

        public string FontAltColor { get; init; } = "#1B365D";
    }
}
