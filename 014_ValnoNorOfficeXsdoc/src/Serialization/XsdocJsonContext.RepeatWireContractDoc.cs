using System.Collections.Generic;
using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Serialization;
/// <summary>
/// Provides a strongly-typed JsonSerializerContext bound to the XSDOC wire contract.
/// </summary>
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
[JsonSourceGenerationOptions(WriteIndented = false)]
public sealed partial class XsdocJsonContext : JsonSerializerContext
{
}
