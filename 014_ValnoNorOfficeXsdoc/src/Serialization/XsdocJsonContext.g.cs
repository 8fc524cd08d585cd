#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS1591
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS8605
#pragma warning disable CS8610
#pragma warning disable CS8618
#pragma warning disable CS8619
#pragma warning disable CS8620
#pragma warning disable CS8631
#pragma warning disable CS8641
#pragma warning disable CS8765
#pragma warning disable CS9113
#nullable enable annotations
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace ValnoNor.Office.Xsdoc.Serialization
{
    partial class XsdocJsonContext
    {
        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic> Create_XsdocDiagnostic(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>(options, out JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic> objectInfo = new JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic((string)args[0], (string)args[1], (string)args[2], (int)args[3], (int)args[4]),
                    PropertyMetadataInitializer = _ => XsdocDiagnosticPropInit(options),
                    ConstructorParameterMetadataInitializer = XsdocDiagnosticCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[]{typeof(string), typeof(string), typeof(string), typeof(int), typeof(int)}, null),
                    SerializeHandler = XsdocDiagnosticSerializeHandler,
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] XsdocDiagnosticPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[5];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic)obj).Code,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Code",
                JsonPropertyName = "code",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetProperty("Code", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic)obj).Rule,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Rule",
                JsonPropertyName = "rule",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetProperty("Rule", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic)obj).Message,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Message",
                JsonPropertyName = "message",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetProperty("Message", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic)obj).From,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "From",
                JsonPropertyName = "from",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetProperty("From", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic)obj).To,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "To",
                JsonPropertyName = "to",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic).GetProperty("To", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, info4);

            return properties;
        }

        private void XsdocDiagnosticSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WriteString(PropName_code, value.Code);
            writer.WriteString(PropName_rule, value.Rule);
            writer.WriteString(PropName_message, value.Message);
            writer.WriteNumber(PropName_from, value.From);
            writer.WriteNumber(PropName_to, value.To);

            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] XsdocDiagnosticCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                Name = "Code",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new JsonParameterInfoValues
            {
                Name = "Rule",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new JsonParameterInfoValues
            {
                Name = "Message",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new JsonParameterInfoValues
            {
                Name = "From",
                ParameterType = typeof(int),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new JsonParameterInfoValues
            {
                Name = "To",
                ParameterType = typeof(int),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };
    }
}namespace ValnoNor.Office.Xsdoc.Serialization
{
    partial class XsdocJsonContext
    {
        public JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan> XsdocSpan
        {
            get => _XsdocSpan ??= (JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan));
        }

        private JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan> Create_XsdocSpan(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan>(options, out JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan> objectInfo = new JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::ValnoNor.Office.Xsdoc.Types.XsdocSpan
                    {
                        From = (int)args[0],
                        To = (int)args[1],
                    },
                    PropertyMetadataInitializer = _ => XsdocSpanPropInit(options),
                    ConstructorParameterMetadataInitializer = XsdocSpanCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = XsdocSpanSerializeHandler,
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] XsdocSpanPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];

            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocSpan)obj).From,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "From",
                JsonPropertyName = "from",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan).GetProperty("From", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan),
                Converter = null,
                Getter = static obj => ((global::ValnoNor.Office.Xsdoc.Types.XsdocSpan)obj).To,
                Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "To",
                JsonPropertyName = "to",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan).GetProperty("To", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

            return properties;
        }

        private void XsdocSpanSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Types.XsdocSpan value)
        {
            writer.WriteStartObject();

            writer.WriteNumber(PropName_from, value.From);
            writer.WriteNumber(PropName_to, value.To);

            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] XsdocSpanCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                Name = "From",
                ParameterType = typeof(int),
                Position = 0,
                IsNullable = false,
                IsMemberInitializer = true,
            },
            new JsonParameterInfoValues
            {
                Name = "To",
                ParameterType = typeof(int),
                Position = 1,
                IsNullable = false,
                IsMemberInitializer = true,
            },
        };
    }
}namespace ValnoNor.Office.Xsdoc.Serialization
{
    partial class XsdocJsonContext
    {
        public JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>> DictionaryStringString
        {
            get => _DictionaryStringString ??= (JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<string, string>));
        }

        private JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>> Create_DictionaryStringString(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<string, string>>(options, out JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>> jsonTypeInfo))
            {
                JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<string, string>> collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<string, string>(),
                    SerializeHandler = DictionaryStringStringSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, string>, string, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void DictionaryStringStringSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.Dictionary<string, string>? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            foreach (global::System.Collections.Generic.KeyValuePair<string, string> entry in value)
            {
                writer.WriteString(entry.Key, entry.Value);
            }

            writer.WriteEndObject();
        }
    }
}namespace ValnoNor.Office.Xsdoc.Serialization
{
    partial class XsdocJsonContext
    {
        public JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>> IReadOnlyListXsdocVocabularyEntry
        {
            get => _IReadOnlyListXsdocVocabularyEntry ??= (JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>));
        }

        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>> Create_IReadOnlyListXsdocVocabularyEntry(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>(options, out JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>> jsonTypeInfo))
            {
                JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>> collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>
                {
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyListXsdocVocabularyEntrySerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>, global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void IReadOnlyListXsdocVocabularyEntrySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            foreach (global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry element in value)
            {
                XsdocVocabularyEntrySerializeHandler(writer, element);
            }

            writer.WriteEndArray();
        }
    }
}namespace ValnoNor.Office.Xsdoc.Serialization
{
    partial class XsdocJsonContext
    {
        public JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>> IReadOnlyListXsdocSpecFont
        {
            get => _IReadOnlyListXsdocSpecFont ??= (JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>));
        }

        private JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>> Create_IReadOnlyListXsdocSpecFont(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>>(options, out JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>> jsonTypeInfo))
            {
                JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>> collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>>
                {
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyListXsdocSpecFontSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>, XsdocSpecFont>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS1591
#pragma warning restore CS8600
#pragma warning restore CS8601
#pragma warning restore CS8602
#pragma warning restore CS8603
#pragma warning restore CS8604
#pragma warning restore CS8605
#pragma warning restore CS8610
#pragma warning restore CS8618
#pragma warning restore CS8619
#pragma warning restore CS8620
#pragma warning restore CS8631
#pragma warning restore CS8641
#pragma warning restore CS8765
#pragma warning restore CS9113
