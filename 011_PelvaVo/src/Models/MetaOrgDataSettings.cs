/*
 * Owned type, stored with its organisation, that holds the default privacy mode for stray files.
 */
using System.ComponentModel;
using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

[Owned]
public class MetaOrgDataSettings
{
    [DefaultValue(StrayFilePrivacyMode.Plain)]
    public StrayFilePrivacyMode DefaultStrayFilePrivacyMode { get; set; }
}
