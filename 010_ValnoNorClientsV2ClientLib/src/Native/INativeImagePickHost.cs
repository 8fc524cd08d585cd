using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native single-image picker for CV / persona photos.</summary>
public interface INativeImagePickHost
{
	/// <summary>
	/// Check IsAvailable before picking an image.
	/// </summary>
	bool IsAvailable { get; }

	Task<Result<NativePickedImage, string>> PickImageAsync(CancellationToken cancellationToken = default);
}
