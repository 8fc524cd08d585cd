/*
 * Enumerations selecting the export output format and the payment state a bill PDF represents.
 */
namespace ValnoNorPdfGenerator.Services;

public enum ExportFormat
{
    Pdf,
    Xps
}

public enum BillPdfPaymentKind
{
    Unpaid,
    Paid,
    PartiallyPaid,
    StatusOnly,
}
