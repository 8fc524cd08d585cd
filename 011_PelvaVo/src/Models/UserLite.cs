/*
 * Compact user view converted to and from the protobuf UserLiteClass. It carries roles, org
 * permissions as ints and an optional full name, and unlike User it holds no password or
 * verification flag.
 */
using ValnoNor.Proto;
using PelvaVo.Services;

namespace PelvaVo.Models;

/// <summary>
/// Lightweight user representation, that has family role permissions calculated with arbitrary org context.
/// Note: arbitrary org context has to do with multi-orgs
/// </summary>
public class UserLite
{
    public required Guid Id { get; set; }
    public required String Username { get; set; }
    public required String Email { get; set; }
    public required Guid? MetaOrgId { get; set; }
    public required List<Guid> Roles { get; set; }
    public required List<ValnoNorPermissionType> OrgPermissions { get; set; }

    public String? FullName { get; set; }

    /// <summary>
    /// A null MetaOrgId becomes an empty string through Nullable ToString, which FromProto reads
    /// back as null through its IsNullOrWhiteSpace check.
    /// </summary>
    public UserLiteClass ToProto()
    {
        return new UserLiteClass()
        {
            Id = Id.ToString(),
            Username = Username,
            Email = Email,
            MetaOrgId = MetaOrgId.ToString(),
            Roles = {Roles.Select(x => x.ToString())},
            OrgPermissions = { OrgPermissions.Cast<int>() },
            FullName = FullName
        };
    }

    /// <summary>
    /// Permission ints are cast back without checking that they are defined enum values, and
    /// malformed Id or role strings throw in Guid.Parse.
    /// </summary>
    public static UserLite FromProto(UserLiteClass proto)
    {
        return new UserLite()
        {
            Id = Guid.Parse(proto.Id),
            Username = proto.Username,
            Email = proto.Email,
            MetaOrgId = !string.IsNullOrWhiteSpace(proto.MetaOrgId) ? Guid.Parse(proto.MetaOrgId) : null,
            Roles = proto.Roles.Select(Guid.Parse).ToList(),
            OrgPermissions = proto.OrgPermissions.Select(x => (ValnoNorPermissionType)x).ToList(),
            FullName = proto.FullName
        };
    }
}
