using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Serialization;

[JsonSourceGenerationOptions(WriteIndented = false)]
[JsonSerializable(typeof(XsdocNode))]
[JsonSerializable(typeof(XsdocMark))]
[JsonSerializable(typeof(XsdocDiagnostic))]
[JsonSerializable(typeof(List<XsdocDiagnostic>))]
[JsonSerializable(typeof(XsdocSpan))]
[JsonSerializable(typeof(List<XsdocVocabularyEntry>))]
[JsonSerializable(typeof(XsdocTextDelta))]
[JsonSerializable(typeof(List<XsdocTextDelta>))]
[JsonSerializable(typeof(XsdocModelSpec))]
[JsonSerializable(typeof(XsdocSpecFont))]
public sealed partial class XsdocJsonContext : JsonSerializerContext;
