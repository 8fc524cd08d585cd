/*
 * Records one data export for a namespace. It holds when the export was made, the optional date
 * range it covers, the stray file holding the output, who created it and an optional name. ToProto
 * and FromProto move it to DataExportRecordClass and back, passing optional dates as null
 * Timestamps.
 */
using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class DataExportRecord
{
    [Key]
    public Guid Id { get; set; }

	public Namespace Namespace { get; set; }
	public required Guid NamespaceId { get; set; }

    public required DateTime DateRecorded { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }

	/// <summary>
	/// Not nullable, unlike CreatorUserId, so FromProto parses it with Guid.Parse and throws on a
	/// malformed value.
	/// </summary>
	public Guid StrayFileId { get; set; }
    public StrayFile StrayFile { get; set; }

    public Guid? CreatorUserId { get; set; }
    public string? FriendlyName { get; set; }

    public DataExportRecordClass ToProto()
    {
        var proto = new DataExportRecordClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            DateRecorded = Timestamp.FromDateTime(DateRecorded),
            StrayFileId = StrayFileId.ToString(),
            CreatorUserId = CreatorUserId.ToString(),
            StartDate = StartDate is not null ? Timestamp.FromDateTime(StartDate.Value) : null,
            EndDate = EndDate is not null ? Timestamp.FromDateTime(EndDate.Value) : null,
            FriendlyName = FriendlyName,
        };
        return proto;
    }

    public static DataExportRecord FromProto(DataExportRecordClass proto)
    {
        // ToProto writes a null CreatorUserId as an empty string, which TryParse rejects, so it
        // reads back as null. Any other unparseable creator id also becomes null instead of
        // throwing.
        var record = new DataExportRecord
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            DateRecorded = proto.DateRecorded.ToDateTime(),
            StrayFileId = Guid.Parse(proto.StrayFileId),
            CreatorUserId = Guid.TryParse(proto.CreatorUserId, out var creatorUserId) switch
            {
                true => creatorUserId,
                false => null,
            },
            StartDate = proto.StartDate?.ToDateTime(),
            EndDate = proto.EndDate?.ToDateTime(),
            FriendlyName = proto.FriendlyName,
        };

        return record;
    }
}
