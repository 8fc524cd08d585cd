namespace ValnoNor.Office.Xsdoc.Serialization;

using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Types;
using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// XsdocJsonContext.
/// </summary>
[JsonSourceGenerationOptions(WriteIndented = false)]
[JsonSerializable(typeof(XsdocNode))]
[JsonSerializable(typeof(XsdocMark))]
[JsonSerializable(typeof(XsdocDiagnostic))]
[JsonSerializable(typeof(List<XsdocDiagnostic>))]
[JsonSerializable(typeof(XsdocSpan))]
[JsonSerializable(typeof(List<Format.XsdocVocabularyEntry>))]
[JsonSerializable(typeof(XsdocTextDelta))]
[JsonSerializable(typeof(List<XsdocTextDelta>))]
[JsonSerializable(typeof(XsdocModelSpec))]
[JsonSerializable(typeof(XsdocSpecFont))]
public sealed partial class XsdocJsonContext : JsonSerializerContext
{
}
