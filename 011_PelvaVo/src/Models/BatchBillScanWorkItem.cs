/*
 * Records one item of a batch bill-scan job: its source and preview files, where the source is
 * stored, its status and timing, and the business costs it produced.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class BatchBillScanWorkItem {
    [Key] public Guid Id { get; set; }

    public required Guid JobId { get; set; }
    public BatchBillScanJob Job { get; set; } = null!;

    public Guid? PrimaryFileId { get; set; }
    public StrayFile? PrimaryFile { get; set; }

    public Guid? PreviewFileId { get; set; }
    public StrayFile? PreviewFile { get; set; }

    public BatchBillScanSourceStorageKind SourceStorageKind { get; set; }

    public Guid? AzureSourceTempFileId { get; set; }

    public required Dto.BatchBillScanWorkItemStatus Status { get; set; }

    public DateTime? DateScheduled { get; set; }
    public DateTime? DateCompleted { get; set; }

    /// <summary>
    /// Unless set, the source format defaults to Jpg and ScanTries starts at 0.
    /// </summary>
    public BillScanInputType SourceFileFormat { get; set; } = BillScanInputType.Jpg;

    [DefaultValue(0)]
    public int ScanTries { get; set; } = 0;
    
    public List<BusinessCost> BusinessCosts { get; set; } = [];
}
