using ValnoNor.Proto;
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PelvaVo.Models;

/// <summary>
/// Indexes cover lookups by namespace, by the customer-facing EasyId and by effective-date ranges.
/// </summary>
[Index(nameof(NamespaceId))]
[Index(nameof(EasyId))]
[Index(nameof(EffectiveDate))]
public class CustomerBill
{
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// Every bill belongs to one namespace. The navigation is declared non-null with null!, so it
    /// holds a value only when it has been loaded.
    /// </summary>
    public required Guid NamespaceId { get; set; }
    public Namespace Namespace { get; set; } = null!;

    /// <summary>
    /// When the record was created
    /// </summary>
    public required DateTime CreatedDate { get; set; }

    /// <summary>
    /// This is the date the bill counts for, kept apart from CreatedDate. It is indexed for
    /// date-range queries.
    /// </summary>
    public required DateTime EffectiveDate { get; set; }

    public DateTime? DueDate { get; set; }

    public required Guid CustomerId { get; set; }
    /// <summary>
    /// The bill's cusomer, may not exist (anymore)
    /// </summary>
    public BusinessCustomer? Customer { get; set; }
    /// <summary>
    /// Customer's name, calculated client-side
    /// </summary>
    public string? CustomerInfo { get; set; }

    /// <summary>
    /// The total of the bill without its tax amount
    /// </summary>
    public required decimal TotalNoTax { get; set; }

    /// <summary>
    /// The total of the tax of the bill
    /// </summary>
    public required decimal TaxAmount { get; set; }

    /// <summary>
    /// The sold products of the bill
    /// </summary>
    public required BillSoldProductsInformation SoldProductsInformation { get; set; }

    /// <summary>
    /// The status of the bill
    /// </summary>
    public required CustomerBillStatus Status { get; set; }

    /// <summary>
    /// Semantic kind of the settlement.
    /// </summary>
    public CustomerBillSettlementKind SettlementKind { get; set; } = CustomerBillSettlementKind.LifecycleEvents;

    /// <summary>
    /// Null means the events were not loaded, which is different from an empty collection.
    /// CalculateSettledAmounts relies on this difference.
    /// </summary>
    public ICollection<BillLifecycleEvent>? LifecycleEvents { get; set; }

    /// <summary>
    /// The method used to pay for the bill
    /// </summary>
    [Obsolete]
    public string? PaymentMethod { get; set; }

    /// <summary>
    /// Comments about the bill for administrative purposes
    /// </summary>
    [MaxLength(500)]
    public string? Comments { get; set; }

    public DateTime? LastConfirmationEmailSentDate { get; set; }

    /// <summary>
    /// Customer friendly identifier for the bill.
    /// </summary>
    [MaxLength(50)]
    public string? EasyId { get; set; }

    /// <summary>
    /// The total discounts in the bill, if any
    /// </summary>
    public decimal DiscountTotal { get; set; }

    /// <summary>
    /// Stripe name for the currency used to pay for this bill.
    /// </summary>
    [DefaultValue("")]
    public required string CurrencyDenomination { get; set; }

    /// <summary>
    /// The payment method used for checkout of this bill.
    /// </summary>
    public required CustomerBillCheckoutMethod CheckoutMethod { get; set; }

