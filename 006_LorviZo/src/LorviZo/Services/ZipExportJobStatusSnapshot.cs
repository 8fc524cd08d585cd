/*
 * Immutable view of a ZIP export job's state, generation progress, and its file id or error.
 */
using ValnoNor.Proto;

namespace LorviZo.Services;

public sealed class ZipExportJobStatusSnapshot
{
    public required ZipExportJobState State { get; init; }
    public int GenerationCurrent { get; init; }
    public int GenerationTotal { get; init; }
    public Guid? ExportFileId { get; init; }
    public string? Error { get; init; }
}
