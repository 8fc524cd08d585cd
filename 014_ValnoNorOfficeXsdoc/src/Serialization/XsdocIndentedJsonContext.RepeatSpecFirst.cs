using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Model;

namespace ValnoNor.Office.Xsdoc.Serialization;

[JsonSourceGenerationOptions(
    WriteIndented = true,
    IndentSize = 2,
    NewLine = "\n")]
[JsonSerializable(typeof(XsdocModelSpec))]
[JsonSerializable(typeof(XsdocNode))]
[JsonSerializable(typeof(XsdocSpecFont))]
public sealed partial class XsdocIndentedJsonContext : JsonSerializerContext
{
}