    /// <summary>
    /// Orgmeta for custom data about the bill
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; } = [];

    /// <summary>
    /// This list is copied to and from the wire format in full, in order.
    /// </summary>
    [MaxLength(20)]
    public List<string> PreviousReferenceDocumentIds { get; set; } = [];

    /// <summary>
    /// If not null, will use this template for generating the bill instead of the default
    /// </summary>
    public Guid? DefaultTemplateId { get; set; }

    /// <summary>
    /// Which regulatory provider this bill is reported under.
    /// </summary>
    [DefaultValue(CustomerBillRegulatoryProvider.Default)]
    public CustomerBillRegulatoryProvider RegulatoryProvider { get; set; }

    /// <summary>
    /// Whether this bill was issued externally.
    /// </summary>
    [DefaultValue(false)]
    public bool IsExternallyIssued { get; set; }

    /// <summary>
    /// Which payment terminal this bill is checked out at.
    /// </summary>
    public CustomerBillTerminalCheckoutData? TerminalCheckoutData { get; set; }

    /// <summary>
    /// Which external invoice provider this bill was checked out via.
    /// </summary>
    public CustomerBillInvoiceCheckoutData? InvoiceCheckoutData { get; set; }

    /// <summary>
    /// Set when this bill was checked out via the cash checkout method.
    /// </summary>
    public CustomerBillCashCheckoutData? CashCheckoutData { get; set; }

    /// <summary>
    /// Org metadata stored alongside the bill.
    /// </summary>
    public CustomerBillOrgData? OrgData { get; set; }

    /// <summary>
    /// Set when this bill caused a subscription bill-creation overage charge.
    /// </summary>
    public OrgSubscriptionBillCreationOverageRecord? BillCreationOverage { get; set; }

    /// <summary>
    /// Recalculates the tax amounts for the bill based on the products and their quantities.
    /// </summary>
    public void RebuildPricing()
    {
        // Builds one computation per line item from the product's TotalPrice, TaxPercentage,
        // TaxScheme and SaleCount. Discounts are not part of this, and DiscountTotal is left as it
        // is. With no line items, both totals become 0.
        var computations = SoldProductsInformation.LineItems
            .Select(x => BillLineTaxCalculator.Compute(x.Product.TotalPrice, x.Product.TaxPercentage, x.Product.TaxScheme, x.SaleCount))
            .ToArray();

        // Net and tax are summed separately from the per-line results, so any rounding in the
        // calculator happens per line before the totals are formed.
        TotalNoTax = computations.Sum(x => x.NoTaxUnitPrice);
        TaxAmount = computations.Sum(x => x.TaxUnitPrice);
    }

    /// <summary>
    /// Builds an unsaved estimate of this bill for its customer under the given template; each
    /// line item becomes one estimate line with the same price, count and tax.
    /// </summary>
    public Result<CustomerEstimate, string> GenerateEstimate(Guid templateId)
    {
        return new(new CustomerEstimate
        {
            TemplateId = templateId,
            NamespaceId = NamespaceId,
            CustomerId = CustomerId,
            Customer = Customer!,
            BillId = Id,
            DateCreated = DateTime.UtcNow,
            LineItems = SoldProductsInformation.LineItems.Select(x => new CustomerEstimateLineItem
            {
                EstimateId = Guid.Empty,
                ProductName = x.Product.Name,
                ProductUnitPrice = x.Product.TotalPrice,
                Count = x.SaleCount,
                TaxScheme = x.Product.TaxScheme,
                TaxRate = x.Product.TaxPercentage
            }).ToList()
        });
    }

    /// <summary>
    /// Computes net-taken, tax-kept and outstanding balance per this bill's settlement
    /// semantics. Returns a failed result if the lifecycle events were not loaded.
    /// </summary>
    public ValueResult<BillSettledAmounts> CalculateSettledAmounts()
    {
        // Legacy bills ignore lifecycle events, so this branch succeeds even when LifecycleEvents
        // was never loaded.
        if (SettlementKind == CustomerBillSettlementKind.LegacySimple)
        {
            // no ledger payments
            var legacy = BillSettlementCalculator.Calculate(CustomerBillSettlementKind.LegacySimple, Status,
                TotalNoTax, TaxAmount, ledgerPaidSum: 0);
            return new(legacy);
        }

        // This check runs before summing, so an unloaded collection is reported as an error
        // instead of being counted as zero.
        if (LifecycleEvents is null)
        {
            return new(Data.DebugCodes.BillLifecycleEventsNotLoaded);
        }

        // Events with a null Amount count as 0. An empty collection gives a total of 0.
        var ledgerPaidSum = LifecycleEvents
            .Where(e => e.Kind == BillLifecycleEventKind.Payment)
            .Sum(e => e.Amount ?? 0);

        var result = BillSettlementCalculator.Calculate(CustomerBillSettlementKind.LifecycleEvents, Status,
            TotalNoTax, TaxAmount, ledgerPaidSum);

        return new(result);
    }

    /// <summary>
    /// Converts the CustomerBill to a protobuf-compatible object.
    /// </summary>
    /// <returns>A CustomerBillClass instance representing the current CustomerBill.</returns>
    public CustomerBillClass ToProto()
    {
        // Line items are copied in order, and each sale count travels with its product.
        var soldInfo = new BillsSoldProductInformationClass();
        soldInfo.Products.AddRange(SoldProductsInformation.LineItems.Select(x =>
            new BillsSoldProductInformationRecord()
            {
                Product = x.Product.ToProto(),
                SalesCount = x.SaleCount,
            }));
        // Decimals go over the wire as strings in Formats.DecimalFormat, and FromProto parses them
        // with the same format, so both sides must keep it. The tax totals map to the Vat-named
        // fields. Enums are sent as ints. Metadata, SettlementKind, RegulatoryProvider, lifecycle
        // events and the checkout and org records are not sent.
        var output = new CustomerBillClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            CreatedDate = Timestamp.FromDateTime(CreatedDate),
            EffectiveDate = Timestamp.FromDateTime(EffectiveDate),
            DueDate = DueDate is not null ? Timestamp.FromDateTime(DueDate.Value) : null,
            TotalNoVat = TotalNoTax.ToString(Formats.DecimalFormat),
            VatAmount = TaxAmount.ToString(Formats.DecimalFormat),
            SoldProductsInformation = soldInfo,
            Status = (int)Status,
#pragma warning disable
            PaymentMethod = PaymentMethod,
#pragma warning restore
            Comments = Comments,
            LastConfirmationEmailSentDate = LastConfirmationEmailSentDate != null ? Timestamp.FromDateTime(LastConfirmationEmailSentDate.Value) : null,
            EasyId = EasyId,
            CustomerId = CustomerId.ToString(),
            CustomerInfo = CustomerInfo,
            DiscountTotal = DiscountTotal.ToString(Formats.DecimalFormat),
            DefaultTemplateId = DefaultTemplateId?.ToString(),
            CurrencyDenomination = CurrencyDenomination,
            AttachedCustomer = Customer?.ToProto(),
            CheckoutMethod = (int)CheckoutMethod,
            IsExternallyIssued = IsExternallyIssued,
        };
        // Repeated proto fields cannot be assigned in an initializer, so this one is filled after
        // construction.
        output.PreviousReferenceDocumentIds.AddRange(PreviousReferenceDocumentIds);

        return output;
    }

    /// <summary>
    /// Initializes and returns a CustomerBill object from a CustomerBillClass instance.
    /// </summary>
    /// <param name="proto">The CustomerBillClass source to retrieve data from.</param>
    /// <returns>A CustomerBill with the properties of the given proto instance.</returns>
    public static CustomerBill FromProto(CustomerBillClass proto)
    {
        // Guid.Parse and decimal.Parse throw on empty or malformed strings, so a message without
        // ids or totals fails here. Enum casts accept any int unchecked. Fields that are not on
        // the wire stay at their defaults, for example SettlementKind stays LifecycleEvents.
        var output = new CustomerBill
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            CreatedDate = proto.CreatedDate.ToDateTime(),
            EffectiveDate = proto.EffectiveDate.ToDateTime(),
            DueDate = proto.DueDate?.ToDateTime(),
            TotalNoTax = decimal.Parse(proto.TotalNoVat, Formats.DecimalFormat),
            TaxAmount = decimal.Parse(proto.VatAmount, Formats.DecimalFormat),
            SoldProductsInformation = new BillSoldProductsInformation()
            {
                LineItems = [.. proto.SoldProductsInformation.Products.Select(x => new BillLineItem()
                {
                    Product = BillLineShopProduct.FromProto(x.Product),
                    SaleCount = x.SalesCount,
                })],
            },
            Status = (CustomerBillStatus)proto.Status,
#pragma warning disable
            PaymentMethod = proto.PaymentMethod,
#pragma warning restore
            Comments = proto.Comments,
            LastConfirmationEmailSentDate = proto.LastConfirmationEmailSentDate?.ToDateTime(),
            EasyId = proto.EasyId,
            DiscountTotal = decimal.Parse(proto.DiscountTotal, Formats.DecimalFormat),
            DefaultTemplateId = proto.DefaultTemplateId is null ? null : Guid.Parse(proto.DefaultTemplateId),
            CustomerId = Guid.Parse(proto.CustomerId),
            CustomerInfo = proto.CustomerInfo,
            CurrencyDenomination = proto.CurrencyDenomination,
            CheckoutMethod = (CustomerBillCheckoutMethod)proto.CheckoutMethod,
            IsExternallyIssued = proto.IsExternallyIssued,
            Customer = proto.AttachedCustomer != null ? BusinessCustomer.FromProto(proto.AttachedCustomer) : null,
            PreviousReferenceDocumentIds = [.. proto.PreviousReferenceDocumentIds],
        };

        return output;
    }
}

