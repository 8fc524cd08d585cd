using PelvaVo.Services;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models
{
    /// <summary>
    /// Instances of this class define checkout data for external invoice integrations.
    /// </summary>
    [Index(nameof(NamespaceId))]
    [Index(nameof(CustomerId))]
    [Index(nameof(CustomerBillId))]
    public class CustomerBillInvoiceCheckoutData
    {
        [Key]
        public Guid Id { get; set; }
        /// <summary>
        /// The customer link is optional, unlike the bill link.
        /// </summary>
        public Guid? CustomerId { get; set; }

        /// <summary>
        /// Indexed for per-namespace queries. The navigation is optional and is null unless loaded.
        /// </summary>
        public Guid NamespaceId { get; set; }
        public Namespace? Namespace { get; set; }

        /// <summary>
        /// Indexed, so the checkout record can be found from its bill.
        /// </summary>
        public required Guid CustomerBillId { get; set; }
        
        /// <summary>
        /// The bill this record is attached to
        /// </summary>
        public CustomerBill? CustomerBill { get; set; }

        /// <summary>
        /// Id of the external invoice the bill is checked out through.
        /// Ensured to have [A-Za-z0-9]+ formatting
        /// </summary>
        public required string ProviderInvoiceId { get; set; }

        /// <summary>
        /// Invoice provider for this purchase.
        /// </summary>
        public required CustomerInvoicePaymentProvider PaymentProvider { get; set; }

        /// <summary>
        /// Currency denomination used for checkout.
        /// Lowercase string representing ISO 4217 code (for example brl, usd)
        /// </summary>
        public required string ProviderCurrencyId { get; set; }

        /// <summary>
        /// Total amount of a customer bill
        /// </summary>
        public required decimal TotalAmountRequested { get; set; }
        
        /// <summary>
        /// Total amount allocated to this bill.
        /// </summary>
        public decimal? TotalAmountAllocated { get; set; }

        /// <summary>
        /// Date and time in UTC of when the external invoice was issued.
        /// </summary>
        public required DateTime DateCreated { get; set; }

        /// <summary>
        /// Date and time in UTC of when the invoice got paid.
        /// </summary>
        public DateTime? DatePaid { get; set; }

        /// <summary>
        /// Current state for the invoice.
        /// </summary>
        public required CustomerInvoiceStatus Status { get; set; }

        /// <summary>
        /// Data about the customer related to this invoice.
        /// </summary>
        public required InvoiceCheckoutCustomerMetadata CustomerMetadata { get; set; }

        /// <summary>
        /// Provider specific data for the invoice.
        /// </summary>
        public required InvoiceCheckoutPaymentProviderMetadata ProviderMetadata { get; set; }

        /// <summary>
        /// Data about the org at the time of checkout.
        /// </summary>
        public required InvoiceCheckoutOrgMetadata OrgMetadata { get; set; }
    }

    /// <summary>
    /// Owned, so it is stored as part of the checkout record. It keeps the org name as it was at
    /// invoicing, so later renames do not change it.
    /// </summary>
    [Owned]
    public class InvoiceCheckoutOrgMetadata
    {
        /// <summary>
        /// The org name at the time of invoicing.
        /// </summary>
        public required string OrgName { get; set; }
    }

    /// <summary>
    /// FirstCheck and LastCheck must be set when the record is created. CheckCount starts at 0.
    /// </summary>
    public class InvoiceCheckoutPaymentProviderMetadata
    {
        /// <summary>
        /// Date and time of the last (possibly successful) check.
        /// </summary>
        public required DateTime LastCheck { get; set; }
        
        /// <summary>
        /// External URL for paying the bill.
        /// </summary>
        public required string ExternalUrl { get; set; }
        
        /// <summary>
        /// Date and time of when the first check was made.
        /// </summary>
        public required DateTime FirstCheck { get; set; }

        /// <summary>
        /// How many times we've checked with the external provider for payment status.
        /// </summary>
        public int CheckCount { get; set; }
    };

    /// <summary>
    /// Owned by the checkout record. EmailsSendTimes starts empty rather than null.
    /// </summary>
    [Owned]
    public class InvoiceCheckoutCustomerMetadata
    {
        /// <summary>
        /// Email address the invoice was sent to.
        /// Ensured to be in lowercase.
        /// </summary>
        public required string Email { get; set; }

        /// <summary>
        /// Telephone number of the person who asked for the invoice.
        /// </summary>
        public string? PhoneNumber { get; set; }

        /// <summary>
        /// Stripe customer ID associated with the invoice, if any.
        /// </summary>
        public required string StripeCustomerId { get; set; }

        /// <summary>
        /// One entry (UTC) for each email that has been sent out.
        /// </summary>
        public DateTime[] EmailsSendTimes { get; set; } = [];

        /// <summary>
        /// Locale to be used in emails for the customer.
        /// </summary>
        public required ClientLanguage PreferredLocale { get; set; }
    }
}
