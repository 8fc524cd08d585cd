/*
 * Holds string constants that name client log events. Each value is a dotted path: a scope such as
 * page or app, then often a platform such as desktop or mobile, then a feature, and last an
 * action.
 */
namespace PelvaVo.Data;

public static class ClientLogEvents
{
    public const string HomePageLoaded = "page.home.load";
    public const string DesktopAppOpened = "app.desktop.open";
    public const string DesktopMelvotecBeginLogin = "app.desktop.melvotec.beginLogin";
    public const string DesktopMelvotecCompleteLogin = "app.desktop.melvotec.completeLogin";
    public const string DesktopPaymentMethodStartCreate = "app.desktop.paymentMethods.startCreate";
    public const string DesktopPaymentMethodCompleteCreate = "app.desktop.paymentMethods.completeCreate";
    public const string DesktopUpdateAccept = "app.desktop.update.accept";
    public const string DesktopUpdateRefuse = "app.desktop.update.refuse";
    public const string DesktopSaveLegalOrgInfo = "app.desktop.legalOrgInfo.save";
    /// <summary>
    /// Notification refusal is split into a UI variant and a system variant, while the allowed case
    /// maps to a key ending in accept.
    /// </summary>
    public const string MobileNotificationsAllowed = "app.mobile.notifications.accept";
    public const string MobileNotificationsRefusedUI = "app.mobile.notifications.refuseUI";
    public const string MobileNotificationsRefusedSystem = "app.mobile.notifications.refuseSystem";
    /// <summary>
    /// The bill PDF events use a client.bills.pdf prefix instead of app.*, and name the failure
    /// stage in the last segment.
    /// </summary>
    public const string BillPdfServerRejected = "client.bills.pdf.server_rejected";
    public const string BillPdfRpcFailed = "client.bills.pdf.rpc_failed";
    public const string BillPdfRequestFailed = "client.bills.pdf.request_failed";
}
