using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ValnoNor.Office.Xsdoc.Serialization;

/// <summary>One allowed XML element: its bare name, the group it belongs to, and its permitted attribute names.</summary>
public sealed record XsdocSpecType(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("group")] string Group,
    [property: JsonPropertyName("attrs")] IReadOnlyList<string> Attrs);

/// <summary>Numeric limits of the spec.</summary>
public sealed record XsdocSpecLimits(
    [property: JsonPropertyName("maxSourceBytes")] int MaxSourceBytes,
    [property: JsonPropertyName("maxImages")] int MaxImages,
    [property: JsonPropertyName("maxNestingDepth")] int MaxNestingDepth,
    [property: JsonPropertyName("maxOpBatchInsertBytes")] int MaxOpBatchInsertBytes,
    [property: JsonPropertyName("sizeMinPt")] double SizeMinPt,
    [property: JsonPropertyName("sizeMaxPt")] double SizeMaxPt,
    [property: JsonPropertyName("docSizeMinPt")] double DocSizeMinPt,
    [property: JsonPropertyName("docSizeMaxPt")] double DocSizeMaxPt,
    [property: JsonPropertyName("imageWidthMinMm")] double ImageWidthMinMm,
    [property: JsonPropertyName("imageWidthMaxMm")] double ImageWidthMaxMm,
    [property: JsonPropertyName("layerMin")] int LayerMin,
    [property: JsonPropertyName("layerMax")] int LayerMax,
    [property: JsonPropertyName("floatPageMin")] int FloatPageMin,
    [property: JsonPropertyName("floatPageMax")] int FloatPageMax,
    [property: JsonPropertyName("floatXMinMm")] double FloatXMinMm,
    [property: JsonPropertyName("floatXMaxMm")] double FloatXMaxMm,
    [property: JsonPropertyName("floatYMinMm")] double FloatYMinMm,
    [property: JsonPropertyName("floatYMaxMm")] double FloatYMaxMm,
    [property: JsonPropertyName("floatWMinMm")] double FloatWMinMm,
    [property: JsonPropertyName("floatWMaxMm")] double FloatWMaxMm,
    [property: JsonPropertyName("floatHMinMm")] double FloatHMinMm,
    [property: JsonPropertyName("floatHMaxMm")] double FloatHMaxMm);
