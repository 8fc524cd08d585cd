/*
 * Static language settings: the client languages on offer, an icon file for each language, and a
 * lookup from locale name back to language.
 */
namespace PelvaVo.Data;

using PelvaVo.Extensions;
using PelvaVo.Services;
using System.Collections.Immutable;
using System.Runtime.InteropServices;

public static class SharedConfigData {
  public static readonly ImmutableArray<ClientLanguage> AvailableLanguages =
    ImmutableCollectionsMarshal.AsImmutableArray(new[] { ClientLanguage.English, ClientLanguage.French });

  public static readonly ImmutableDictionary<ClientLanguage, string> LanguageIcons = new Dictionary<ClientLanguage, string>() {
    { ClientLanguage.English, "uk_flag.png" },
    { ClientLanguage.French, "french_flag.png" },
    { ClientLanguage.Spanish, "spanish_flag.png" }
  }.ToImmutableDictionary();

  public static readonly string AppHomePageUrl = "https://vendor.example/entity-valnonor/";

  /// <summary>
  /// Built from AvailableLanguages, which must stay declared above this field because static
  /// initializers run in textual order. Duplicate local names would make ToImmutableDictionary
  /// throw.
  /// </summary>
  public static readonly ImmutableDictionary<string, ClientLanguage> AvailableLanguagesLocaleMap = AvailableLanguages.ToImmutableDictionary(x => x.GetLocalName(), x => x);
}
