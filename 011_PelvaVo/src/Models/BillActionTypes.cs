/*
 * Constant names for bill action types, plus a payload class for each. Every payload class derives
 * from an abstract base that carries the type name.
 */
namespace PelvaVo.Models;

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Defines the purchase action type names and, as <see cref="BillActionData"/> subclasses, the data each action carries.
/// </summary>
public static class BillActionTypes {
  /// <summary>
  /// nameof makes each value equal to its constant's name, so renaming a constant changes the
  /// stored string.
  /// </summary>
  public const string BillCreditPurchase = nameof(BillCreditPurchase);
  public const string EmailCreditPurchase = nameof(EmailCreditPurchase);
  public const string DataExportPurchase = nameof(DataExportPurchase);

  public const string BalanceRepayment = nameof(BalanceRepayment);

  public abstract class BillActionData {
    /// <summary>
    /// Expected to hold one of the constants above. Nothing in these classes checks that it matches
    /// the subclass.
    /// </summary>
    public required string BillActionType { get; set; }
  }

  public sealed class BillCreditPurchaseData : BillActionData {
    public required int Units { get; set; }
    public required TimeSpan Validity { get; set; }
  }

  public sealed class EmailCreditPurchaseData : BillActionData {
    public required int Units { get; set; }
    public required TimeSpan Validity { get; set; }
  }

  public sealed class DataExportPurchaseData : BillActionData {
    public required int Units { get; set; }
    public required TimeSpan Validity { get; set; }
  }

  public sealed class BalanceRepaymentActionData : BillActionData {
    /// <summary>
    /// Repayment carries only the ids of the balances involved, with no units or validity.
    /// </summary>
    public required Guid[] BalanceIds { get; set; }
  }
}
