using System.Collections.Immutable;

namespace PelvaVo.Models.CvTemplates;

/// <summary>
/// A job entry; a null EndDate marks the current job.
/// </summary>
public interface IJobExperience
{
    /// <summary>
    /// The start date for this job.
    /// </summary>
    DateTime StartDate { get; set; }

    /// <summary>
    /// The end date for this job. If no end date is specified, this job is assumed the current job and implementations will use the text 'At Present'.
    /// </summary>
    DateTime? EndDate { get; set; }

    /// <summary>
    /// The notable/official job title for this job experience.
    /// Example: Software Manager.
    /// </summary>
    string Title { get; set; }

    /// <summary>
    /// The company/organization name that this job is tied too.
    /// </summary>
    string Company { get; set; }

    /// <summary>
    /// An optional link that goes to the company/organization webpage or HQ address.
    /// </summary>
    string? BackingUrl { get; set; }

    /// <summary>
    /// A description of this job's role in the company.
    /// Example: In charge of multiple projects within the company, overseeing and guiding multiple employees during the course of the projects.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Bullet points that further expand on the description.
    /// Example:
    /// Multitask responsibilities while meeting project deadlines. 
    /// Effective time management.
    /// </summary>
    ImmutableArray<string> BulletPoints { get; set; }

    /// <summary>
    /// A collection of things that were accomplished while employed for this job.
    /// </summary>
    ImmutableArray<string> Skills { get; set; }
}
