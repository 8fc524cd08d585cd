using System.Collections.Immutable;

namespace PelvaVo.Models.CvTemplates;

/// <summary>
/// One non-job CV entry such as a course or certification.
/// </summary>
public interface IAdditionalExperience
{
    /// <summary>
    /// This can be a certification, course or other milestone.
    /// </summary>
    string Title { get; set; }

    /// <summary>
    /// Can be when this certification was achieved or when this job or course was held.
    /// </summary>
    DateTime? RelevantDate { get; set; }

    /// <summary>
    /// A short summary of this work experience.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Immutable array; a default value has no backing array until it is assigned.
    /// </summary>
    ImmutableArray<string> Skills { get; set; }
}
