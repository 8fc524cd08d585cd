/*
 * Supplies implementations of the native host interfaces for hosts that lack those features, plus
 * two small records that the interfaces pass around. Every class that exposes IsAvailable returns
 * false, and every Task-returning method completes at once through Task.FromResult. Operations
 * that would do work return an error result with a fixed message, while the file picker and the
 * notification permission host answer with empty, null or Denied values instead of errors. None of
 * the classes hold state.
 */
using PelvaVo.Types;
using VelleRex.Client;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Bytes holds the picked image content, and the file name and content type may be null.
/// </summary>
public sealed record NativePickedImage(string? FileName, string? ContentType, byte[] Bytes);

/// <summary>
/// One order per purchase token, with the purchased quantity.
/// </summary>
public sealed record NativePlayBillingOrder(string PurchaseToken, int Quantity);

public sealed class UnsupportedPdfPreviewHost : IPdfPreviewHost
{
    /// <summary>
    /// Reports the feature as absent, so callers can check this before calling the methods, which
    /// only return errors.
    /// </summary>
    public bool IsAvailable => false;

    public Task<VoidResult<string>> OpenPdfPreviewAsync(
        byte[] pdfBytes,
        string fileName,
        string closeLabel,
        string saveLabel,
        CancellationToken cancellationToken = default)
    {
        // The arguments are ignored, and the result is an error carrying only a message.
        return Task.FromResult(
            new VoidResult<string>("Native PDF preview is only available on the mobile host."));
    }

    public Task<VoidResult<string>> SaveToFileAsync(
        byte[] pdfBytes,
        string fileName,
        CancellationToken cancellationToken = default)
    {
        // Saving fails the same way as previewing, with no bytes written.
        return Task.FromResult(
            new VoidResult<string>("Native PDF save is only available on the mobile host."));
    }
}

public sealed class UnsupportedNativeImagePickHost : INativeImagePickHost
{
    public bool IsAvailable => false;

    public Task<Result<NativePickedImage, string>> PickImageAsync(
        CancellationToken cancellationToken = default)
    {
        // Returns an error result rather than an empty image.
        return Task.FromResult(
            Result<NativePickedImage, string>.AsError(
                "Native image pick is only available on the mobile host."));
    }
}

public sealed partial class UnsupportedNativePlayBilling : INativePlayBilling
{
    public bool IsAvailable => false;

    /// <summary>
    /// Does nothing, so calling it in any order before the other methods has no effect.
    /// </summary>
    public void Init()
    {
    }

    public Task<Result<String, string>> GetInAppPriceAsync(
        string productId,
        CancellationToken cancellationToken = default)
    {
        // Both price lookups share one error for any product or plan.
        return UnsupportedPrice();
    }

    public Task<Result<String, string>> GetSubscriptionPriceAsync(
        string productId,
        string? planId = null,
        CancellationToken cancellationToken = default)
    {
        return UnsupportedPrice();
    }

    public Task<Result<IReadOnlyList<NativePlayBillingOrder>, string>> PurchaseInAppAsync(
        string productId,
        CancellationToken cancellationToken = default)
    {
        // Both purchase methods share one error, with no orders returned.
        return UnsupportedPurchase();
    }

    public Task<Result<IReadOnlyList<NativePlayBillingOrder>, string>> PurchaseSubscriptionAsync(
        string productId,
        string? planId = null,
        CancellationToken cancellationToken = default)
    {
        return UnsupportedPurchase();
    }

    public Task<VoidResult<string>> ConsumeAsync(
        string purchaseToken,
        CancellationToken cancellationToken = default)
    {
        // Consume and acknowledge share one error, so no token is ever marked as handled.
        return UnsupportedVoid();
    }

    public Task<VoidResult<string>> AcknowledgeSubscriptionAsync(
        string purchaseToken,
        CancellationToken cancellationToken = default)
    {
        return UnsupportedVoid();
    }

    private static Task<Result<String, string>> UnsupportedPrice()
    {
        return Task.FromResult(Result<String, string>.AsError("Store billing is not available on this host."));
    }

    private static Task<Result<IReadOnlyList<NativePlayBillingOrder>, string>> UnsupportedPurchase()
    {
        // Builds the error through the constructor rather than AsError, with the same message as
        // the other billing methods.
        return Task.FromResult(
            new Result<IReadOnlyList<NativePlayBillingOrder>, string>(
                "Store billing is not available on this host."));
    }

