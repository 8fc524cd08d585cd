using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

/// <summary>
/// Layout settings for generated bills, scoped to a namespace; one template per namespace may be
/// flagged as default.
/// </summary>
public class BillTemplate
{
    /// <summary>
    /// The unique identifier for the bill
    /// </summary>
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// Foreign key to the organisation
    /// </summary>
    public Guid OrgId { get; set; }

    /// <summary>
    /// Foreign key to the namespace
    /// </summary>
    public required Guid NamespaceId { get; set; }

    /// <summary>
    /// The friendly name for this bill template
    /// </summary>
    public required string Name { get; set; }

    /// <summary>
    /// The companies LogoMedia
    /// </summary>
    public Guid? LogoMediaId { get; set; }

    /// <summary>
    /// Multiplier on the logo's natural size; 1 leaves it unscaled.
    /// </summary>
    public float LogoScale { get; set; } = 1;

    /// <summary>
    /// Currency display format pattern.
    /// </summary>
    public required string CurrencyFormat { get; set; }

    /// <summary>
    /// Currency alignment mode
    /// </summary>
    public required CurrencySymbolAlignment CurrencySymbolAlignment { get; set; }

    /// <summary>
    /// Yourself details
    /// </summary>
    public string? CompanyName { get; set; }

    /// <summary>
    /// Size for the companyName
    /// </summary>
    public float? CompanyNameSize { get; set; }

    /// <summary>
    /// Self details
    /// </summary>
    public string? SelfCompanyDetails { get; set; }

    /// <summary>
    /// Company details default to the right side unless the template overrides it.
    /// </summary>
    public BillElementAlignment CompanyDetailsAlignment { get; set; } = BillElementAlignment.Right;

    /// <summary>
    /// .NET format string for displayed dates.
    /// </summary>
    public string? DateFormat { get; set; }

    /// <summary>
    /// Header content shown above the title on generated bills.
    /// </summary>
    public string? Header { get; set; }

    /// <summary>
    /// Header font size in points.
    /// </summary>
    public float HeaderSize { get; set; }

    /// <summary>
    /// Footer content shown above the subfooter on generated bills.
    /// </summary>
    public string? Footer { get; set; }

    /// <summary>
    /// Footer font size in points.
    /// </summary>
    public float FooterSize { get; set; }

    /// <summary>
    /// Subfooter content shown at the very bottom of generated bills.
    /// </summary>
    public string? SubFooter { get; set; }

    /// <summary>
    /// Label shown next to the tax amount on generated bills (e.g. "TVA", "GST").
    /// </summary>
    public string? TaxName { get; set; }

    /// <summary>
    /// Logo alignment (Left, Center or Right).
    /// </summary>
    public BillElementAlignment LogoAlignment { get; set; }

    /// <summary>
    /// Alignment of the bill header.
    /// </summary>
    public BillElementAlignment HeaderAlignment { get; set; }

    /// <summary>
    /// Alignment of the footer.
    /// </summary>
    public BillElementAlignment FooterAlignment { get; set; } = BillElementAlignment.Center;

    /// <summary>
    /// Alignment of the subfooter.
    /// </summary>
    public BillElementAlignment SubFooterAlignment { get; set; } = BillElementAlignment.Center;

    /// <summary>
    /// When true (default), the row picture from <c>BillSoldProductsInformation.LineItems</c> is shown;
    /// when false, no per-line row images are rendered on the bill document.
    /// </summary>
    public bool DisplayItemImages { get; set; } = true;

    /// <summary>
    /// When true, this is the default template for the namespace and is the first to be used.
    /// </summary>
    [DefaultValue(false)]
    public bool IsDefault { get; set; }

    /// <summary>
    /// Scale multiplier for line item rendering; 1 keeps the base size.
    /// </summary>
    public float LineItemScale { get; set; } = 1;

    /// <summary>
    /// Scale multiplier for per-line images, only relevant when DisplayItemImages is true.
    /// </summary>
    public float LineImageScale { get; set; } = 1;

    /// <summary>
    /// Formats an amount using a display pattern
    /// </summary>
    /// <returns>Amount as string</returns>
    public string GetDisplayAmount(decimal amount)
    {
        // CurrencyFormat is placed as a literal prefix or suffix with one space, e.g. Pre with "€"
        // and 12.5 gives "€ " followed by the formatted amount. Any alignment value other than Pre
        // or Post throws.
        return CurrencySymbolAlignment switch
        {
            CurrencySymbolAlignment.Pre =>
                CurrencyFormat + " " + StaticLib.CurrencyManager.ToDisplayFormatString(amount),
            CurrencySymbolAlignment.Post =>
                StaticLib.CurrencyManager.ToDisplayFormatString(amount) + " " + CurrencyFormat,
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
