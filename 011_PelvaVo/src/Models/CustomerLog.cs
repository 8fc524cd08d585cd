/*
 * Records one entry in a customer's activity log: a message of up to 500 characters, attached file
 * ids, a system flag and optional typed metadata. ToProto and FromProto map it to CustomerLogClass
 * and back. Guids become strings and are parsed back, the date becomes a protobuf Timestamp, and
 * the metadata becomes a CustomerLogMetadataClass whose ObjectId carries Object.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ValnoNor.Proto;

namespace PelvaVo.Models;

public class CustomerLog
{
    [Key]
    public Guid Id { get; set; }

    public required Guid NamespaceId { get; set; }

    public required Guid CustomerId { get; set; }
    public BusinessCustomer Customer { get; set; }

    [MaxLength(500)]
    public required string Message { get; set; }
    /// <summary>
    /// Defaults to StaticLib.UtcDateManager.Default, and Timestamp.FromDateTime in ToProto accepts
    /// only UTC values.
    /// </summary>
    public DateTime Date { get; set; } = StaticLib.UtcDateManager.Default;
    public bool IsSystem { get; set; } = false;
    public List<Guid> Files { get; set; } = new List<Guid>();
    /// <summary>
    /// Because the column type is jsonb, the metadata object is serialized into the log row itself.
    /// </summary>
    [Column(TypeName = "jsonb")]
    public CustomerLogMetadata? Metadata { get; set; }

    public CustomerLogClass ToProto()
    {
        var proto = new CustomerLogClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            CustomerId = CustomerId.ToString(),
            LinkedCustomer = Customer?.ToProto(),
            Message = Message,
            Date = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(Date),
            IsSystem = IsSystem,
        };
        // File ids go out as strings, and FromProto parses each one back with Guid.Parse, which
        // throws on a malformed entry.
        proto.Files.Add(Files.Select(f => f.ToString()));
        proto.Metadata = Metadata is null
            ? null
            : new CustomerLogMetadataClass
            {
                MetaType = (int)Metadata.MetaType,
                ObjectId = Metadata.Object
            };
        return proto;
    }

    public static CustomerLog FromProto(CustomerLogClass proto)
    {
        CustomerLog customerLog = new()
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            CustomerId = Guid.Parse(proto.CustomerId),
            Customer = (proto.LinkedCustomer == null) ? null : BusinessCustomer.FromProto(proto.LinkedCustomer),
            Message = proto.Message,
            Date = proto.Date.ToDateTime(),
            IsSystem = proto.IsSystem,
            Files = proto.Files.Select(Guid.Parse).ToList(),
        };
        
        // Metadata stays null when the proto has none, which mirrors the null check in ToProto.
        if (proto.Metadata is not null)
        {
            customerLog.Metadata = new()
            {
                MetaType = (CustomerLogMetaType)proto.Metadata.MetaType,
                Object = proto.Metadata.ObjectId,
            };
        }

        return customerLog;
    }
}
