/*
 * Supplies System.Text.Json contract metadata for the document model's vocabulary entries, marks,
 * nodes and related types, with member access done through static typed delegates instead of
 * reflection. Each public contract property lazily asks Options for its JsonTypeInfo and caches it
 * in a nullable backing field. The Create_ methods build those infos: a runtime-converter check
 * comes first, then either a value info over a built-in converter or an object info assembled from
 * a property initializer, an optional constructor-parameter list and a fast-path serialize
 * handler. Every info returned is stamped with this context as its originating resolver.
 */
#nullable enable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable CS8601 // Possible null reference assignment
#pragma warning disable CS8602 // Dereference of a possibly null reference
#pragma warning disable CS8603 // Possible null reference return
#pragma warning disable CS8604 // Possible null reference argument
#pragma warning disable CS8606 // Possible null reference assignment to iteration variable
#pragma warning disable CS8619 // Nullability of reference types in value doesn't match target type
#pragma warning disable CS8620 // Argument cannot be used for parameter

namespace ValnoNor.Office.Xsdoc.Serialization
{
    using global::System;
    using global::System.Buffers;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;

    /// <summary>
    /// Provides metadata and generated serialization support for the following types:
    /// <code>
    /// ValnoNor.Office.Xsdoc.Model.XsdocNode
    /// ValnoNor.Office.Xsdoc.Model.XsdocMark
    /// ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic
    /// System.Collections.Generic.List&lt;ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic&gt;
    /// ValnoNor.Office.Xsdoc.Types.XsdocSpan
    /// System.Collections.Generic.List&lt;ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry&gt;
    /// ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta
    /// System.Collections.Generic.List&lt;ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta&gt;
    /// XsdocModelSpec
    /// XsdocSpecFont
    /// </code>
    /// </summary>
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocNode))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Types.XsdocSpan))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(XsdocModelSpec))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(XsdocSpecFont))]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "10.0.15.2326")]
    public sealed partial class XsdocJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Cache slot for the bool contract; it stays null until Boolean is first read and is then
        // reused.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool>? _Boolean;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Boolean
        {
            // The first read resolves bool through Options.GetTypeInfo, casts the non-generic
            // result to JsonTypeInfo<bool> and stores it with ??=. Later reads return the stored
            // instance without going back to Options.
            get => _Boolean ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool));
        }

        // Builds bool metadata for one options instance. Only when the runtime-converter helper
        // declines is the library's default converter used.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Create_Boolean(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the helper returns true, the info it produced is kept as is and the built-in
            // converter branch below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool>? jsonTypeInfo))
            {
                // CreateValueInfo wraps the library's BooleanConverter, so a bool reads and writes
                // only as the JSON literals true and false.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<bool>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.BooleanConverter);
            }

            // This runs on both branches, so the info records which resolver produced it no matter
            // where it came from.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        // Cache slot for the double contract, filled on the first read of Double.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double>? _Double;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double> Double
        {
            // Same lazy pattern as Boolean: resolve through Options once, cast to the generic
            // info, store it, and return the stored value afterwards.
            get => _Double ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double>)Options.GetTypeInfo(typeof(double));
        }

        // Builds double metadata with the same two-step order as Create_Boolean: the
        // runtime-converter check first, then the built-in converter.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double> Create_Double(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<double>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double>? jsonTypeInfo))
            {
                // DoubleConverter reads and writes JSON numbers; quoting and named floating values
                // follow the NumberHandling of the options, because nothing here overrides it.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<double>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DoubleConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        // Cache slot for the vocabulary-entry contract, null until XsdocVocabularyEntry is first
        // read.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>? _XsdocVocabularyEntry;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry> XsdocVocabularyEntry
        {
            // Resolves the entry contract through Options on the first read. When no runtime
            // converter applies, that contract is the object info built by
            // Create_XsdocVocabularyEntry.
            get => _XsdocVocabularyEntry ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry));
        }

        // Typed getters cast the boxed object back to the entry and read one property; a wrong
        // object type throws InvalidCastException at the cast. Reads are all the property metadata
        // can do here, because assignment happens only through the constructor.
        private static string XsdocVocabularyEntry_Name_TypedGetter(object obj) => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Name;
        private static string XsdocVocabularyEntry_Kind_TypedGetter(object obj) => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Kind;
        private static string XsdocVocabularyEntry_Tier_TypedGetter(object obj) => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Tier;
        private static string XsdocVocabularyEntry_Snippet_TypedGetter(object obj) => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Snippet;
        private static string XsdocVocabularyEntry_Detail_TypedGetter(object obj) => ((global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry)obj).Detail;

        // Builds one descriptor per entry property. Array index i holds the property whose value
        // is written i-th by XsdocVocabularyEntrySerializeHandler, so a new property has to be
        // added in both places.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] XsdocVocabularyEntryPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length of 5 must equal the number of slots filled below; a slot left unassigned
            // would stay null in the returned array.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Name maps to the JSON member "name" and uses the options' default string
                // converter, since Converter is null. Its setter only throws, because the property
                // is init-only and values reach the object through constructor arguments instead.
                // AttributeProviderFactory finds the property by name, string return type and no
                // index parameters, and does so only when attributes are requested.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = XsdocVocabularyEntry_Name_TypedGetter,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Name",
                JsonPropertyName = "name",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // CreatePropertyInfo binds the descriptor to these options; the flags set next change
            // the created info, not the descriptor.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Both flags mark Name as non-nullable. The library enforces this only when the
            // options enable RespectNullableAnnotations; in that case writing a null Name or
            // reading a JSON null for it throws.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Kind maps to the JSON member "kind". Like Name, it has a throwing setter and is
                // filled through constructor position 1.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = XsdocVocabularyEntry_Kind_TypedGetter,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Kind",
                JsonPropertyName = "kind",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Kind", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Kind is marked non-nullable for get and set, with the same
            // RespectNullableAnnotations condition as Name.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Tier maps to "tier" and arrives through constructor position 2.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = XsdocVocabularyEntry_Tier_TypedGetter,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Tier",
                JsonPropertyName = "tier",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Tier", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Tier is non-nullable on both sides, like the two members before it.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Snippet maps to "snippet" and arrives through constructor position 3.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = XsdocVocabularyEntry_Snippet_TypedGetter,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Snippet",
                JsonPropertyName = "snippet",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Snippet", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Snippet gets the same non-nullable flags.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Detail maps to "detail" and arrives through constructor position 4, the last
                // argument of the creator lambda.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry),
                Converter = null,
                Getter = XsdocVocabularyEntry_Detail_TypedGetter,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Detail",
                JsonPropertyName = "detail",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetProperty("Detail", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Detail is the last of the five slots; this completes the array sized at 5 above.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            // The array order becomes the member order for metadata-driven serialization of
            // entries.
            return properties;
        }

        // The fast-path writer emits JSON straight to the Utf8JsonWriter without consulting the
        // property descriptors, so the output shape is set by these lines alone.
        private void XsdocVocabularyEntrySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry? value)
        {
            if (value == null)
            {
                // A null entry is written as the JSON literal null, with no object braces.
                writer.WriteNullValue();
                return;
            }

            // The members are written in a fixed order. For example, an entry built as
            // ("n","k","t","s","d") becomes
            // {"name":"n","kind":"k","tier":"t","snippet":"s","detail":"d"}, compact because the
            // context sets WriteIndented to false.
            writer.WriteStartObject();
            // No ignore condition applies to these strings, so a null Name is written as
            // "name":null rather than left out.
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_kind, value.Kind);
            writer.WriteString(PropName_tier, value.Tier);
            writer.WriteString(PropName_snippet, value.Snippet);
            writer.WriteString(PropName_detail, value.Detail);
            writer.WriteEndObject();
        }

        // Describes the five constructor parameters in argument order; Position is the index the
        // creator lambda reads from args. The library matches JSON members to parameters by name
        // regardless of their order in the input. For example, {"detail":"d","name":"n",...} puts
        // "n" in args[0] and "d" in args[4].
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] XsdocVocabularyEntryCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // HasDefaultValue is false and no default is supplied, so a JSON member that is
                // absent leaves its argument at default(string), which is null.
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
            },
        };

        // Builds the object contract for vocabulary entries. When no runtime converter applies,
        // the result is a constructor-driven reader paired with the fast-path writer.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry> Create_XsdocVocabularyEntry(global::System.Text.Json.JsonSerializerOptions options)
        {
            // As with the value types, a true result from the helper keeps its info and skips the
            // object metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>? jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>
                {
                    // With ObjectCreator null and a parameterized creator set, reading always goes
                    // through the five-argument constructor. The ! casts only silence nullability
                    // warnings and do not reject null arguments.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry((string)args[0]!, (string)args[1]!, (string)args[2]!, (string)args[3]!, (string)args[4]!),
                    PropertyMetadataInitializer = _ => XsdocVocabularyEntryPropInit(options),
                    ConstructorParameterMetadataInitializer = XsdocVocabularyEntryCtorParamInit,
                    ConstructorAttributeProviderFactory = () => typeof(global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) }, null),
                    SerializeHandler = XsdocVocabularyEntrySerializeHandler
                };

                // CreateObjectInfo stores the initializers as callbacks; the property and
                // parameter arrays are built on demand rather than here.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>(options, objectInfo);
                // A null NumberHandling on the type means number handling falls back to the
                // options.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            // Stamping happens on both branches, as in the value creators.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        // Cache slot for the mark contract, null until XsdocMark is first read.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>? _XsdocMark;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark> XsdocMark
        {
            // Resolves the mark contract once through Options and then returns the cached
            // instance.
            get => _XsdocMark ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark));
        }

        // Type has a real getter and setter, because marks are built with a parameterless
        // constructor and filled afterwards. The setter assigns value! unchanged, so a JSON null
        // reaches Type unless the options enforce nullable annotations.
        private static string? XsdocMark_Type_Getter(object obj) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Type;
        private static void XsdocMark_Type_Setter(object obj, string? value) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Type = value!;
        // Attrs accessors follow the same cast-and-assign pattern; deserialization assigns the
        // dictionary object itself to the property.
        private static global::System.Collections.Generic.Dictionary<string, string>? XsdocMark_Attrs_Getter(object obj) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Attrs;
        private static void XsdocMark_Attrs_Setter(object obj, global::System.Collections.Generic.Dictionary<string, string>? value) => ((global::ValnoNor.Office.Xsdoc.Model.XsdocMark)obj).Attrs = value!;

        // Builds descriptors for the two mark properties: Type in slot 0 and Attrs in slot 1.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] XsdocMarkPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // Type maps to "type" with no ignore condition, so it is always written, even when
            // null.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark),
                Converter = null,
                Getter = XsdocMark_Type_Getter,
                Setter = XsdocMark_Type_Setter,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Type",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetProperty("Type", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // Attrs maps to "attrs" and is skipped on write when null. On read, a missing "attrs"
            // member leaves whatever value the parameterless constructor gave the property.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark),
                Converter = null,
                Getter = XsdocMark_Attrs_Getter,
                Setter = XsdocMark_Attrs_Setter,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Attrs",
                JsonPropertyName = "attrs",
                AttributeProviderFactory = static () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetProperty("Attrs", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.Dictionary<string, string>), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Attrs gets no non-nullable flags, so it keeps the nullable annotation that its
            // descriptor type carries.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.Dictionary<string, string>?>(options, info1);
            // Order 1 places attrs after type, which keeps the default order 0, in metadata-driven
            // output; this matches the fast-path handler.
            properties[1].Order = 1;

            return properties;
        }

        // Mirrors the property metadata by hand: type is always written, and attrs only when
        // non-null. For example, Type "b" with null Attrs gives {"type":"b"}, and with a one-entry
        // dictionary it gives {"type":"b","attrs":{"x":"y"}}.
        private void XsdocMarkSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::ValnoNor.Office.Xsdoc.Model.XsdocMark? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_type, value.Type);
            // Reading Attrs into a local means the getter runs once for both the null check and
            // the write.
            var __v_Attrs = value.Attrs;
            if (__v_Attrs is not null)
            {
                // The member name has to be written before delegating, because the dictionary
                // handler writes only the value, which is the nested object.
                writer.WritePropertyName(PropName_attrs);
                DictionaryStringStringSerializeHandler(writer, __v_Attrs);
            }
            writer.WriteEndObject();
        }

        // Builds the mark contract around a parameterless constructor and setter-based population.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark> Create_XsdocMark(global::System.Text.Json.JsonSerializerOptions options)
        {
            // A true result from the runtime-converter helper keeps its info and bypasses the
            // object metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>? jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>
                {
                    // Marks are created empty and then filled through the property setters, so no
                    // constructor-parameter metadata is supplied.
                    ObjectCreator = () => new global::ValnoNor.Office.Xsdoc.Model.XsdocMark(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => XsdocMarkPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocMark).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = XsdocMarkSerializeHandler
                };

                // The property initializer runs lazily through the callback, receiving the options
                // captured here.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>(options, objectInfo);
                // Number handling for marks is left to the options.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            // Stamping happens on both branches, as in the other creators.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        // Cache slot for the node contract, null until XsdocNode is first read.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>? _XsdocNode;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode> XsdocNode
        {
            // Same lazy resolve-and-cache pattern as the other contract properties.
            get => _XsdocNode ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>)Options.GetTypeInfo(typeof(global::ValnoNor.Office.Xsdoc.Model.XsdocNode));
        }

        // Nullable cache slots shaped like _Boolean, one for each further contract type, starting
        // with the spec types.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<XsdocModelSpec>? _XsdocModelSpec;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<XsdocSpecFont>? _XsdocSpecFont;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<XsdocSpecLimits>? _XsdocSpecLimits;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<XsdocSpecType>? _XsdocSpecType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta>? _XsdocTextDelta;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>? _XsdocDiagnostic;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::ValnoNor.Office.Xsdoc.Types.XsdocSpan>? _XsdocSpan;
        // Typed to match the Attrs property of marks, whose value is a string-to-string
        // dictionary.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>>? _DictionaryStringString;
        // System.Text.Json keys metadata by exact type, so IReadOnlyList<T> and List<T> of the
        // same element type need separate contracts and therefore separate slots.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>? _IReadOnlyListXsdocVocabularyEntry;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecFont>>? _IReadOnlyListXsdocSpecFont;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<XsdocSpecType>>? _IReadOnlyListXsdocSpecType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<string>>? _IReadOnlyListString;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Format.XsdocVocabularyEntry>>? _ListXsdocVocabularyEntry;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Model.XsdocMark>>? _ListXsdocMark;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Model.XsdocNode>>? _ListXsdocNode;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Sync.XsdocTextDelta>>? _ListXsdocTextDelta;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::ValnoNor.Office.Xsdoc.Types.XsdocDiagnostic>>? _ListXsdocDiagnostic;
        // Slots for the int and string primitive contracts.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>? _Int32;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string>? _String;

        // The same flag set the attribute-provider lookups pass inline: instance members of any
        // visibility, with static members excluded.
        private const global::System.Reflection.BindingFlags InstanceMemberBindingFlags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
    }
}
