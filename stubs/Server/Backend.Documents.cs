// Stand-in's answers that carry a document the back-end renders (written by Renderer.cs). A Generate or Export
// call with a bytes field in its reply answers the document of the data its request names: the stored entities its
// ids name (by id or file id), the text files kept under those ids (an office document: its text), the request's
// own fields (JSON text read as fields) and, for a request with a date range, the namespace's bills (and costs)
// dated in it; in the kind the call or its format names (Docx: DOCX, Spreadsheet: XLSX, an image format: PNG, else
// PDF). Streamed, it comes as a shard giving its size, then shards of its bytes. A url read answers the kept file
// that the entity its id names names, else (an id or file id naming a stored entity) that entity as a PDF kept
// under the id; both served at GET /api/files/{id}. A zip export (Generate/Start of a Zip) keeps the range's sheet,
// plus a PDF a bill when asked, as one zip file recorded in the export history; a started job has made its file,
// so its status reads completed.
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>Ids that scope a request (whose namespace) rather than name what it is about.</summary>
    private static readonly string[] ScopeIds = ["namespace_id", "org_id", "meta_org_id", "user_id"];
    /// <summary>Zip export jobs started, by job id: the file each made and the files in it.</summary>
    private readonly Dictionary<string, (Guid File, int Count)> _exportJobs = new();

    private void Render(IMethod method, IMessage request, IMessage reply, Account? caller)
    {
        var name = method.Name;
        var fields = reply.Descriptor.Fields.InDeclarationOrder();
        if (Get<string>(request, "job_id") is { } job && _exportJobs.TryGetValue(job, out var made))
            Done(reply, made.File, made.Count);
        else if (new[] { "Generate", "Export", "Start" }.Contains(FirstWord(name)) && name.Contains("Zip"))
            ZipExport(request, reply, caller);
        // Made even where a read filled in the named file's bytes (an office document's source): they are what it shows.
        else if (new[] { "Generate", "Export" }.Contains(FirstWord(name)) && fields.FirstOrDefault(f => !f.IsRepeated && IsBytes(f)) is { } bytes)
        {
            var image = request.Descriptor.Fields.InDeclarationOrder().Any(f => f.FieldType == FieldType.Enum && !f.IsRepeated
                && f.EnumType.FindValueByNumber(System.Convert.ToInt32(f.Accessor.GetValue(request)))?.Name.ToUpperInvariant() is { } v && (v.Contains("IMG") || v.Contains("IMAGE") || v.Contains("PNG")));
            var kind = name.Contains("Docx") ? DocumentKind.Docx : name.Contains("Spreadsheet") ? DocumentKind.Xlsx : image ? DocumentKind.Png : DocumentKind.Pdf;
            var subjects = Subjects(request).Select(s => s.Entity).Distinct().ToList();
            bytes.Accessor.SetValue(reply, ByteString.CopyFrom(Renderer.Render(kind, Title(name, subjects), Lines(request, subjects))));
            // The document is made now from the stored values, not read from a kept file.
            Set(reply, "is_reconstructed", true);
        }
        foreach (var url in fields.Where(f => IsString(f) && !f.IsRepeated && (N(f) == "url" || N(f).EndsWith("_url")) && Get<string>(reply, N(f)) is null))
            if (FileFor(request) is { } file)
                Set(reply, N(url), $"{edgeUrl}/api/files/{file}");
    }

    /// <summary>A zip export: the sheet of the range, with a PDF a bill when asked, kept as a file and recorded in the history.</summary>
    private void ZipExport(IMessage request, IMessage reply, Account? caller)
    {
        var files = new List<(string, byte[])> { ("export.xlsx", Renderer.Xlsx("Export", Lines(request, []))) };
        if (Find(request.Descriptor, "attach_bills_as_documents")?.Accessor.GetValue(request) is true)
            files.AddRange(Exported(request).Select((e, i) => ($"{Kind(e.Descriptor)}-{i + 1}.pdf", Renderer.Pdf(Title("", [e]), Lines(e, [])))));
        var id = Guid.NewGuid();
        Files[id] = ("application/zip", Renderer.Zip(files));
        var record = new ValnoNor.Proto.DataExportRecordClass
        {
            DateRecorded = Timestamp.FromDateTime(DateTime.UtcNow), StrayFileId = id.ToString(), FriendlyName = $"export-{DateTime.UtcNow:yyyyMMdd-HHmmss}.zip",
        };
        Copy(request, record);
        Store("record", ValnoNor.Proto.DataExportRecordClass.Descriptor, record, request, caller);
        var job = Guid.NewGuid().ToString();
        _exportJobs[job] = (id, files.Count);
        Set(reply, "job_id", job);
        Set(reply, "is_final", true);
        Done(reply, id, files.Count);
    }

    /// <summary>A finished export: state completed, progress at its end, its file named.</summary>
    private static void Done(IMessage reply, Guid file, int count)
    {
        if (Field(reply, "state") is { FieldType: FieldType.Enum } state && state.EnumType.Values.FirstOrDefault(v => v.Name.EndsWith("Completed", StringComparison.OrdinalIgnoreCase)) is { } done)
            state.Accessor.SetValue(reply, Enum.ToObject(state.EnumType.ClrType, done.Number));
        Set(reply, "export_file_id", file.ToString());
        foreach (var f in reply.Descriptor.Fields.InDeclarationOrder().Where(f => IsStorable(f) && !f.IsRepeated && Find(f.MessageType, "current") is not null && Find(f.MessageType, "total") is not null))
        {
            var progress = (IMessage)Activator.CreateInstance(f.MessageType.ClrType)!;
            Find(f.MessageType, "current")!.Accessor.SetValue(progress, count);
            Find(f.MessageType, "total")!.Accessor.SetValue(progress, count);
            f.Accessor.SetValue(reply, progress);
        }
    }

    /// <summary>The kept file a url read names: one its entity names, else that entity (named by id or file id) as a PDF kept under the id.</summary>
    private Guid? FileFor(IMessage request)
    {
        foreach (var (_, entity, _) in Subjects(request).ToList())
            foreach (var f in entity.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsString(f) && N(f).EndsWith("file_id")))
                if (Guid.TryParse(Get<string>(entity, N(f)), out var kept) && Files.ContainsKey(kept))
                    return kept;
        foreach (var (id, entity, _) in Subjects(request).Where(s => s.ByFileId).ToList())
        {
            if (!Guid.TryParse(id, out var key))
                continue;
            Files[key] = ("application/pdf", Renderer.Pdf(Title("", [entity]), Lines(entity, [])));
            return key;
        }
        return null;
    }

    /// <summary>Stored entities the request's ids (not its scope) name: by their id, or by their file id. ByFileId: the request's field is id or *file_id.</summary>
    private IEnumerable<(string Id, IMessage Entity, bool ByFileId)> Subjects(IMessage request) =>
        request.Descriptor.Fields.InDeclarationOrder()
            .Where(f => !f.IsRepeated && IsString(f) && (N(f) == "id" || N(f).EndsWith("_id")) && !ScopeIds.Contains(N(f)) && Get<string>(request, N(f)) is { } v && IsIdentifying(v))
            .SelectMany(f => _entities.Values.SelectMany(l => l).Where(Visible).Select(e => e.Message)
                .Where(e => Equals(IdOf(e), Get<string>(request, N(f))) || e.Descriptor.Fields.InDeclarationOrder()
                    .Any(g => !g.IsRepeated && IsString(g) && N(g).EndsWith("file_id") && Get<string>(e, N(g)) == Get<string>(request, N(f))))
                .Select(e => (Get<string>(request, N(f))!, e, N(f) == "id" || N(f).EndsWith("file_id"))));

    /// <summary>An export of a range names the namespace's bills (and costs with include_costs) dated in the request's two timestamps, of its statuses.</summary>
    private IEnumerable<IMessage> Exported(IMessage request)
    {
        var range = request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsTimestamp(f)).Select(f => (f.Accessor.GetValue(request) as Timestamp)?.ToDateTime()).ToList();
        if (range is not [{ } from, { } to])
            return [];
        var statuses = Find(request.Descriptor, "statuses") is { IsRepeated: true } s ? ((IList)s.Accessor.GetValue(request)).Cast<object>().Select(System.Convert.ToInt32).ToList() : [];
        // Per RPC: what a data export holds (bills, and business costs) is not named by its request.
        var kinds = Find(request.Descriptor, "include_costs")?.Accessor.GetValue(request) is true ? new[] { "CustomerBill", "BusinessCost" } : ["CustomerBill"];
        return kinds.SelectMany(k => Matching(k, request)).Select(e => e.Message)
            .Where(e => (Get<Timestamp>(e, "effective_date") ?? Get<Timestamp>(e, "date_created") ?? Get<Timestamp>(e, "created_date"))?.ToDateTime() is not { } d || (d >= from && d <= to))
            .Where(e => statuses.Count == 0 || Find(e.Descriptor, "status") is not { FieldType: FieldType.Int32 } f || statuses.Contains((int)f.Accessor.GetValue(e)))
            .ToList();
    }

    /// <summary>A streamed document: a shard giving its size (total_bytes), then shards of at most 64 KiB of its bytes.</summary>
    private static IReadOnlyList<IMessage>? Chunks(IMessage reply)
    {
        if (Field(reply, "total_bytes") is not { FieldType: FieldType.Int64 } total
            || reply.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.Bytes && !f.IsRepeated) is not { } data
            || data.Accessor.GetValue(reply) is not ByteString { Length: > 0 } bytes)
            return null;
        var head = Clone(reply);
        total.Accessor.SetValue(head, (long)bytes.Length);
        data.Accessor.SetValue(head, ByteString.Empty);
        var shards = new List<IMessage> { head };
        for (var at = 0; at < bytes.Length; at += 65536)
        {
            var shard = (IMessage)Activator.CreateInstance(reply.Descriptor.ClrType)!;
            data.Accessor.SetValue(shard, ByteString.CopyFrom(bytes.Span.Slice(at, Math.Min(65536, bytes.Length - at))));
            shards.Add(shard);
        }
        return shards;
    }

    private static bool IsBytes(FieldDescriptor f) =>
        f.FieldType == FieldType.Bytes || (f.FieldType == FieldType.Message && f.MessageType.FullName == Google.Protobuf.WellKnownTypes.BytesValue.Descriptor.FullName);

    /// <summary>A document's title: the name of the first entity it shows, else the call's words after its verb.</summary>
    private static string Title(string method, IEnumerable<IMessage> subjects) =>
        subjects.Select(e => Get<string>(e, "name") ?? Get<string>(e, "file_name") ?? Get<string>(e, "friendly_name") ?? Kind(e.Descriptor)).FirstOrDefault()
        ?? string.Concat(method.Replace("Rpc", "").Replace("Stream", "")[FirstWord(method).Length..].Select((c, i) => i > 0 && char.IsUpper(c) ? " " + c : c.ToString()));

    /// <summary>The lines of a document: the text files it names, the entities it shows, the message's own fields, the records of its range.</summary>
    private List<DocLine> Lines(IMessage message, IEnumerable<IMessage> subjects)
    {
        var lines = KeptTexts(message).Select(text => new DocLine("", text)).ToList();
        foreach (var entity in subjects)
            Flatten(entity, "", lines);
        Flatten(message, "", lines);
        foreach (var (entity, i) in Exported(message).Select((e, i) => (e, i + 1)))
            Flatten(entity, $"{Kind(entity.Descriptor)} {i}.", lines);
        return lines;
    }

    /// <summary>
    /// Text files kept under an id the message names (keyed as the files host keys them: the GUID, else the MD5 of the id):
    /// an office document (xsdoc source) as its plain text, read by part 014, else as it is.
    /// </summary>
    private IEnumerable<string> KeptTexts(IMessage message)
    {
        foreach (var id in message.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsString(f) && (N(f) == "id" || N(f).EndsWith("_id")) && !ScopeIds.Contains(N(f)))
            .Select(f => Get<string>(message, N(f))).OfType<string>().Distinct())
        {
            if (!Files.TryGetValue(FileKey(id), out var file))
                continue;
            string text;
            try
            {
                text = new UTF8Encoding(false, true).GetString(file.Bytes);
            }
            catch (DecoderFallbackException)
            {
                continue;
            }
            if (text.Contains('\0'))
                continue;
            var canonical = ValnoNor.Office.Xsdoc.Validation.XsdocValidator.Canonicalize(text);
            yield return canonical.IsSuccess && ValnoNor.Office.Xsdoc.Export.XsdocPlainTextExtractor.Extract(canonical.Value!.Parse.Model) is { IsSuccess: true } plain ? plain.Value! : text;
        }
    }

    private static void Flatten(IMessage m, string prefix, List<DocLine> lines)
    {
        foreach (var f in m.Descriptor.Fields.InDeclarationOrder().Where(f => !IsMeta(f) && f.Accessor.GetValue(m) is var v && IsSet(v)))
            Add(prefix + N(f), f.Accessor.GetValue(m), f, lines);
    }

    private static void Add(string label, object? value, FieldDescriptor f, List<DocLine> lines)
    {
        switch (value)
        {
            case null or ByteString:
                return;
            case IDictionary map:
                foreach (DictionaryEntry e in map)
                    Add($"{label}.{e.Key}", e.Value, f.MessageType.FindFieldByNumber(2), lines);
                return;
            case IList list:
                for (var i = 0; i < list.Count; i++)
                    Add($"{label}.{i + 1}", list[i], f, lines);
                return;
            case Timestamp t:
                lines.Add(new(label, t.ToDateTime().ToString("yyyy-MM-dd HH:mm:ss 'UTC'", CultureInfo.InvariantCulture)));
                return;
            case IMessage nested:
                Flatten(nested, label + ".", lines);
                return;
            case Enum e:
                lines.Add(new(label, f.EnumType.FindValueByNumber(System.Convert.ToInt32(e))?.Name ?? e.ToString()));
                return;
            case string s when s.TrimStart().StartsWith('{') || s.TrimStart().StartsWith('['):
                try
                {
                    AddJson(label, JsonNode.Parse(s), lines);
                }
                catch (JsonException)
                {
                    lines.Add(new(label, s));
                }
                return;
            case IFormattable x:
                lines.Add(new(label, x.ToString(null, CultureInfo.InvariantCulture)));
                return;
            default:
                lines.Add(new(label, value.ToString() ?? ""));
                return;
        }
    }

    /// <summary>JSON text sent as a field (json_template): its values, less the empty and default ones.</summary>
    private static void AddJson(string label, JsonNode? node, List<DocLine> lines)
    {
        switch (node)
        {
            case JsonObject o:
                foreach (var (key, value) in o)
                    AddJson($"{label}.{key}", value, lines);
                break;
            case JsonArray a:
                for (var i = 0; i < a.Count; i++)
                    AddJson($"{label}.{i + 1}", a[i], lines);
                break;
            case JsonValue v when v.ToString() is { Length: > 0 } text && text is not ("false" or "0" or "00000000-0000-0000-0000-000000000000"):
                lines.Add(new(label, text));
                break;
        }
    }
}