/// <summary>
/// Represents a collection of sold product information for a bill.
/// </summary>
public class BillSoldProductsInformation
{
    // private backing field is to avoid a null in List which would throw
    // null reference exceptions while deserializing from proto.
    private List<BillLineItem> _lineItems = [];
    /// <summary>
    /// Both the getter and the setter replace null with an empty list, so callers never see null.
    /// </summary>
    public List<BillLineItem> LineItems
    {
        get => _lineItems ?? (_lineItems = []);
        set => _lineItems = value ?? [];
    }
}

/// <summary>
/// SaleCount multiplies the product's price and tax in RebuildPricing.
/// </summary>
public class BillLineItem
{
    public required BillLineShopProduct Product { get; set; }
    public required int SaleCount { get; set; }
}

/// <summary>
/// Minimal info about a CustomerBill, intended for display performance reasons.
/// </summary>
public class CustomerBillLite
{
    public required Guid Id { get; set; }
    public required DateTime EffectiveDate { get; set; }
    public required Guid CustomerId { get; set; }
    public required string CustomerInfo { get; set; }
    public required string EasyId { get; set; }
    public required decimal Total { get; set; }
    public required CustomerBillStatus Status { get; set; }
    public required string CurrencyDenomination { get; set; }
    public required string FullName { get; set; }
    public required string Company { get; set; }
    public required string Phone { get; set; }
    public required string Email { get; set; }

