/*
 * Charge outcome: a required result type plus optional redirect, payment id and message.
 */
namespace PelvaVo.Models;

public class ChargeResult
{
    public required ChargeResultType ResultType { get; set; }

    public string? RedirectUrl { get; set; }

    public Guid? PaymentId { get; set; }

    public string? InfoMessage { get; set; }
}
