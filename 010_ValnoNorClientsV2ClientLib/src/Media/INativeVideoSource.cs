/*
 * Opens a native video stream for a request, or returns an error string.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Media;

public interface INativeVideoSource
{
	Task<Result<INativeVideoStream, string>> OpenAsync(NativeVideoOpenRequest request, CancellationToken cancellationToken);
}
