using PelvaVo.Services;

namespace PelvaVo.Models.CvTemplates;

/// <summary>
/// Type is get-only so each options implementation fixes its template.
/// </summary>
public interface ICvTemplateOptions
{
    /// <summary>
    /// Generate a CV using this language.
    /// </summary>
    ClientLanguage Language { get; init; }
    
    /// <summary>
    /// Types are unique identifiers for each template. For most CV models, models and templates are usually coupled so type must exist in this interface and not the model.
    /// </summary>
    CtTemplateType Type { get; }
}
