/*
 * Alert tags 0 to 4, one for each service reported offline.
 */
namespace PelvaVo.Models;

public enum SystemStatusAlertTag
{
    DatabaseOffline = 0,
    SearchCacheOffline = 1,
    KeyValueCacheOffline = 2,
    SmtpOffline = 3,
    AmqpOffline = 4
}
