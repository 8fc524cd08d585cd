/*
 * Sets the QuestPDF license and the locale language, then picks a CV template engine from the
 * concrete options type; callers await BuildDocumentAsync for a document or an error string.
 */
using PelvaVo.Models.CvTemplates;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNorPdfGenerator.Services
{
    public interface ICvTemplateEngine
    {
        public static ICvTemplateEngine BuildEngine(ICvModel model, ICvTemplateOptions options, ICtLogger logger)
        {
            //Set this IMMEDIATELY
            QuestPDF.Settings.License = QuestPDF.Infrastructure.LicenseType.Community;
            
            var loc = new LocaleService(); //Lang service for string templates
            loc.CurrentLanguage = options.Language;
            // Only PrismaCvTemplateOptions is handled; any other options type throws
            // ArgumentOutOfRangeException.
            var engine = options switch
            {
                PrismaCvTemplateOptions prismaOpts => new PrismaCvTemplateEngine(model, prismaOpts, loc.Repo, logger),
                _ => throw new ArgumentOutOfRangeException(nameof(options), options, null)
            };

            return engine;
        }

        Task<Result<QuestPDF.Fluent.Document, string>> BuildDocumentAsync();
    }
}
