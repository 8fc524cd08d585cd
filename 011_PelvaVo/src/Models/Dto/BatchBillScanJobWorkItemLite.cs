/*
 * Converts one scan job work item to and from protobuf.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models.Dto;

public class BatchBillScanJobWorkItemLite
{
    public required Guid Id { get; set; }
    public required Guid PreviewFileId { get; set; }

    /// <summary>
    /// Unlike Id, a missing or unparsable PreviewFileId does not throw; it maps to Guid.Empty,
    /// which ToProto turns back into an empty string.
    /// </summary>
    public static BatchBillScanJobWorkItemLite FromProto(BatchBillScanJobWorkItemLiteClass proto)
    {
        return new BatchBillScanJobWorkItemLite
        {
            Id = Guid.Parse(proto.Id),
            PreviewFileId = Guid.TryParse(proto.PreviewFileId, out var previewFileId) ? previewFileId : Guid.Empty
        };
    }

    public BatchBillScanJobWorkItemLiteClass ToProto()
    {
        return new BatchBillScanJobWorkItemLiteClass
        {
            
            Id = Id.ToString(),
            PreviewFileId = PreviewFileId == Guid.Empty ? string.Empty : PreviewFileId.ToString()
        };
    }
}
