/*
 * Protobuf enums describing FrancePdp invoices: document kind, incoming source, payment status,
 * lifecycle debug carrier, merchandise kind and self-billed header flavour. Each one starts at
 * Unspecified = 0, the proto3 default for an unset field, so a message that never set the field
 * reads as Unspecified rather than as a real choice. The OriginalName attributes carry the full
 * upper-case proto names that protobuf's name-based formats such as JSON use.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum FrancePdpInvoiceDocumentKind {
    [pbr::OriginalName("FRANCE_PDP_INVOICE_DOCUMENT_KIND_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_DOCUMENT_KIND_INVOICE")] Invoice = 1,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_DOCUMENT_KIND_CREDIT_NOTE")] CreditNote = 2,
  }

  /// <summary>
  /// Where an incoming invoice came from: FrenchPa or StandardPeppol.
  /// </summary>
  public enum FrancePdpInvoiceIncomingSource {
    [pbr::OriginalName("FRANCE_PDP_INVOICE_INCOMING_SOURCE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_INCOMING_SOURCE_FRENCH_PA")] FrenchPa = 1,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_INCOMING_SOURCE_STANDARD_PEPPOL")] StandardPeppol = 2,
  }

  /// <summary>
  /// Contested is a third, separate value beside Unpaid and Paid, not a flag on either.
  /// </summary>
  public enum FrancePdpInvoicePaymentStatus {
    [pbr::OriginalName("FRANCE_PDP_INVOICE_PAYMENT_STATUS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_PAYMENT_STATUS_UNPAID")] Unpaid = 1,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_PAYMENT_STATUS_PAID")] Paid = 2,
    [pbr::OriginalName("FRANCE_PDP_INVOICE_PAYMENT_STATUS_CONTESTED")] Contested = 3,
  }

  public enum FrancePdpLifecycleDebugCarrier {
    [pbr::OriginalName("FRANCE_PDP_LIFECYCLE_DEBUG_CARRIER_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_LIFECYCLE_DEBUG_CARRIER_CDAR")] Cdar = 1,
    [pbr::OriginalName("FRANCE_PDP_LIFECYCLE_DEBUG_CARRIER_PEPPOL_INVOICE_RESPONSE")] PeppolInvoiceResponse = 2,
  }

  public enum FrancePdpMerchandiseKind {
    [pbr::OriginalName("FRANCE_PDP_MERCHANDISE_KIND_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_MERCHANDISE_KIND_GOODS")] Goods = 1,
    [pbr::OriginalName("FRANCE_PDP_MERCHANDISE_KIND_SERVICES")] Services = 2,
  }

  /// <summary>
  /// Binary protobuf sends the numeric values, not the names, so renumbering a member changes what
  /// stored or sent messages decode to.
  /// </summary>
  public enum FrancePdpSelfBilledHeaderFlavour {
    [pbr::OriginalName("FRANCE_PDP_SELF_BILLED_HEADER_FLAVOUR_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_SELF_BILLED_HEADER_FLAVOUR_FRANCE_CIUS")] FranceCius = 1,
    [pbr::OriginalName("FRANCE_PDP_SELF_BILLED_HEADER_FLAVOUR_PEPPOL_SELF_BILLING")] PeppolSelfBilling = 2,
  }

  #endregion

}

#endregion Designer generated code
