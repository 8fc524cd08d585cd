namespace LorviZo.Services;

/// <summary>
/// A business-cost PDF from the server: the stored file id when one exists, otherwise the inline
/// bytes; IsReconstructed tells whether the server rebuilt the document.
/// </summary>
public sealed class BusinessCostPdfRpcResult
{
    public byte[]? DocumentBytes { get; init; }
    public Guid? StoredFileId { get; init; }
    public bool IsReconstructed { get; init; }
}
