using PelvaVo.Models;

namespace LorviZo.Services;

/// <summary>
/// A file already uploaded over HTTP, referenced by the server's temporary file id.
/// </summary>
public record BatchBillScanAzureTempSource(Guid TempFileId, BillScanInputType InputType);

/// <summary>
/// JSON body the batch-scan HTTP upload answers with.
/// </summary>
public record BatchBillScanHttpUploadResponse(Guid TempFileId, BillScanInputType FileFormat);