    /// <summary>
    /// Generated protobuf string setters throw on null, so every required string must be non-null
    /// before conversion.
    /// </summary>
    public CustomerBillLiteClass ToProto()
    {
        return new CustomerBillLiteClass
        {
            Id = Id.ToString(),
            EffectiveDate = Timestamp.FromDateTime(EffectiveDate),
            CustomerId = CustomerId.ToString(),
            CustomerInfo = CustomerInfo,
            EasyId = EasyId,
            Total = Total.ToString(Formats.DecimalFormat),
            Status = (int)Status,
            CurrencyDenomination = CurrencyDenomination,
            FullName = FullName,
            Company = Company,
            Phone = Phone,
            Email = Email,
        };
    }

    /// <summary>
    /// Total is parsed with the same decimal format that ToProto writes.
    /// </summary>
    public static CustomerBillLite FromProto(CustomerBillLiteClass proto)
    {
        return new CustomerBillLite
        {
            Id = Guid.Parse(proto.Id),
            EffectiveDate = proto.EffectiveDate.ToDateTime(),
            CustomerId = Guid.Parse(proto.CustomerId),
            CustomerInfo = proto.CustomerInfo,
            EasyId = proto.EasyId,
            Total = decimal.Parse(proto.Total, Formats.DecimalFormat),
            Status = (CustomerBillStatus)proto.Status,
            CurrencyDenomination = proto.CurrencyDenomination,
            FullName = proto.FullName,
            Company = proto.Company,
            Phone = proto.Phone,
            Email = proto.Email,
        };
    }
}

/// <summary>
/// Instances of this class define checkout data for cash checkout of a customer bill.
/// </summary>
public class CustomerBillCashCheckoutData
{
    [Key]
    public Guid Id { get; set; }
    /// <summary>
    /// Links the cash record to its bill. TotalCashAmount is what the customer handed over, not the
    /// bill total.
    /// </summary>
    public required Guid CustomerBillId { get; set; }
    
    public CustomerBill? CustomerBill { get; set; }

    /// <summary>
    /// The total amount of cash supplied by the customer for the purchase.
    /// Stored for audit purposes.
    /// </summary>
    public required decimal TotalCashAmount { get; set; }
}

public class CurrencyNote
{
}
