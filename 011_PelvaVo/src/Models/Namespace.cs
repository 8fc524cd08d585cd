/*
 * Entity for a namespace that belongs to a MetaOrg and an owner user. It holds a display name of 1
 * to 32 characters, a time zone, tax defaults, a default role id, roles and a client language. EF
 * Core indexes MetaOrgId, OwnerUserId and DisplayName, none of them unique. ToProto and FromProto
 * map it to NamespaceClass, with the tax scheme sent as its int value and the tax rate as text
 * under Formats.DecimalFormat.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ValnoNor.Proto;

using PelvaVo.ResourceRepositories;
using PelvaVo.Services;

using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

[Index(nameof(MetaOrgId))]
[Index(nameof(OwnerUserId))]
[Index(nameof(DisplayName))]
public class Namespace
{
    [Key]
    public Guid Id { get; set; }

    public required Guid MetaOrgId { get; set; }
    public MetaOrg? MetaOrg { get; set; }

    public required Guid OwnerUserId { get; set; }

    [MinLength(1)]
    [MaxLength(32)]
    public required string DisplayName { get; set; }

    public string? TimeZoneId { get; set; }

    /// <summary>
    /// DefaultValue is metadata only. A Namespace built in code without setting these holds
    /// default(TaxScheme) and a tax rate of 0.
    /// </summary>
    [DefaultValue(TaxScheme.TaxIncludedInProduct)]
    public TaxScheme DefaultTaxScheme { get; set; }

    [DefaultValue(20)]
    public decimal DefaultTaxRate { get; set; }

    public Guid? DefaultRoleId { get; set; }

    public List<NamespaceRole> Roles { get; set; } = [];

    public ClientLanguage DefaultClientLanguage { get; set; }

    /// <summary>
    /// Roles and DefaultClientLanguage are not carried in the message.
    /// </summary>
    public NamespaceClass ToProto()
    {
        return new NamespaceClass
        {
            Id = Id.ToString(),
            MetaOrgId = MetaOrgId.ToString(),
            OwnerId = OwnerUserId.ToString(),
            DisplayName = DisplayName,
            TimezoneId = TimeZoneId,
            DefaultTaxScheme = (int)DefaultTaxScheme,
            DefaultTaxRate = DefaultTaxRate.ToString(Formats.DecimalFormat),
            DefaultRoleId = DefaultRoleId?.ToString()
        };
    }

    /// <summary>
    /// Roles comes back empty and DefaultClientLanguage at its default. The tax scheme int is cast
    /// without a range check.
    /// </summary>
    public static Namespace FromProto(
    NamespaceClass proto
)
    {
        return new Namespace
        {
            Id = Guid.Parse(proto.Id),
            MetaOrgId = Guid.Parse(proto.MetaOrgId),
            OwnerUserId = Guid.Parse(proto.OwnerId),
            DisplayName = proto.DisplayName,
            TimeZoneId = proto.TimezoneId,
            DefaultTaxScheme = (TaxScheme)proto.DefaultTaxScheme,
            DefaultTaxRate = decimal.Parse(proto.DefaultTaxRate, Formats.DecimalFormat),
            DefaultRoleId = proto.DefaultRoleId is not null ? Guid.Parse(proto.DefaultRoleId) : null
        };
    }
}
