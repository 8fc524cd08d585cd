using System.ComponentModel;

using PelvaVo.Services;

namespace PelvaVo.Models;

/// <summary>
/// Workflows in ValnoNor that send meaningful notifications to a user.
/// 
/// Examples include usage reminders, notifying users about low inventory, low balance,
/// overdue payments etc., reminding users to generate and send proformas which have not been
/// paid in some number of days, and so on.
/// 
/// Each one of those notifications must have a preference that allows the user to
/// unsubscribe from it.
/// </summary>
public class NotificationSubscriptionRecordData
{
    /// <summary>
    /// Language the recipient expects to receive the email in.
    /// </summary>
    public required ClientLanguage RequestedLanguage { get; set; }

    /// <summary>
    /// Reminders shown to users who haven't logged in to ValnoNor in several days, encouraging
    /// them to return and continue tracking their time and managing their business.
    /// </summary>
    [DefaultValue(true)]
    public bool FrequentUsageReminders { get; set; } = true;

    /// <summary>
    /// Periodic reminders for users who haven't logged in to ValnoNor in some time, encouraging them
    /// to return and continue using the platform to keep their business running smoothly.
    /// </summary>
    [DefaultValue(true)]
    public bool InfrequentUsageReminders { get; set; } = true;

    /// <summary>
    /// Tips and tricks about using ValnoNor to manage time, finances, and other business operations
    /// more effectively.
    /// </summary>
    [DefaultValue(true)]
    public bool TipsAndTricks { get; set; } = true;

    /// <summary>
    /// Notifications about remotely running payment workflows.
    /// </summary>
    [DefaultValue(true)]
    public bool RemotePayments { get; set; } = true;

    /// <summary>
    /// Reminders about unpaid bills, overdue payments, and other financial actions that require attention.
    /// </summary>
    [DefaultValue(true)]
    public bool UnpaidBillsReminders { get; set; } = true;

    /// <summary>
    /// Reminders about end-of-month reports and summaries, encouraging users to keep their business
    /// data updated and accurate at the end of each month.
    /// </summary>
    [DefaultValue(true)]
    public bool EndOfMonthReportsReminders { get; set; } = true;
}
