using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;
using PelvaVo.Services;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

/// <summary>
/// Indexed on UserId because profiles are looked up by their owning user.
/// </summary>
[Index(nameof(UserId))]
public class UserProfile
{
    [Key]
    public Guid Id { get; set; }

    public Guid UserId { get; set; }
    public User? User { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? ContactPhone { get; set; }
    public List<Guid> Roles { get; set; } = [];
    /// <summary>
    /// Defaults to the Unix epoch, not DateTime.MinValue, so an unset value still converts to a
    /// protobuf Timestamp.
    /// </summary>
    public DateTime DateCreated { get; set; } = DateTime.UnixEpoch;
    /// <summary>Persisted only after input validation. Null means unset (global fallback applies).</summary>
    public ClientLanguage? Language { get; set; }

    /// <summary>External HTTPS URL when using external image source.</summary>
    [MaxLength(2048)]
    public string? ProfilePictureUrl { get; set; }
    /// <summary>Set when a system-hosted profile file is linked from the user files area.</summary>
    public Guid? ProfilePictureFileId { get; set; }

    /// <summary>Calendar date only (UTC semantics at API boundaries). Optional until user edits profile.</summary>
    public DateOnly? DateOfBirth { get; set; }

    /// <summary>Creates <see cref="UserProfile"/> from protobuf.</summary>
    /// <param name="profileClass">Protobuf profile. WARNING! should be not null</param>
    /// <returns>Almost brand new <see cref="UserProfile"/> instance (id and creationTime should be set)</returns>
    public static UserProfile FromProto(ProfileClass profileClass)
    {
        // Guid.Parse throws if Id, UserId or any role is not a valid GUID.
        var profile = new UserProfile
        {
            Id = Guid.Parse(profileClass.Id),
            UserId = Guid.Parse(profileClass.UserId),
            FirstName = profileClass.FirstName,
            LastName = profileClass.LastName,
            ContactPhone = profileClass.ContactPhone,
            Roles = profileClass.Roles.Select(Guid.Parse).ToList(),
            DateCreated = profileClass.DateCreated.ToDateTime(),
            Language = profileClass.Language is { } langInt ? (ClientLanguage)langInt : null
        };
        // Without a timestamp DateOfBirth stays null instead of becoming a default date.
        if (profileClass.DateOfBirth != null)
        {
            profile.DateOfBirth = UserProfileDateOfBirth.FromUtcTimestamp(profileClass.DateOfBirth);
        }

        return profile;
    }

    /// <summary>Converts profile instance to protobuf counterpart.</summary>
    public ProfileClass ToProto(bool includeDateOfBirth = true)
    {
        var protoUser = new ProfileClass
        {
            Id = Id.ToString(),
            UserId = UserId.ToString(),
            FirstName = FirstName,
            LastName = LastName,
            ContactPhone = ContactPhone,
            DateCreated = Timestamp.FromDateTime(DateCreated),
            Language = Language is null ? (int?)null : (int)Language,
            ProfilePictureUrl = ProfilePictureUrl
        };
        // Roles is never null after construction, but this check guards against an explicit null
        // assignment.
        if (Roles != null)
        {
            protoUser.Roles.AddRange(Roles.Select(x => x.ToString()));
        }
        if (includeDateOfBirth && DateOfBirth.HasValue)
        {
            // Sent as midnight UTC so FromUtcTimestamp reads the same calendar day back.
            protoUser.DateOfBirth = UserProfileDateOfBirth.ToUtcMidnight(DateOfBirth.Value);
        }
        return protoUser;
    }
}