    private static Task<VoidResult<string>> UnsupportedVoid()
    {
        return Task.FromResult(new VoidResult<string>("Store billing is not available on this host."));
    }
}

public sealed class UnsupportedNativeSumUpLauncher : INativeSumUpLauncher
{
    public bool IsAvailable => false;

    public Task<VoidResult<string>> LaunchPaymentAsync(
        decimal totalAmount,
        string foreignTxId,
        CancellationToken cancellationToken = default)
    {
        // The amount and transaction id are ignored, and no payment is launched.
        return Task.FromResult(
            new VoidResult<string>("SumUp local payment is not available on this host."));
    }
}

/// <summary>
/// Exposes no IsAvailable, and returns empty picks instead of errors.
/// </summary>
public sealed class UnsupportedNativeFilePicker : INativeFilePicker
{
    public Task<IReadOnlyList<string>> PickFilesAsync(
        string title,
        bool allowMultiple,
        IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
        CancellationToken cancellationToken = default)
    {
        // An empty list looks the same as the user picking nothing.
        return Task.FromResult<IReadOnlyList<string>>(Array.Empty<string>());
    }

    public Task<string?> PickSaveFileAsync(
        string title,
        string suggestedFileName,
        IReadOnlyList<(string Name, string[] Extensions)>? filters = null,
        CancellationToken cancellationToken = default)
    {
        // Null looks the same as a cancelled save dialog.
        return Task.FromResult<string?>(null);
    }
}

public sealed class UnsupportedNativeQrScanner : INativeQrScanner
{
    public bool IsAvailable => false;

    public Task<PelvaVo.Types.Result<string, string>> ScanValnoNorQrAsync(CancellationToken cancellationToken = default)
    {
        // Returns an error, not an empty scan value.
        return Task.FromResult(
            PelvaVo.Types.Result<string, string>.AsError("QR scanning is not available on this host."));
    }
}

public sealed class UnsupportedNativeBarcodeScanner : INativeBarcodeScanner
{
    public bool IsAvailable => false;

    public Task<PelvaVo.Types.Result<string, string>> ScanAsync(CancellationToken cancellationToken = default)
    {
        // Returns the same kind of error as the QR scanner, with its own message.
        return Task.FromResult(
            PelvaVo.Types.Result<string, string>.AsError("Barcode scanning is not available on this host."));
    }
}

public sealed class UnsupportedNativeFileImportPicker : INativeFileImportPicker
{
    public bool IsAvailable => false;

    public Task<PelvaVo.Types.Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>> PickAsync(
        string title,
        bool allowMultiple,
        IReadOnlyList<(string Name, string[] Extensions)> filters,
        CancellationToken cancellationToken = default)
    {
        // Returns an error rather than an empty list, unlike the plain file picker.
        return Task.FromResult(
            PelvaVo.Types.Result<IReadOnlyList<ClientsV2NativeFileEntry>, string>.AsError(
                "Native file import is not available on this host."));
    }
}

public sealed class UnsupportedNativeNotificationPermissionHost : INativeNotificationPermissionHost
{
    public bool IsAvailable => false;

    public Task<NativeNotificationPermissionStatus> CheckStatusAsync(
        CancellationToken cancellationToken = default)
    {
        // Both the check and the request report Denied, so a permission prompt can never appear to
        // succeed.
        return Task.FromResult(NativeNotificationPermissionStatus.Denied);
    }

    public Task<NativeNotificationPermissionStatus> RequestAsync(
        CancellationToken cancellationToken = default)
    {
        return Task.FromResult(NativeNotificationPermissionStatus.Denied);
    }
}

public sealed class UnsupportedNativeFileShareHost : INativeFileShareHost
{
    public bool IsAvailable => false;

    /// <summary>
    /// Returns the name unchanged, with no directory and no file created.
    /// </summary>
    public string CreateTempFilePath(string fileName) => fileName;

    public Task<VoidResult<string>> ShareFileAsync(
        string filePath,
        string mimeType,
        string fileName,
        CancellationToken cancellationToken = default)
    {
        // The file path, MIME type and name are ignored.
        return Task.FromResult(
            new VoidResult<string>("Native file share is only available on the mobile host."));
    }
}
