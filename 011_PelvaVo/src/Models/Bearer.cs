/*
 * Holds an issued bearer token for a user and converts it to and from the BearerClass protobuf
 * message, writing ids as strings and the issue date as a Timestamp.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;

namespace PelvaVo.Models;

public record Bearer {
    [Key] public Guid Id { get; set; }

    public required Guid UserId { get; set; }

    public Guid OrgId { get; set; }

    public required string Token { get; set; }
    public required DateTime DateIssued { get; set; }

    public OAuthClient? SubApp { get; set; }

    /// <summary>
    /// SubApp is sent as its enum number, or null when it is unset.
    /// </summary>
    public BearerClass ToProto() {
        return new BearerClass() {
            Id = this.Id.ToString(),
            UserId = this.UserId.ToString(),
            OrgId = this.OrgId.ToString(),
            Token = this.Token,
            DateIssued = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(this.DateIssued),
            SubApp = this.SubApp == null ? (int?)null : (int)this.SubApp
        };
    }
    /// <summary>
    /// Guid.Parse throws on a malformed Id or UserId. A null OrgId becomes Guid.Empty, and
    /// BearerSubApp.FromWire turns an undefined sub-app number into null.
    /// </summary>
    public static Bearer FromProto(BearerClass bearerClass) {
        return new Bearer() {
            Id = Guid.Parse(bearerClass.Id),
            UserId = Guid.Parse(bearerClass.UserId),
            Token = bearerClass.Token,
            DateIssued = bearerClass.DateIssued.ToDateTime(),
            OrgId = bearerClass.OrgId == null ? Guid.Empty : Guid.Parse(bearerClass.OrgId),
            SubApp = BearerSubApp.FromWire(bearerClass.SubApp),
        };
    }
}
