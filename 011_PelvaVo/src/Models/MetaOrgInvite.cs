/*
 * EF Core entity for an email invitation to join an organisation, with an optional default role,
 * indexed by organisation and by email. It maps to and from protobuf. InviteMessage is written to
 * and read from the proto's InviterName field, so both directions must keep that pairing.
 */
using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

[Index(nameof(OrgId))]
[Index(nameof(Email))]
public class MetaOrgInvite
{
    public MetaOrgInviteClass ToProto()
    {
        var proto = new MetaOrgInviteClass();
        proto.Id = Id.ToString();
        // Timestamp.FromDateTime requires Date to have Utc kind; it is not normalised here.
        proto.Date = Timestamp.FromDateTime(Date);
        proto.Email = Email;
        proto.InviterName = InviteMessage;
        proto.OrgId = OrgId.ToString();
        proto.DefaultRoleId = DefaultRoleId?.ToString();
        return proto;
    }

    public static MetaOrgInvite FromProto(MetaOrgInviteClass proto)
    {
        return new MetaOrgInvite
        {
            Id = Guid.Parse(proto.Id),
            Date = proto.Date.ToDateTime(),
            Email = proto.Email,
            InviteMessage = proto.InviterName,
            OrgId = Guid.Parse(proto.OrgId),
            DefaultRoleId = proto.DefaultRoleId != null ? Guid.Parse(proto.DefaultRoleId) : null
        };
    }

    [Key] public Guid Id { get; set; }

    public required DateTime Date { get; set; }
    public required string Email { get; set; }
    public required string InviteMessage { get; set; }
    public required Guid OrgId { get; set; }
    public MetaOrg? Org { get; set; }
    public required Guid? DefaultRoleId { get; set; }
    public NamespaceRole? DefaultRole { get; set; }
}
