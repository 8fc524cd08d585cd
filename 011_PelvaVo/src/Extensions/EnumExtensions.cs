/*
 * Turns model enum values into display text, mostly through two-level switch expressions: the
 * outer arm picks the enum value and the inner arm picks the ClientLanguage. The GetLocalName
 * overloads are extension methods, so callers write value.GetLocalName(language). The overloads
 * treat unmatched values differently: some throw ArgumentOutOfRangeException, some return the
 * literal "Invalid" or "[Unknown language]", and the tax scheme overload has no fallback arm at
 * all. One overload reads its text from a LocaleService instead of taking a language argument.
 * GetFormattedAlignment applies a symbol placement to an amount, and GenerateLocalMap_DayOfWeek
 * inverts the day-name lookup into a dictionary.
 */
using PelvaVo.Models;
using PelvaVo.Models.Dto;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace PelvaVo.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Puts the symbol before or after the amount, with one space between them, and formats the
        /// number with ToCtFormatString. For example, symbol "€" with Post gives the formatted
        /// amount, a space, then "€". An alignment outside Pre and Post returns the text "Invalid"
        /// instead of throwing, so callers get something they can render without handling an
        /// exception.
        /// </summary>
        public static string GetFormattedAlignment(this CurrencySymbolAlignment alignment, string currencySymbol,
            decimal amount) => alignment switch
            {
                CurrencySymbolAlignment.Pre => $"{currencySymbol} {amount.ToCtFormatString()}",
                CurrencySymbolAlignment.Post => $"{amount.ToCtFormatString()} {currencySymbol}",
                _ => "Invalid"
            };

        /// <summary>
        /// Unlike the language-keyed overloads, this one takes its text from the LocaleService's
        /// Repo, so the wording follows whatever that service has loaded rather than a
        /// ClientLanguage argument. Each of the five statuses maps to a Repo property of the same
        /// name. Any other status value throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetLocalName(this BatchBillScanWorkItemStatus status, LocaleService locales) =>
            status switch
            {
                BatchBillScanWorkItemStatus.Processing => locales.Repo.Processing,
                BatchBillScanWorkItemStatus.Failed => locales.Repo.Failed,
                BatchBillScanWorkItemStatus.Staged => locales.Repo.Staged,
                BatchBillScanWorkItemStatus.Completed => locales.Repo.Completed,
                BatchBillScanWorkItemStatus.Pending => locales.Repo.Pending,
                _ => throw new ArgumentOutOfRangeException(nameof(status), status, null)
            };

        /// <summary>
        /// Names each language in its own tongue, so the result does not depend on the UI language:
        /// French always shows as "Français". Only English and French are matched. Every other
        /// value, including Spanish, which the other overloads do list, yields "[Unknown
        /// language]".
        /// </summary>
        public static string GetLocalName(this ClientLanguage language) => language switch
        {
            ClientLanguage.English => "English",
            ClientLanguage.French => "Français",
            _ => "[Unknown language]"
        };

        /// <summary>
        /// All nine listed languages return a string for each of the six periods. A language
        /// outside those nine, or a grouping mode outside Year through Day, throws
        /// ArgumentOutOfRangeException rather than falling back. HalfYear and Quarter use
        /// "Semester" and "Trimester" in English, matching the French terms.
        /// </summary>
        public static string GetLocalName(this BillTimestampGroupingMode groupingMode, ClientLanguage language) =>
            groupingMode switch
            {
                BillTimestampGroupingMode.Year => language switch
                {
                    ClientLanguage.English => "Year",
                    ClientLanguage.French => "Année",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                BillTimestampGroupingMode.HalfYear => language switch
                {
                    ClientLanguage.English => "Semester",
                    ClientLanguage.French => "Semestre",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                BillTimestampGroupingMode.Quarter => language switch
                {
                    ClientLanguage.English => "Trimester",
                    ClientLanguage.French => "Trimestre",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                BillTimestampGroupingMode.Month => language switch
                {
                    ClientLanguage.English => "Month",
                    ClientLanguage.French => "Mois",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                BillTimestampGroupingMode.Week => language switch
                {
                    ClientLanguage.English => "Week",
                    ClientLanguage.French => "Semaine",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                BillTimestampGroupingMode.Day => language switch
                {
                    ClientLanguage.English => "Day",
                    ClientLanguage.French => "Jour",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
                },
                _ => throw new ArgumentOutOfRangeException(nameof(groupingMode), groupingMode, null)
            };

        /// <summary>
        /// Labels the placement setting itself, whereas GetFormattedAlignment applies it to an
        /// amount. An unmatched alignment and an unmatched language both fall back to "Invalid"
        /// rather than throwing, so this overload never raises an exception.
        /// </summary>
        public static string GetLocalName(this CurrencySymbolAlignment alignment, ClientLanguage language) =>
            alignment switch
            {
                CurrencySymbolAlignment.Pre => language switch
                {
                    ClientLanguage.English => "Pre-align",
                    ClientLanguage.French => "Pré-aligner",
                    ClientLanguage.Spanish => "Prealineación",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => "Invalid"
                },
                CurrencySymbolAlignment.Post => language switch
                {
                    ClientLanguage.English => "Post-align",
                    ClientLanguage.French => "Post-aligner",
                    ClientLanguage.Spanish => "Post-alineación",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => "Invalid"
                },
                _ => "Invalid"
            };

        /// <summary>
        /// The same two-level lookup covers Left, Right and Center across the nine listed
        /// languages. Any other alignment or language returns "Invalid", so this overload never
        /// throws either.
        /// </summary>
        public static string GetLocalName(this BillElementAlignment alignment, ClientLanguage language) =>
            alignment switch
            {
                BillElementAlignment.Left => language switch
                {
                    ClientLanguage.English => "Left",
                    ClientLanguage.French => "expr",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => "Invalid"
                },
                BillElementAlignment.Right => language switch
                {
                    ClientLanguage.English => "Right",
                    ClientLanguage.French => "expr",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => "Invalid"
                },
                BillElementAlignment.Center => language switch
                {
                    ClientLanguage.English => "Center",
                    ClientLanguage.French => "expr",
                    ClientLanguage.Spanish => "expr",
                    ClientLanguage.German => "expr",
                    ClientLanguage.Polish => "expr",
                    ClientLanguage.Italian => "expr",
                    ClientLanguage.Hindi => "expr",
                    ClientLanguage.Chinese => "expr",
                    ClientLanguage.Portuguese => "expr",
                    _ => "Invalid"
                },
                _ => "Invalid"
            };

        /// <summary>
        /// Only English, French and Spanish are matched for checkout methods. A client set to any
        /// other language, for example German, gets "Invalid" for every method, and so does an
        /// unlisted method value.
        /// </summary>
        public static string GetLocalName(this CustomerBillCheckoutMethod method, ClientLanguage language) =>
            method switch
            {
                CustomerBillCheckoutMethod.Untracked => language switch
                {
                    ClientLanguage.English => "N/A",
                    ClientLanguage.French => "nul",
                    ClientLanguage.Spanish => "N/D",
                    _ => "Invalid"
                },
                CustomerBillCheckoutMethod.TerminalCheckout => language switch
                {
                    ClientLanguage.English => "Card",
                    ClientLanguage.French => "CB",
                    ClientLanguage.Spanish => "Tarjeta",
                    _ => "Invalid"
                },
                CustomerBillCheckoutMethod.InvoiceCheckout => language switch
                {
                    ClientLanguage.English => "Online",
                    ClientLanguage.French => "Internet",
                    ClientLanguage.Spanish => "En línea",
                    _ => "Invalid"
                },
                CustomerBillCheckoutMethod.Cash => language switch
                {
                    ClientLanguage.English => "Cash",
                    ClientLanguage.French => "Espèces",
                    ClientLanguage.Spanish => "Efectivo",
                    _ => "Invalid"
                },
                CustomerBillCheckoutMethod.BankTransfer => language switch
                {
                    ClientLanguage.English => "Transfer",
                    ClientLanguage.French => "Virement",
                    ClientLanguage.Spanish => "Transferencia",
                    _ => "Invalid"
                },
                CustomerBillCheckoutMethod.Check => language switch
                {
                    ClientLanguage.English => "Check",
                    ClientLanguage.French => "Chèque",
                    ClientLanguage.Spanish => "Cheque",
                    _ => "Invalid"
                },
                _ => "Invalid"
            };

        /// <summary>
        /// Bill statuses follow the same three-language rule as checkout methods. A German client,
        /// an unlisted language or an unknown status all yield "Invalid", so callers see that
        /// literal word rather than an exception.
        /// </summary>
        public static string GetLocalName(this CustomerBillStatus status, ClientLanguage language) =>
            status switch
            {
                CustomerBillStatus.Draft => language switch
                {
                    ClientLanguage.English => "Draft",
                    ClientLanguage.French => "Brouillon",
                    ClientLanguage.Spanish => "Borrador",
                    _ => "Invalid"
                },
                CustomerBillStatus.Unpaid => language switch
                {
                    ClientLanguage.English => "Unpaid",
                    ClientLanguage.French => "Impayée",
                    ClientLanguage.Spanish => "No pagado",
                    _ => "Invalid"
                },
                CustomerBillStatus.Paid => language switch
                {
                    ClientLanguage.English => "Paid",
                    ClientLanguage.French => "Payée",
                    ClientLanguage.Spanish => "Pagado",
                    _ => "Invalid"
                },
                CustomerBillStatus.Void => language switch
                {
                    ClientLanguage.English => "Void",
                    ClientLanguage.French => "Annulée",
                    ClientLanguage.Spanish => "Anulado",
                    _ => "Invalid"
                },
                _ => "Invalid"
            };

        /// <summary>
        /// Builds a reverse lookup from displayed day name to DayOfWeek; in French, "Lundi" maps to
        /// Monday. It calls GetLocalName for all seven days, so any language other than English or
        /// French throws ArgumentOutOfRangeException. The map is rebuilt on each call. Keys use the
        /// default string comparer, which is case-sensitive, so "lundi" is not found.
        /// </summary>
        public static Dictionary<string, DayOfWeek> GenerateLocalMap_DayOfWeek(ClientLanguage language) =>
            Enum.GetValues<DayOfWeek>().ToDictionary(x => x.GetLocalName(language), x => x);

        /// <summary>
        /// Only English and French are supported: other languages throw
        /// ArgumentOutOfRangeException, and so does a value outside Sunday to Saturday. Names are
        /// capitalized in both languages, so the keys of GenerateLocalMap_DayOfWeek are capitalized
        /// too.
        /// </summary>
        public static string GetLocalName(this DayOfWeek dayOfWeek, ClientLanguage language) => dayOfWeek switch
        {
            DayOfWeek.Sunday => language switch
            {
                ClientLanguage.English => "Sunday",
                ClientLanguage.French => "Dimanche",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Monday => language switch
            {
                ClientLanguage.English => "Monday",
                ClientLanguage.French => "Lundi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Tuesday => language switch
            {
                ClientLanguage.English => "Tuesday",
                ClientLanguage.French => "Mardi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Wednesday => language switch
            {
                ClientLanguage.English => "Wednesday",
                ClientLanguage.French => "Mercredi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Thursday => language switch
            {
                ClientLanguage.English => "Thursday",
                ClientLanguage.French => "Jeudi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Friday => language switch
            {
                ClientLanguage.English => "Friday",
                ClientLanguage.French => "Vendredi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            DayOfWeek.Saturday => language switch
            {
                ClientLanguage.English => "Saturday",
                ClientLanguage.French => "Samedi",
                _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
            },
            _ => throw new ArgumentOutOfRangeException(nameof(dayOfWeek), dayOfWeek, null)
        };

        /// <summary>
        /// Neither switch has a default arm. A language other than English, French or Spanish, or a
        /// scheme other than the two listed, therefore throws SwitchExpressionException at run
        /// time, instead of the ArgumentOutOfRangeException or "Invalid" used elsewhere in this
        /// class.
        /// </summary>
        public static string GetLocalName(this TaxScheme scheme, ClientLanguage language) => scheme switch
        {
            TaxScheme.TaxIncludedInProduct => language switch
            {
                ClientLanguage.English => "Tax included in total",
                ClientLanguage.French => "Taxe incluse dans la somme",
                ClientLanguage.Spanish => "Impuestos incluidos en el total"
            },
            TaxScheme.TaxExcludedFromProduct => language switch
            {
                ClientLanguage.English => "Tax excluded from total",
                ClientLanguage.French => "Taxe exclue de la somme",
                ClientLanguage.Spanish => "Impuesto excluido del total"
            }
        };
    }
}
