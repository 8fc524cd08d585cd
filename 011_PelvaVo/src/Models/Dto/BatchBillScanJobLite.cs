/*
 * Maps a summary of a batch bill scan job and its work items between this DTO and the protobuf
 * BatchBillScanJobLiteClass. On the wire, Guids travel as strings, the status as an int and the
 * creation time as a Timestamp, and each work item is converted by BatchBillScanJobWorkItemLite.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models.Dto;

public class BatchBillScanJobLite
{
    public required Guid Id { get; set; }
    public required Guid InitiatorUserId { get; set; }
    public required string FriendlyName { get; set; }
    public required DateTime DateCreate { get; set; }
    public required BatchBillScanJobStatus Status { get; set; }
    public required IReadOnlyList<BatchBillScanJobWorkItemLite> WorkItems { get; set; }

    /// <summary>
    /// Guid.Parse throws on an empty or malformed Id or InitiatorUserId, and a null DateCreated
    /// fails in ToDateTime. The status cast does not check that the int is a defined enum value.
    /// </summary>
    public static BatchBillScanJobLite FromProto(BatchBillScanJobLiteClass proto)
    {
        return new BatchBillScanJobLite
        {
            Id = Guid.Parse(proto.Id),
            InitiatorUserId = Guid.Parse(proto.InitiatorUserId),
            FriendlyName = proto.FriendlyName,
            DateCreate = proto.DateCreated.ToDateTime(),
            Status = (BatchBillScanJobStatus)proto.Status,
            WorkItems = proto.WorkItems.Select(BatchBillScanJobWorkItemLite.FromProto).ToArray(),
        };
    }

    public BatchBillScanJobLiteClass ToProto()
    {
        return new BatchBillScanJobLiteClass
        {
            Id = Id.ToString(),
            InitiatorUserId = InitiatorUserId.ToString(),
            FriendlyName = FriendlyName,
            DateCreated = Timestamp.FromDateTime(DateCreate),
            Status = (int)Status,
            WorkItems = { WorkItems.Select(x => x.ToProto()) }
        };
    }
}
