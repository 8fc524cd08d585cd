/*
 * Collects shared constants. AppPlatforms holds platform identifier strings, and DataBounds holds
 * numeric limits for usernames, passwords, product fields, bills, files and text sizes. These are
 * plain constants with no checks of their own, so any validation that applies them is done by the
 * code that reads them.
 */
namespace PelvaVo.Data;

/// <summary>
/// Each platform string joins an OS, an optional package form (msi, bin or deb) and a CPU
/// architecture, separated by hyphens.
/// </summary>
public static class AppPlatforms
{
    public const string WindowsX64 = "win-x64";
    public const string WindowsX64Msi = "win-x64-msi";
    public const string WindowsArm64 = "win-arm64";
    public const string MacOsArm64 = "macos-arm64";
    public const string MacOsX64 = "macos-x64";
    public const string LinuxBinX64 = "linux-bin-x64";
    public const string LinuxBinArm64 = "linux-bin-arm64";
    public const string LinuxDebX64 = "linux-deb-x64";
    public const string LinuxDebArm64 = "linux-deb-arm64";
}

public static class DataBounds
{
    public const int MinUsernameLength = 5;
    public const int MaxUsernameLength = 18;

    public const int MinPasswordLength = 8;
    public const int MaxPasswordLength = 18;
    /// <summary>
    /// This is a string of characters, not a count: four symbols and the ten digits. How many of
    /// them a password must contain is decided by the code that reads it.
    /// </summary>
    public const string PasswordRequiredChars = "@#%&1234567890";

    public const int MaxNamespaceLength = 32;
    public const int MaxProductNameLength = 50;
    public const int MaxProductDescriptionLength = 360;
    public const int MaxProductCategoryLength = 32;
    public const int MaxSkuLength = 12;
    public const int MaxProductTagsCount = 12;
    public const int MaxProductTagLength = 30;
    public const int MaxProductNoteLength = 250;

    /// <summary>
    /// The generic caps step up through 10, 100, 500, 2000 and 2500 for fields of growing size.
    /// </summary>
    public const int MaxGenericShortFieldLength = 10;
    public const int MaxGenericFieldLength = 100;
    public const int MaxGenericDataLength = 500;
    public const int MaxGenericLongTextLength = 2000;
    public const int MaxGenericLargeString = 2500;
    public const int MaxBillCommentLength = 500;
    public const int MaxBillEasyIdLength = 50;
    public const int MaxBillIdPrefixLength = 5;
    public const int MaxBillPreviousReferenceCount = 20;
    public const int MaxStrayFileName = 60;
    public const int MaxCustomerLogLength = 6000;
    public const int MaxUrlLength = 1000;
    public const int MaxPaymentMethodLength = 40;

    /// <summary>
    /// The number of digits used for tax rate values.
    /// </summary>
    public const int MaxTaxRateDecimalDigits = 4;

    /// <summary>
    /// The fixed rounding precision used when adding a base amount to a tax rate
    /// to produce its divider. This is independent of the per rate <c>DecimalDigits</c>.
    /// </summary>
    public const int TaxRateDividerRoundingDigits = 6;

    public const int MaxDataLogSize = 500;

    public const int MaxBarcodeLength = 500;

    /// <summary>
    /// Both sizes are longs in the same unit. The generic file cap is six times the image cap:
    /// 3,000,000 against 500,000.
    /// </summary>
    public const long MaxGenericFileSize = 3_000_000;
    public const long MaxGenericImageSize = 500_000;
}
