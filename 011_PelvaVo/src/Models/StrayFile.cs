/*
 * EF Core record of a stored file owned by an org and a namespace, with sizes, a wrap type, a
 * privacy mode, a reference counter and a keep-until date. ProviderKey builds the file's key from
 * its ID and extension. ToProto and FromProto map it to and from StrayFileClass. RealDataSize and
 * LastDataBillingCheck are not carried, so FromProto sets RealDataSize to 0 and leaves
 * LastDataBillingCheck null.
 */
using PelvaVo.StaticLib;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;


namespace PelvaVo.Models;


public class StrayFile
{
    [Key]
    public Guid Id { get; set; }
    public required Guid OrgId { get; set; }
    public required Guid NamespaceId { get; set; }
    [MaxLength(60)]
    public required string FileName { get; set; }
    public required string Extension { get; set; }
    public FileWrapType WrapType { get; set; }
    public required long DataSize { get; set; }

    /// <summary>
    /// This is the real data size before encryption
    /// </summary>
    public required long? RealDataSize { get; set; }
    [DefaultValue(0)]
    public int RefCounter { get; set; }
    /// <summary>
    /// Both dates pass through Timestamp.FromDateTime in ToProto, which throws unless their kind is
    /// Utc.
    /// </summary>
    public DateTime KeepUntil { get; set; } = UtcDateManager.Default;
    public DateTime DateCreated { get; set; } = UtcDateManager.Default;
    
    public DateTime? LastDataBillingCheck { get; set; }  // just to know when we last checked & billed for the data keep cost

    [DefaultValue(StrayFilePrivacyMode.Plain)]
    public required StrayFilePrivacyMode PrivacyMode { get; set; }
    
    /// <summary>
    /// The extension is joined as-is after a dot: with Extension "png" the key is the GUID followed
    /// by ".png", and an extension that already starts with a dot yields two dots.
    /// </summary>
    public string ProviderKey => $"{Id}.{Extension}";

    public StrayFileClass ToProto() => new()
    {
        Id = Id.ToString(),
        OrgId = OrgId.ToString(),
        NamespaceId = NamespaceId.ToString(),
        Extension = Extension,
        FileName = FileName,
        WrapType = (int)WrapType,
        DataSize = DataSize,
        RefCount = RefCounter,
        KeepUntil = Timestamp.FromDateTime(KeepUntil),
        DateCreated =  Timestamp.FromDateTime(DateCreated),
        PrivacyMode = (int)PrivacyMode
    };

    /// <summary>
    /// RealDataSize comes back as 0 rather than null, so a reader cannot tell "unknown" from zero;
    /// RefCount maps onto RefCounter.
    /// </summary>
    public static StrayFile FromProto(StrayFileClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        OrgId = Guid.Parse(proto.OrgId),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        FileName = proto.FileName,
        Extension = proto.Extension,
        WrapType = (FileWrapType) proto.WrapType,
        DataSize = proto.DataSize,
        RealDataSize = 0,
        RefCounter = proto.RefCount,
        KeepUntil = proto.KeepUntil.ToDateTime(),
        DateCreated = proto.DateCreated.ToDateTime(),
        PrivacyMode = (StrayFilePrivacyMode) proto.PrivacyMode
    };
}
