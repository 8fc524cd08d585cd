using System.Text.Json.Serialization;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>One palette action the editor UI can offer for a selected element.</summary>
public sealed record XsdocVocabularyEntry(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("tier")] string Tier,
    [property: JsonPropertyName("snippet")] string Snippet,
    [property: JsonPropertyName("detail")] string Detail)
{
}
