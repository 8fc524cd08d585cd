using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace ValnoNor.Office.Xsdoc.Serialization
{
    [JsonSourceGenerationOptions(WriteIndented = true, IndentSize = 2, NewLine = "\n")]
    [JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocNode))]
    [JsonSerializable(typeof(global::XsdocModelSpec))]
    [JsonSerializable(typeof(global::XsdocSpecFont))]
    [GeneratedCode("System.Text.Json.SourceGeneration", "10.0.15.2326")]
    public sealed partial class XsdocIndentedJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private JsonTypeInfo<bool>? _Boolean;
        /// <summary>
        /// Defines how to serialize and deserialize a <see cref="bool" />.
        /// </summary>
        public JsonTypeInfo<bool> Boolean
        {
            get => _Boolean ?? (_Boolean = (JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool)));
        }

        private JsonTypeInfo<bool> Create_Boolean(JsonSerializerOptions options)
        {
            JsonTypeInfo<bool> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool>(options, JsonMetadataServices.BooleanConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private JsonTypeInfo<double>? _Double;
        /// <summary>
        /// Defines how to serialize and deserialize a <see cref="double" />.
        /// </summary>
        public JsonTypeInfo<double> Double
        {
            get => _Double ?? (_Double = (JsonTypeInfo<double>)Options.GetTypeInfo(typeof(double)));
        }

        private JsonTypeInfo<double> Create_Double(JsonSerializerOptions options)
        {
            JsonTypeInfo<double> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<double>(options, out jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<double>(options, JsonMetadataServices.DoubleConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>? _XsdocVocabularyEntry;
        /// <summary>
        /// Defines how to serialize and deserialize a <see cref="global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry" />.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry> XsdocVocabularyEntry
        {
            get => _XsdocVocabularyEntry ?? (_XsdocVocabularyEntry = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry> Create_XsdocVocabularyEntry(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>(options, out JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry((string)args[0], (string)args[1], (string)args[2], (string)args[3], (string)args[4]),
                    PropertyMetadataInitializer = _ => XsdocVocabularyEntryPropInit(options),
                    ConstructorParameterMetadataInitializer = XsdocVocabularyEntryCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetConstructor(InstanceMemberBindingFlags, null, new[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) }, null),
                    SerializeHandler = XsdocVocabularyEntrySerializeHandler,
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] XsdocVocabularyEntryPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[5];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Name,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = "name",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Name", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Kind,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Kind",
                JsonPropertyName = "kind",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Kind", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Tier,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Tier",
                JsonPropertyName = "tier",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Tier", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Snippet,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Snippet",
                JsonPropertyName = "snippet",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Snippet", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Detail,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Detail",
                JsonPropertyName = "detail",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Detail", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            return properties;
        }

        private void XsdocVocabularyEntrySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_kind, value.Kind);
            writer.WriteString(PropName_tier, value.Tier);
            writer.WriteString(PropName_snippet, value.Snippet);
            writer.WriteString(PropName_detail, value.Detail);
            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] XsdocVocabularyEntryCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                Name = "Name",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "Kind",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "Tier",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "Snippet",
                ParameterType = typeof(string),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "Detail",
                ParameterType = typeof(string),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            }
        };

        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>? _XsdocMark;
        /// <summary>
        /// Defines how to serialize and deserialize a <see cref="global::ValnoNor.Office.Xsdoc.Model.XsdocMark" />.
        /// </summary>
        public JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark> XsdocMark
        {
            get => _XsdocMark ?? (_XsdocMark = (JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark)));
        }

        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark> Create_XsdocMark(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>(options, out JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>
                {
                    ObjectCreator = static () => new global::ValnoNor.Office.Xsdoc.Model.XsdocMark(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => XsdocMarkPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetConstructor(InstanceMemberBindingFlags, null, Type.EmptyTypes, null),
                    SerializeHandler = XsdocMarkSerializeHandler,
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] XsdocMarkPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Type,
                Setter = static (obj, value) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Type = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetProperty("Type", InstanceMemberBindingFlags, null, typeof(string), [], null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Attrs,
                Setter = static (obj, value) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Attrs = value,
                IgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Attrs",
                JsonPropertyName = "attrs",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetProperty("Attrs", InstanceMemberBindingFlags, null, typeof(global::System.Collections.Generic.Dictionary<string, string>), [], null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.Dictionary<string, string>?>(options, info1);
            properties[1].Order = 1;
            return properties;
        }

        private void XsdocMarkSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Model.XsdocMark? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_type, value.Type);
            if (value.Attrs is { } mark_attrs)
            {
                writer.WritePropertyName(PropName_attrs);
                DictionaryStringStringSerializeHandler(writer, mark_attrs);
            }

            writer.WriteEndObject();
        }

        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>? _XsdocNode;
        /// <summary>
        /// Defines how to serialize and deserialize a <see cref="global::ValnoNor.Office.Xsdoc.Model.XsdocNode" />.
        /// </summary>
        public JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode> XsdocNode
        {
            get => _XsdocNode ?? (_XsdocNode = (JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocNode)));
        }

        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode> Create_XsdocNode(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>(options, out JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>
                {
                    ObjectCreator = static () => new global::ValnoNor.Office.Xsdoc.Model.XsdocNode(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => XsdocNodePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocNode).GetConstructor(InstanceMemberBindingFlags, null, Type.EmptyTypes, null),
                    SerializeHandler = XsdocNodeSerializeHandler,
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private JsonTypeInfo<global::XsdocModelSpec>? _XsdocModelSpec;
        private JsonTypeInfo<global::XsdocSpecFont>? _XsdocSpecFont;
        private JsonTypeInfo<global::XsdocSpecLimits>? _XsdocSpecLimits;
        private JsonTypeInfo<global::XsdocSpecType>? _XsdocSpecType;
        private JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>>? _DictionaryStringString;
        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>? _IReadOnlyListXsdocVocabularyEntry;
        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::XsdocSpecFont>>? _IReadOnlyListXsdocSpecFont;
        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::XsdocSpecType>>? _IReadOnlyListXsdocSpecType;
        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<string>>? _IReadOnlyListString;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>>? _ListXsdocMark;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>>? _ListXsdocNode;
        private JsonTypeInfo<int>? _Int32;
        private JsonTypeInfo<string>? _String;

        private const BindingFlags InstanceMemberBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    }
}
