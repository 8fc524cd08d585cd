using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Model;

namespace ValnoNor.Office.Xsdoc.Serialization;

/// <summary>
/// JSON context for xsdoc structures. Property ordering follows declaration order
/// in source (so XsdocNode writes name, kind, tier, snippet, detail, type, attrs,
/// content).
/// </summary>
[JsonSourceGenerationOptions(
    WriteIndented = true,
    IndentSize = 2,
    NewLine = "\n")]
[JsonSerializable(typeof(XsdocNode))]
[JsonSerializable(typeof(XsdocModelSpec))]
[JsonSerializable(typeof(XsdocSpecFont))]
public sealed partial class XsdocIndentedJsonContext : JsonSerializerContext
{
}
