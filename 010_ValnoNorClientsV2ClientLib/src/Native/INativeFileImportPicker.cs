/*
 * Contract for a native multi-document picker. Callers check IsAvailable, then call PickAsync with
 * a title, a multi-select flag and named extension filters, and get back file entries or an error
 * string.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native multiple-document picker (Android ACTION_OPEN_DOCUMENT).</summary>
public interface INativeFileImportPicker
{
    bool IsAvailable { get; }

    Task<Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>> PickAsync(
        string title,
        bool allowMultiple,
        IReadOnlyList<(string Name, string[] Extensions)> filters,
        CancellationToken cancellationToken = default);
}
