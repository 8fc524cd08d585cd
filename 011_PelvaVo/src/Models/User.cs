/*
 * Persisted user account that converts to and from the protobuf UserClass. Guid ids travel as
 * strings, an unset MetaOrgId becomes an empty string, and the login provider becomes an int.
 * Profile, MetaOrg and OrgPermissions are not carried in either direction.
 */
using ValnoNor.Proto;
using PelvaVo.Services;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class User
{
    [Key]
    public Guid Id { get; set; }

    [MaxLength(18)]
    public required string Username { get; set; }
    [MaxLength(100)]
    public required string Email { get; set; }
    [MaxLength(1000)]
    public required string Password { get; set; }
    public bool EmailVerified { get; set; }

    public Guid? MetaOrgId { get; set; }
    public MetaOrg? MetaOrg { get; set; }

    public List<Guid>? Roles { get; set; }
    public bool OrgActive { get; set; }
    /// <summary>How end-user interactive login is performed.</summary>
    [DefaultValue(UserPrimaryAuthorizationProvider.LocalPassword)]
    public required UserPrimaryAuthorizationProvider PrimaryAuthorizationProvider { get; set; }
    public UserProfile? Profile { get; set; }

    public List<ValnoNorPermissionType> OrgPermissions { get; set; } = [];

    public UserClass ToProto()
    {
        var protoUser = new UserClass()
        {
            Id = Id.ToString(),

            Username = Username,
            Email = Email,
            Password = Password,
            EmailVerified = EmailVerified,
            MetaOrgId = MetaOrgId is not null ? MetaOrgId.ToString()! : string.Empty,
            OrgActive = OrgActive,
            AuthProvider = (int)PrimaryAuthorizationProvider
        };

        // A null Roles list adds no roles, so the repeated field stays empty, and FromProto then
        // yields an empty list rather than null.
        if (Roles is not null)
        {
            protoUser.Roles.AddRange(Roles.Select(x => x.ToString()));
        }

        return protoUser;
    }

    /// <summary>
    /// A malformed Guid in Id, MetaOrgId or Roles makes Guid.Parse throw, while a whitespace-only
    /// MetaOrgId is read as no org. The AuthProvider cast is not checked against defined enum
    /// values.
    /// </summary>
    public static User FromProto(UserClass proto)
    {
        return new User
        {
            Id = Guid.Parse(proto.Id),
            Username = proto.Username,
            Email = proto.Email,
            Password = proto.Password,
            EmailVerified = proto.EmailVerified,

            MetaOrgId = !string.IsNullOrWhiteSpace(proto.MetaOrgId) ? Guid.Parse(proto.MetaOrgId) : null,
            Roles = proto.Roles.Select(Guid.Parse).ToList(),
            OrgActive = proto.OrgActive,
            PrimaryAuthorizationProvider = (UserPrimaryAuthorizationProvider)proto.AuthProvider!
        };
    }
}
