using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// BillEditor screen state machine: load template + cart, recompute totals.
/// NO Avalonia / IAppState.
/// </summary>
public sealed class ClientsV2BillEditorStateMachine
{
    /// <summary>
    /// Stays Guid.Empty until the first Load or RecomputeFromCart.
    /// </summary>
    private Guid _selectedTemplateId = Guid.Empty;
    private readonly List<LineInput> _cartLines = [];
    /// <summary>
    /// Stays Empty until the first transition, and again after any load of an empty cart.
    /// </summary>
    private TotalsDisplay _totalsDisplay = TotalsDisplay.Empty;

    /// <summary>
    /// Atomically load a template + its cart lines and recompute display totals.
    /// </summary>
    public Snapshot Load(BillTemplate template, IReadOnlyList<LineInput> cartLines)
    {
        return Transition(template, cartLines);
    }

    /// <summary>
    /// Recompute display totals for the given cart (used when cart is modified,
    /// e.g. add product, change count, apply manual price).
    /// </summary>
    public Snapshot RecomputeFromCart(BillTemplate template, IReadOnlyList<LineInput> cartLines)
    {
        return Transition(template, cartLines);
    }

    /// <summary>
    /// Load and RecomputeFromCart both come here, so every call replaces the whole state (template,
    /// lines and totals) rather than merging with what was held before.
    /// </summary>
    private Snapshot Transition(BillTemplate template, IReadOnlyList<LineInput> cartLines)
    {
        _selectedTemplateId = template.Id;
        // The old lines are cleared before the new ones are added, so lines from an earlier cart
        // never mix into the new totals.
        _cartLines.Clear();
        _cartLines.AddRange(cartLines);
        // Totals are built from the internal copy, so the caller changing its own list afterwards
        // does not change the stored lines or totals.
        _totalsDisplay = BuildTotalsDisplay(template, _cartLines);
        // The lines are copied again for the snapshot, so a later Clear on the internal list
        // cannot change a snapshot the UI already holds.
        return new Snapshot(_selectedTemplateId, _cartLines.ToList(), _totalsDisplay);
    }

    private static TotalsDisplay BuildTotalsDisplay(BillTemplate template, IReadOnlyList<LineInput> cartLines)
    {
        // With an empty cart the mapper is skipped and every field shows "---".
        if (cartLines.Count == 0) return TotalsDisplay.Empty;
        // A negative-balance line always gets a non-positive price, whichever sign the stored
        // price has. For example, 4.50 and -4.50 both become -4.50, so the line lowers net, tax
        // and gross. Count and the other product fields are passed on unchanged.
        var (excl, tax, incl) = ClientsV2BillEditorMapper.ComputeCartTotals(
            cartLines.Select(x =>
                (new ShopProductLite
                {
                    Id = x.Product.Id,
                    Name = x.Product.Name,
                    Price = x.IsNegativeBalance ? -Math.Abs(x.Product.Price) : x.Product.Price,
                    OriginalPrice = x.Product.OriginalPrice,
                    InventoryCount = x.Product.InventoryCount,
                    Sku = x.Product.Sku,
                    ImageId = x.Product.ImageId,
                    TaxPercentage = x.Product.TaxPercentage,
                    TaxScheme = x.Product.TaxScheme,
                }, x.Count)));
        var exclText = FormatMoneyForDisplay(excl, template);
        var taxText = FormatTaxForDisplay(tax, template);
        var inclText = FormatMoneyForDisplay(incl, template);
        return new TotalsDisplay(exclText, taxText, inclText);
    }

    /// <summary>
    /// The currency text goes before or after the amount, joined by one space. Any alignment other
    /// than Pre or Post shows the amount with no symbol.
    /// </summary>
    private static string FormatMoneyForDisplay(decimal amount, BillTemplate template)
        => template.CurrencySymbolAlignment switch
        {
            CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + CurrencyManager.ToDisplayFormatString(amount),
            CurrencySymbolAlignment.Post => CurrencyManager.ToDisplayFormatString(amount) + " " + template.CurrencyFormat,
            _ => CurrencyManager.ToDisplayFormatString(amount),
        };

    /// <summary>
    /// Tax follows the same placement rule as the other amounts, but the Pre case formats the
    /// amount through ToCtFormatString.
    /// </summary>
    private static string FormatTaxForDisplay(decimal amount, BillTemplate template)
        => template.CurrencySymbolAlignment switch
        {
            CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + CurrencyManager.ToCtFormatString(amount),
            CurrencySymbolAlignment.Post => CurrencyManager.ToDisplayFormatString(amount) + " " + template.CurrencyFormat,
            _ => CurrencyManager.ToDisplayFormatString(amount),
        };

    /// <summary>
    /// A single line in the cart: product + count + negative-balance flag.
    /// </summary>
    public readonly record struct LineInput
    {
        public ShopProductLite Product { get; init; }
        public int Count { get; init; }
        public bool IsNegativeBalance { get; init; }

        /// <summary>
        /// IsNegativeBalance defaults to false, so a line is an ordinary sale unless it is marked.
        /// </summary>
        public LineInput(ShopProductLite Product, int Count, bool IsNegativeBalance = false)
        {
            this.Product = Product;
            this.Count = Count;
            this.IsNegativeBalance = IsNegativeBalance;
        }

        public void Deconstruct(out ShopProductLite Product, out int Count, out bool IsNegativeBalance)
        {
            Product = this.Product;
            Count = this.Count;
            IsNegativeBalance = this.IsNegativeBalance;
        }
    }

    /// <summary>
    /// Pure read-only state passed to UI on every transition.
    /// </summary>
    public readonly record struct Snapshot
    {
        public Guid SelectedTemplateId { get; init; }
        public IReadOnlyList<LineInput> CartLines { get; init; }
        public TotalsDisplay TotalsDisplay { get; init; }

        public Snapshot(Guid SelectedTemplateId, IReadOnlyList<LineInput> CartLines, TotalsDisplay TotalsDisplay)
        {
            this.SelectedTemplateId = SelectedTemplateId;
            this.CartLines = CartLines;
            this.TotalsDisplay = TotalsDisplay;
        }

        public void Deconstruct(out Guid SelectedTemplateId, out IReadOnlyList<LineInput> CartLines, out TotalsDisplay TotalsDisplay)
        {
            SelectedTemplateId = this.SelectedTemplateId;
            CartLines = this.CartLines;
            TotalsDisplay = this.TotalsDisplay;
        }
    }

    /// <summary>
    /// Pretty-formatted money strings for the totals display area.
    /// </summary>
    public readonly record struct TotalsDisplay
    {
        /// <summary>
        /// Empty state (no cart lines).
        /// </summary>
        public static TotalsDisplay Empty { get; } = new("---", "---", "---");

        public string Excl { get; init; }
        public string Tax { get; init; }
        public string Incl { get; init; }

        public TotalsDisplay(string Excl, string Tax, string Incl)
        {
            this.Excl = Excl;
            this.Tax = Tax;
            this.Incl = Incl;
        }

        public void Deconstruct(out string Excl, out string Tax, out string Incl)
        {
            Excl = this.Excl;
            Tax = this.Tax;
            Incl = this.Incl;
        }
    }
}
