using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models
{
    /// <summary>
    /// Represents a payment made via a payment terminal for a CustomerBill.
    /// </summary>
    public class CustomerBillTerminalCheckoutData
    {
        /// <summary>
        /// Unique identifier of this payment.
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// The CustomerBill associated with this payment terminal instance.
        /// </summary>
        public required Guid CustomerBillId { get; set; }

        /// <summary>
        /// Navigation property for the CustomerBill associated with this payment.
        /// </summary>
        public CustomerBill? CustomerBill { get; set; }

        /// <summary>
        /// The OrgPaymentTerminal associated with this payment terminal instance.
        /// </summary>
        public required Guid OrgPaymentTerminalId { get; set; }

        /// <summary>
        /// Navigation property for the OrgPaymentTerminal associated with this payment.
        /// </summary>
        public OrgPaymentTerminal? OrgPaymentTerminal { get; set; }

        /// <summary>
        /// The amount of the payment
        /// </summary>
        public required decimal PaymentAmount { get; set; }

        /// <summary>
        /// PaymentAmount is expressed in this currency.
        /// </summary>
        public required Currency Currency { get; set; }

        /// <summary>
        /// The payment ID used by the payment terminal provider
        ///
        /// For Stripe, might be a PaymentIntent or a SetupIntent ID
        /// </summary>
        public string? TerminalProviderPaymentId { get; set; }

        /// <summary>
        /// Whether this bill is paid or not
        /// </summary>
        public bool Paid { get; set; }
    }
}
