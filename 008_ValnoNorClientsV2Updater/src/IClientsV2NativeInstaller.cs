/*
 * Contract for platform installers that fetch and install the latest package, returning error text
 * on failure.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Updater;

public interface IClientsV2NativeInstaller
{
    Task<VoidResult<string>> DownloadAndInstallLatestAsync(string appMode, CancellationToken cancellationToken = default);
}
