#pragma warning disable CS0618 // Suppress warnings about [Obsolete] member usage in generated code.
#pragma warning disable CA1310 // Specify StringComparison for correctness
#pragma warning disable CA1311 // Specify a culture or use an invariant version
#pragma warning disable CA1869 // Cache and reuse 'JsonSerializerOptions' instances
#pragma warning disable SYSLIB1056 // Specialized source generator used automatically
#nullable disable annotations // Required for proper annotation of nullable reference types on .NET Framework.
#nullable disable warnings // Disable warnings about mismatches between these nullable annotations and those inferred by Roslyn.

namespace ValnoNor.Office.Xsdoc.Serialization
{
    public sealed partial class XsdocIndentedJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] XsdocModelSpecPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[14];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).FormatVersion,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FormatVersion",
                JsonPropertyName = "formatVersion",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("FormatVersion", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Header,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Header",
                JsonPropertyName = "header",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Header", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).EmptyTemplate,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EmptyTemplate",
                JsonPropertyName = "emptyTemplate",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("EmptyTemplate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecType>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Nodes,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Nodes",
                JsonPropertyName = "nodes",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Nodes", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecType>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecType>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Marks,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Marks",
                JsonPropertyName = "marks",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Marks", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecType>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).MarkOrder,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MarkOrder",
                JsonPropertyName = "markOrder",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("MarkOrder", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Fonts,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fonts",
                JsonPropertyName = "fonts",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Fonts", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            properties[6].IsGetNullable = false;
            properties[6].IsSetNullable = false;

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecFont>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).FontCatalog,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FontCatalog",
                JsonPropertyName = "fontCatalog",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("FontCatalog", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecFont>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            properties[7].IsGetNullable = false;
            properties[7].IsSetNullable = false;

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).ParagraphAligns,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ParagraphAligns",
                JsonPropertyName = "paragraphAligns",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("ParagraphAligns", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            properties[8].IsGetNullable = false;
            properties[8].IsSetNullable = false;

            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).ImageAligns,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ImageAligns",
                JsonPropertyName = "imageAligns",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("ImageAligns", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            properties[9].IsGetNullable = false;
            properties[9].IsSetNullable = false;

            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).BorderStyles,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BorderStyles",
                JsonPropertyName = "borderStyles",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("BorderStyles", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            properties[10].IsGetNullable = false;
            properties[10].IsSetNullable = false;

            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).LengthUnits,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LengthUnits",
                JsonPropertyName = "lengthUnits",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("LengthUnits", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<string>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
            properties[11].IsGetNullable = false;
            properties[11].IsSetNullable = false;

            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecLimits>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Limits,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Limits",
                JsonPropertyName = "limits",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Limits", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocSpecLimits), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);
            properties[12].IsGetNullable = false;
            properties[12].IsSetNullable = false;

            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec)obj).Vocabulary,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Vocabulary",
                JsonPropertyName = "vocabulary",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec).GetProperty("Vocabulary", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);
            properties[13].IsGetNullable = false;
            properties[13].IsSetNullable = false;

            return properties;
        }

        private void XsdocModelSpecSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Serialization.XsdocModelSpec? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_formatVersion, value.FormatVersion);
            writer.WriteString(PropName_header, value.Header);
            writer.WriteString(PropName_emptyTemplate, value.EmptyTemplate);
            writer.WritePropertyName(PropName_nodes);
            IReadOnlyListXsdocSpecTypeSerializeHandler(writer, value.Nodes);
            writer.WritePropertyName(PropName_marks);
            IReadOnlyListXsdocSpecTypeSerializeHandler(writer, value.Marks);
            writer.WritePropertyName(PropName_markOrder);
            IReadOnlyListStringSerializeHandler(writer, value.MarkOrder);
            writer.WritePropertyName(PropName_fonts);
            IReadOnlyListStringSerializeHandler(writer, value.Fonts);
            writer.WritePropertyName(PropName_fontCatalog);
            IReadOnlyListXsdocSpecFontSerializeHandler(writer, value.FontCatalog);
            writer.WritePropertyName(PropName_paragraphAligns);
            IReadOnlyListStringSerializeHandler(writer, value.ParagraphAligns);
            writer.WritePropertyName(PropName_imageAligns);
            IReadOnlyListStringSerializeHandler(writer, value.ImageAligns);
            writer.WritePropertyName(PropName_borderStyles);
            IReadOnlyListStringSerializeHandler(writer, value.BorderStyles);
            writer.WritePropertyName(PropName_lengthUnits);
            IReadOnlyListStringSerializeHandler(writer, value.LengthUnits);
            writer.WritePropertyName(PropName_limits);
            XsdocSpecLimitsSerializeHandler(writer, value.Limits);
            writer.WritePropertyName(PropName_vocabulary);
            IReadOnlyListXsdocVocabularyEntrySerializeHandler(writer, value.Vocabulary);
            writer.WriteEndObject();
        }
    }
}
