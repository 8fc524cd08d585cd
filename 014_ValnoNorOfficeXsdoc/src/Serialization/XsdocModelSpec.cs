using System.Collections.Generic;
using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Format;

namespace ValnoNor.Office.Xsdoc.Serialization;

/// <summary>
/// The JSON container for the parser model spec. Property declaration order fixes field order in the
/// emitted file.
/// </summary>
public sealed record XsdocModelSpec(
    [property: JsonPropertyName("formatVersion")] int FormatVersion,
    [property: JsonPropertyName("header")] string Header,
    [property: JsonPropertyName("emptyTemplate")] string EmptyTemplate,
    [property: JsonPropertyName("nodes")] IReadOnlyList<XsdocSpecType> Nodes,
    [property: JsonPropertyName("marks")] IReadOnlyList<XsdocSpecType> Marks,
    [property: JsonPropertyName("markOrder")] IReadOnlyList<string> MarkOrder,
    [property: JsonPropertyName("fonts")] IReadOnlyList<string> Fonts,
    [property: JsonPropertyName("fontCatalog")] IReadOnlyList<XsdocSpecFont> FontCatalog,
    [property: JsonPropertyName("paragraphAligns")] IReadOnlyList<string> ParagraphAligns,
    [property: JsonPropertyName("imageAligns")] IReadOnlyList<string> ImageAligns,
    [property: JsonPropertyName("borderStyles")] IReadOnlyList<string> BorderStyles,
    [property: JsonPropertyName("lengthUnits")] IReadOnlyList<string> LengthUnits,
    [property: JsonPropertyName("limits")] XsdocSpecLimits Limits,
    [property: JsonPropertyName("vocabulary")] IReadOnlyList<XsdocVocabularyEntry> Vocabulary);
