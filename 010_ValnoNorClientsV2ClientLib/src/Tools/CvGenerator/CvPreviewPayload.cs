/*
 * Defines the CV preview result as a list of base64 images, and a generator that turns down every
 * CV request in WebAssembly.
 */
using PelvaVo.Types;
using System.Collections.Generic;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;

public sealed record CvPreviewPayload(IReadOnlyList<string> PreviewImagesBase64);

/// <summary>
/// WebAssembly cannot run QuestPDF; preview and PDF export are handled by the native desktop host.
/// </summary>
public sealed class UnsupportedCvDocumentGenerator : ICvDocumentGenerator
{
    private const string Message = "CV preview and PDF export require the Desktop host (QuestPDF is not available in WASM).";

    /// <summary>
    /// Completes at once with a failed result carrying Message, and ignores the model and the
    /// token.
    /// </summary>
    public Task<Result<CvPreviewPayload, string>> GeneratePreviewAsync(
        JsonElement modelPayload,
        CancellationToken cancellationToken = default)
        => Task.FromResult<Result<CvPreviewPayload, string>>(new Result<CvPreviewPayload, string>(Message));

    /// <summary>
    /// Behaves like GeneratePreviewAsync, so no PDF is produced and nothing is thrown.
    /// </summary>
    public Task<Result<CvDocumentPayload, string>> GeneratePdfAsync(
        JsonElement modelPayload,
        CancellationToken cancellationToken = default)
        => Task.FromResult<Result<CvDocumentPayload, string>>(new Result<CvDocumentPayload, string>(Message));
}
