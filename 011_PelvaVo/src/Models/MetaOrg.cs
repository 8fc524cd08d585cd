/*
 * EF Core entity for an organisation: owner, admin user ids, language, currency, data settings and
 * navigations to its subscription, legal details, payment methods, credits, namespaces and users.
 * ToProto and FromProto carry only the id fields, creation date, admins, language, currency, data
 * settings and bill id prefix. FriendlyName, HasMetadata, LastBillIdContextCheck and every
 * navigation are left out, so a round trip through protobuf resets them to their defaults.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using PelvaVo.Data;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace PelvaVo.Models;

[Index(nameof(Admins))]
public class MetaOrg
{
    public ValnoNor.Proto.MetaOrgClass ToProto()
    {
        return new ValnoNor.Proto.MetaOrgClass
        {
            Id = Id.ToString(), OwnerUserId = OwnerUserId.ToString(),
            DateCreated = Timestamp.FromDateTime(DateCreated),
            Admins = { Admins.Select(x => x.ToString()) }, DefaultLanguage = (int)DefaultLanguage,
            Currency = (int)Currency, DataSettings = new ValnoNor.Proto.MetaOrgDataSettingsClass
            {
                DefaultStrayFilePrivacyMode = (int)DataSettings.DefaultStrayFilePrivacyMode
            }, BillIdPrefix = BillIdPrefix
        };
    }

    /// <summary>
    /// Guid.Parse throws on malformed ids or admin entries. The message must also carry
    /// DataSettings, since its mode is read without a null check.
    /// </summary>
    public static MetaOrg FromProto(ValnoNor.Proto.MetaOrgClass proto)
    {
        return new MetaOrg
        {
            Id = Guid.Parse(proto.Id),
            OwnerUserId = Guid.Parse(proto.OwnerUserId),
            DateCreated = proto.DateCreated.ToDateTime(),
            Admins = proto.Admins.Select(Guid.Parse).ToList(),
            DefaultLanguage = (ClientLanguage)proto.DefaultLanguage,
            Currency = (Currency)proto.Currency,
            DataSettings = new MetaOrgDataSettings
            {
                DefaultStrayFilePrivacyMode = (StrayFilePrivacyMode)proto.DataSettings.DefaultStrayFilePrivacyMode
            },
            BillIdPrefix = proto.BillIdPrefix
        };
    }

    [Key] public Guid Id { get; set; }
    public required Guid OwnerUserId { get; set; }
    public required DateTime DateCreated { get; set; }
    /// <summary>
    /// Admins and every collection navigation below start empty, so callers can add to them without
    /// null checks.
    /// </summary>
    public List<Guid> Admins { get; set; } = new();
    public ClientLanguage DefaultLanguage { get; set; }

    [DefaultValue(Currency.EUR)] public Currency Currency { get; set; }
    public string? FriendlyName { get; set; }
    [MaxLength(5)] public string? BillIdPrefix { get; set; }
    public bool HasMetadata { get; set; }
    public required MetaOrgDataSettings DataSettings { get; set; }
    public MetaOrgMetadata? MetaOrgMetadata { get; set; }
    public OrgSubscription? OrgSubscription { get; set; }
    public MetaOrgLegalInformation? LegalInformation { get; set; }
    public OrgStripeConnectData? OrgStripeConnectData { get; set; }
    /// <summary>
    /// Starts at UtcDateManager.Default until a check records a real time.
    /// </summary>
    public DateTime LastBillIdContextCheck { get; set; } = UtcDateManager.Default;
    public List<Namespace> Namespaces { get; set; } = new();
    public List<OrgPaymentMethod> PaymentMethods { get; set; } = new();
    public List<EmailCredits> LinkedEmailCredits { get; set; } = new();
    public List<BillCredits> LinkedBillCredits { get; set; } = new();
    public List<ExportCredits> LinkedExportCredits { get; set; } = new();
    public List<User> Users { get; set; } = new();
}
