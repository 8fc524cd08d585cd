using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native launcher for the SumUp Android SDK payment checkout.</summary>
public interface INativeSumUpLauncher
{
    /// <summary>True when
    /// the SumUp SDK is resolvable and an activity is available for launch.</summary>
    bool IsAvailable { get; }

    /// <summary>Launches a single-payment checkout for the given total.</summary>
    Task<VoidResult<string>> LaunchPaymentAsync(
        decimal totalAmount,
        string foreignTxId,
        CancellationToken cancellationToken = default);
}
