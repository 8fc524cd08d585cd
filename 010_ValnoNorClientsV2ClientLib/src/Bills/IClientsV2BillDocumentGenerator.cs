/*
 * Contract that renders a bill, given its id, into a preview image or PDF bytes, returning a
 * BillDocumentPayload or an error string.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>Produces template-backed bill document previews and PDF bytes.</summary>
public interface IClientsV2BillDocumentGenerator
{
    Task<Result<BillDocumentPayload, string>> GeneratePreviewImageAsync(Guid billId,
        CancellationToken cancellationToken = default);

    Task<Result<BillDocumentPayload, string>> GeneratePdfBytesAsync(Guid billId,
        CancellationToken cancellationToken = default);
}
