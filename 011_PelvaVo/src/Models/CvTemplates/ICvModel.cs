using System.Collections.Immutable;

namespace PelvaVo.Models.CvTemplates;

/// <summary>
/// Data rendered into a CV template; options such as language are supplied separately.
/// </summary>
public interface ICvModel
{
    /// <summary>
    /// The current job title that this person has.
    /// </summary>
    string JobTitle { get; set; }

    /// <summary>
    /// The company name that is posted on top of the cv.
    /// </summary>
    string CompanyName { get; set; }

    /// <summary>
    /// The users full name
    /// </summary>
    string FullName { get; set; }

    /// <summary>
    /// User age.
    /// </summary>
    int Age { get; set; }

    /// <summary>
    /// User Email.
    /// </summary>
    string Email { get; set; }

    /// <summary>
    /// The user's phone number.
    /// </summary>
    string Phone { get; set; }

    /// <summary>
    /// The user's address.
    /// </summary>
    string Address { get; set; }

    /// <summary>
    /// A quick introduction regarding the position that this person is applying to.
    /// Example: I'd like to introduce myself as a candidate for this position. I've been studying and working as an engineer for the past three years and can't wait to apply some of my skills to this ground-breaking company.
    /// </summary>
    string Introduction { get; set; }

    /// <summary>
    /// User profile picture. If null, no picture will be used.
    /// </summary>
    string? PhotoFilePath { get; set; }

    /// <summary>
    /// A list of the languages that user can talk.
    /// Example:
    /// English
    /// German
    /// </summary>
    ImmutableArray<string> KnownLanguages { get; set; }

    /// <summary>
    /// The user's work experience.
    /// </summary>
    ImmutableArray<IJobExperience> JobExperience { get; set; }

    /// <summary>
    /// Certifications, courses or other trackable milestones that aren't direct job experience.
    /// </summary>
    ImmutableArray<IAdditionalExperience> AdditionalExperience { get; set; }

    /// <summary>
    /// A collection of skills that this user has.
    /// Example: "Adobe Photoshop": "Amazing"
    /// Example: "C#": "Instructor"
    /// </summary>
    ImmutableArray<(string Key, string Value)> BasicSkills { get; set; }

    /// <summary>
    /// Text for the CV footer.
    /// </summary>
    string FooterMessage { get; set; }
}
