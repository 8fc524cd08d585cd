/*
 * Checks documents given as source text or as a node model. The model path checks nesting depth,
 * serializes the model and parses the result again, so a successful outcome pairs the text with a
 * parse that accepted it. JSON input is size-checked and deserialized before taking the same path.
 * Only the first parser diagnostic is reported.
 */
using System.Text.Json;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Parsing;
using ValnoNor.Office.Xsdoc.Serialization;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Validation;

public sealed record XsdocValidatedDocument(string Source, XsdocParseResult Parse);

public static class XsdocValidator {
    private const int MaxDepth = 36;
    private const int MaxSourceBytes = 4194304;

    public static XsdocParseResult ValidateSource(string source) =>
        XsdocLatexParser.Parse(source);

    public static XsdocOutcome<XsdocValidatedDocument> Canonicalize(string source) {
        XsdocParseResult parsed = XsdocLatexParser.Parse(source);
        // The returned Source is the serializer's output, not the caller's string.
        return parsed.IsValid ? ValidateModel(parsed.Model!) : XsdocOutcome<XsdocValidatedDocument>.Fail(parsed.Diagnostics[0]);
    }

    public static XsdocOutcome<XsdocValidatedDocument> ValidateModel(XsdocNode doc) {
        if (CountDepth(doc, 0) > MaxDepth)
            return XsdocOutcome<XsdocValidatedDocument>.Fail("XSDOC_INVALID", "nesting-too-deep", "The model is nested too deeply.");
        XsdocOutcome<string> serialized = XsdocLatexSerializer.Serialize(doc);
        if (!serialized.IsSuccess) return XsdocOutcome<XsdocValidatedDocument>.Fail(serialized.Error!);
        // Reparsing confirms the model round-trips into source that the parser accepts.
        XsdocParseResult parsed = XsdocLatexParser.Parse(serialized.Value!);
        return parsed.IsValid
            ? XsdocOutcome<XsdocValidatedDocument>.Ok(new XsdocValidatedDocument(serialized.Value!, parsed))
            : XsdocOutcome<XsdocValidatedDocument>.Fail(parsed.Diagnostics[0]);
    }

    public static XsdocOutcome<XsdocValidatedDocument> ValidateModelJson(string json) {
        // The limit counts UTF-8 bytes rather than string characters, and it is checked before any
        // deserialization.
        if (XsdocFormat.Utf8ByteCount(json) > MaxSourceBytes)
            return XsdocOutcome<XsdocValidatedDocument>.Fail("XSDOC_INVALID", "source-too-large", "The model is too large.");
        XsdocNode? node;
        try {
            node = JsonSerializer.Deserialize(json, XsdocJsonContext.Default.XsdocNode);
        } catch (JsonException exception) {
            return XsdocOutcome<XsdocValidatedDocument>.Fail("XSDOC_INVALID", "invalid-structure", "The model is not valid JSON: " + exception.Message);
        }
        // Deserialize returns null for the JSON literal null.
        return node is null
            ? XsdocOutcome<XsdocValidatedDocument>.Fail("XSDOC_INVALID", "invalid-structure", "The model is empty.")
            : ValidateModel(node);
    }

    /// <summary>
    /// Counts the root as 0 and returns the deepest level reached. Recursion stops once the depth
    /// exceeds MaxDepth, so a very deep model returns 37 early instead of walking every level.
    /// </summary>
    private static int CountDepth(XsdocNode node, int depth) {
        if (node.Content is null || depth > MaxDepth) return depth;
        var max = depth;
        foreach (XsdocNode child in node.Content) max = Math.Max(max, CountDepth(child, depth + 1));
        return max;
    }
}
