/*
 * Diagnostics and spans serialize to JSON with lowercase property names. An outcome counts as
 * success only when its Error is null.
 */
using System.Text.Json.Serialization;

namespace ValnoNor.Office.Xsdoc.Types;

public sealed record XsdocDiagnostic(
    [property: JsonPropertyName("code")] string Code,
    [property: JsonPropertyName("rule")] string Rule,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("from")] int From,
    [property: JsonPropertyName("to")] int To
);

public readonly record struct XsdocSpan([property: JsonPropertyName("from")] int From, [property: JsonPropertyName("to")] int To);

public readonly record struct XsdocOutcome<T> {
    private XsdocOutcome(T? value, XsdocDiagnostic? error) {
        Value = value;
        Error = error;
    }

    public T? Value { get; }
    public XsdocDiagnostic? Error { get; }
    /// <summary>
    /// A success may still carry a null or default Value.
    /// </summary>
    public bool IsSuccess => Error is null;
    public static XsdocOutcome<T> Ok(T value) => new(value, null);
    public static XsdocOutcome<T> Fail(XsdocDiagnostic error) => new(default, error);
    /// <summary>
    /// Builds a diagnostic with From and To both set to zero, for failures that have no source
    /// position.
    /// </summary>
    public static XsdocOutcome<T> Fail(string code, string rule, string message) =>
        new(default, new XsdocDiagnostic(code, rule, message, 0, 0));
}
