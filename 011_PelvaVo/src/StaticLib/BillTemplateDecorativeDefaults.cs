/*
 * Resolves a bill template's header and footer. The template's own text wins when it holds
 * anything but whitespace; otherwise a locale default is used.
 */
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;

namespace PelvaVo.StaticLib;

public static class BillTemplateDecorativeDefaults {
    public static string ResolveHeader(EntityLocales locales, BillTemplate template) {
        if (!string.IsNullOrWhiteSpace(template.Header)) {
            return template.Header;
        }

        // A blank company name falls back to the locale placeholder, so the default header is
        // never built around empty text.
        string companyName = string.IsNullOrWhiteSpace(template.CompanyName)
            ? locales.UnspecifiedCompanyPlaceholder
            : template.CompanyName;
        return locales.BillTemplateDefaultHeader(companyName);
    }

    public static string ResolveFooter(EntityLocales locales, BillTemplate template) {
        if (!string.IsNullOrWhiteSpace(template.Footer)) {
            return template.Footer;
        }

        return locales.BillTemplateDefaultFooter;
    }
}
