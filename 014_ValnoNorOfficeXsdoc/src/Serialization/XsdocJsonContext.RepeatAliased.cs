using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Serialization;
using ValnoNor.Office.Xsdoc.Sync;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Types;
using XsdocDiagnosticList = System.Collections.Generic.List<ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>;
using XsdocTextDeltaList = System.Collections.Generic.List<ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta>;
using XsdocVocabularyEntryList = System.Collections.Generic.List<ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>;
using XsdocModelSpec = ValnoNor.Office.Xsdoc.Format.XsdocModelSpec;
using XsdocSpecFont = ValnoNor.Office.Xsdoc.Format.XsdocModelSpec.XsdocSpecFont;

namespace ValnoNor.Office.Xsdoc.Serialization;

/// <summary>
/// AOT 호환 JSON 컨텍스트. .xsdoc.json 직렬화/역직렬화 전용.
/// 리플렉션 없이 빌드 타임 소스 생성으로 안전하게 처리합니다.
/// </summary>
[JsonSourceGenerationOptions(WriteIndented = false)]
[JsonSerializable(typeof(XsdocNode))]
[JsonSerializable(typeof(XsdocMark))]
[JsonSerializable(typeof(XsdocDiagnostic))]
[JsonSerializable(typeof(XsdocDiagnosticList))]
[JsonSerializable(typeof(XsdocSpan))]
[JsonSerializable(typeof(XsdocVocabularyEntryList))]
[JsonSerializable(typeof(XsdocTextDelta))]
[JsonSerializable(typeof(XsdocTextDeltaList))]
[JsonSerializable(typeof(XsdocModelSpec))]
[JsonSerializable(typeof(XsdocSpecFont))]
public sealed partial class XsdocJsonContext : JsonSerializerContext;
