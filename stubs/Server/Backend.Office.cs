// Stand-in rules of the office back-end that names alone do not give the generic store: Drive upload jobs end in
// a file record (id: the job's, bytes: what the files host received), a file's bytes are its content (an xsdoc
// document's source, edited by its text deltas), delete moves what has an is_in_trash flag to the trash (restore
// brings it back, purge ends it), a revoke stamps revoked_at, shares live on what they share (by token),
// Add/Bind/Unbind change a part of the named entity (a card's comments, its customer), a join makes a membership
// of the caller, created invites get a code, a warm-up reports this stand-in's edge Ready. Another organisation's
// records are not found (a member reads what it joined); browsable servers are listed to every organisation.
// A Drive path makes each missing folder under its parent (a created directory, a created file's folder, a promoted
// attachment's); a completed connection is active since then; a server's activity is its edge's last message.
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>Upload jobs by job id: the create request and who made it.</summary>
    private readonly Dictionary<string, (IMessage Job, Account? Owner)> _jobs = new();
    /// <summary>Versions of documents edited by text deltas, by file id.</summary>
    private readonly Dictionary<string, long> _versions = new();

    /// <summary>Where a file's bytes are kept in Files: its Guid, else (a Drive id, 24 hex) the Guid of its MD5, as the chunk route keeps them.</summary>
    public static Guid FileKey(string id) => Guid.TryParse(id, out var g) ? g : new Guid(MD5.HashData(Encoding.UTF8.GetBytes(id)));

    /// <summary>Calls answered here instead of by the generic store; true when answered.</summary>
    private bool OfficeBefore(IMethod call, string verb, string noun, IMessage request, IMessage reply, Account? caller)
    {
        if (!IsOffice(call))
            return false;
        // Another organisation's record is not found, but for a join or a member's read of what it joined (GetVelleRexServer).
        if (Foreign(request) is { } foreign && verb != "Join")
        {
            if (!Member(foreign.Message, caller) || WriteVerbs.Contains(verb) || DeleteVerbs.Contains(verb))
                SetStatus(reply, "NOTFOUND", "Not found.");
            else
                AnswerWith(reply, foreign.Message);
            return true;
        }
        // Records keyed by a first {x}_id field that IdField does not know (a file request's form_id).
        if (reply.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => IsStorable(f) && IdField(f.MessageType) is null && KeyField(f.MessageType) is not null
            && GeneratedServices.Methods.Any(m => m.Name.StartsWith("Create" + Kind(f.MessageType) + "Rpc", StringComparison.Ordinal))) is { } keyed)
            return Keyed(verb, keyed, request, reply, caller);
        // The entity the call names: the first of its ids that names one.
        var entity = Ids("", request).Select(i => _entities.Values.SelectMany(l => l).FirstOrDefault(e => Visible(e) && Equals(Key(e.Message), i.Value) && !IsContext(e.Message, request))).FirstOrDefault(e => e is not null);
        switch (verb)
        {
            // A delete confirmed by a name (confirm_name: purging a server) deletes nothing unless it is the entity's name.
            case var _ when DeleteVerbs.Contains(verb) && entity is not null && Get<string>(request, "confirm_name") is { } confirm && confirm != Get<string>(entity.Message, "name"):
                SetStatus(reply, "FAIL", "The name does not match.");
                return true;
            case "Delete" or "Restore" when entity is not null && Has(entity.Message, "is_in_trash"):
                Find(entity.Message.Descriptor, "is_in_trash")!.Accessor.SetValue(entity.Message, verb == "Delete");
                return true;
            case "Revoke" when Get<string>(request, "token") is { } token:
                foreach (var share in Shares(token))
                    Set(share, "revoked_at", Timestamp.FromDateTime(DateTime.UtcNow));
                return true;
            case "Revoke" when entity is not null:
                if (entity.Message.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => IsTimestamp(f) && N(f).StartsWith("revoked_at")) is { } stamp)
                    stamp.Accessor.SetValue(entity.Message, Timestamp.FromDateTime(DateTime.UtcNow));
                else if (IdField(entity.Message.Descriptor) is not null)
                    _entities.Values.First(l => l.Contains(entity)).Remove(entity);
                // A status with a revoked value shows the revocation (kept on a keyed record, a file request's).
                if (Field(entity.Message, "status") is { FieldType: FieldType.Enum } status && status.EnumType.Values.FirstOrDefault(v => v.Name.EndsWith("REVOKED")) is { } revoked)
                    status.Accessor.SetValue(entity.Message, Enum.ToObject(status.EnumType.ClrType, revoked.Number));
                AnswerWith(reply, entity.Message);
                return true;
            case "Add" or "Bind" or "Unbind" when entity is not null && (Part(verb, noun, entity.Message) is not null || Bound(verb, noun, request, entity.Message).Any()):
                // A noun that names a repeated part of the entity (AddTasksComment: the card's comments) adds one made of the request.
                if (Part(verb, noun, entity.Message) is { } part)
                {
                    var item = (IMessage)Activator.CreateInstance(part.MessageType.ClrType)!;
                    Copy(request, item);
                    IdField(part.MessageType)?.Accessor.SetValue(item, Guid.NewGuid().ToString());
                    Set(item, "created_at", Timestamp.FromDateTime(DateTime.UtcNow));
                    FillIssued(item, caller);
                    ((IList)part.Accessor.GetValue(entity.Message)).Add(item);
                }
                // Bind {x}_id: the entity's {x} part is the stored {x}, converted (Unbind clears it).
                foreach (var (bound, id) in Bound(verb, noun, request, entity.Message))
                    bound.Accessor.SetValue(entity.Message, verb == "Unbind" ? null : Bound(id, bound.MessageType));
                AnswerWith(reply, entity.Message);
                return true;
            // Bytes uploaded to an entity with file ids (a card's attachments) are kept as a file of a Drive id, listed there.
            case "Upload" when entity is not null && FileIds(entity.Message) is { } ids && request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.Bytes) is { } data:
                var file = new ValnoNor.Proto.DriveFileMessage { Id = NewId(ValnoNor.Proto.DriveFileMessage.Descriptor), Name = Get<string>(request, "file_name") ?? "", ContentType = Get<string>(request, "content_type") ?? "" };
                file.SizeBytes = file.StoredSizeBytes = ((ByteString)data.Accessor.GetValue(request)).Length;
                Files[FileKey(file.Id)] = (file.ContentType, ((ByteString)data.Accessor.GetValue(request)).ToByteArray());
                KindList(noun).Add(new Stored(file, caller));
                ids.Add(file.Id);
                AnswerWith(reply, entity.Message);
                return true;
            case "Delete" when entity is not null && FileIds(entity.Message) is { } ids && Get<string>(request, "file_id") is { } id && ids.Remove(id):
                AnswerWith(reply, entity.Message);
                return true;
            case "Join" when Has(reply, "membership"):
                return Join(request, reply, caller);
            // Activity: each server the caller belongs to, its status and the last message sent on its edge.
            case "List" when reply is ValnoNor.Proto.VelleRexServerActivityListResponse activity:
                foreach (var joined in KindList("VelleRexServer").Where(e => Mine(e, caller) || Member(e.Message, caller)).Select(e => (ValnoNor.Proto.VelleRexServerMessage)e.Message))
                {
                    var item = new ValnoNor.Proto.VelleRexServerActivityMessage { ServerId = joined.Id, Status = joined.Status };
                    if (KindList("Message").LastOrDefault(e => _messageServers.GetValueOrDefault(((VelleRex.Proto.Edge.V1.MessageDto)e.Message).Id) == joined.Id)?.Message is VelleRex.Proto.Edge.V1.MessageDto last)
                        (item.LastMessageId, item.LastMessageAtUtc) = (last.Id, last.CreatedAtUtc);
                    activity.Items.Add(item);
                }
                return true;
            // A directory created by its path is made segment by segment, each under its parent.
            case "Create" when noun == "DriveDirectory" && Find(request.Descriptor, "directory_path") is { IsRepeated: true } path && Directory((IList<string>)path.Accessor.GetValue(request), caller) is { Length: > 0 } made:
                AnswerWith(reply, KindList("DriveDirectory").First(e => Equals(IdOf(e.Message), made)).Message);
                return true;
            // Promoting an attachment copies its bytes to a Drive file of the new name in the named directory.
            case "Promote" when entity?.Message is ValnoNor.Proto.DriveFileMessage attachment:
                var promoted = new ValnoNor.Proto.DriveFileMessage { Id = NewId(ValnoNor.Proto.DriveFileMessage.Descriptor), Name = Get<string>(request, "new_file_name") ?? attachment.Name, ContentType = attachment.ContentType, SizeBytes = attachment.SizeBytes, StoredSizeBytes = attachment.StoredSizeBytes, Indexed = true, CreatedAt = Timestamp.FromDateTime(DateTime.UtcNow), UpdatedAt = Timestamp.FromDateTime(DateTime.UtcNow) };
                if ((Get<string>(request, "destination_directory_id") ?? Directory((IList<string>)Find(request.Descriptor, "destination_directory_path")!.Accessor.GetValue(request), caller)) is { Length: > 0 } into)
                    promoted.DirectoryId = into;
                if (Files.TryGetValue(FileKey(attachment.Id), out var kept))
                    Files[FileKey(promoted.Id)] = kept;
                DriveFiles.Add(new Stored(promoted, caller));
                Set(reply, "file_id", promoted.Id);
                Set(reply, "file_name", promoted.Name);
                Set(reply, "directory_id", promoted.DirectoryId);
                return true;
            case "Preview" when Get<string>(request, "code") is { } code:
                var invite = KindList("VelleRexInvite").Select(e => (ValnoNor.Proto.VelleRexInviteMessage)e.Message).FirstOrDefault(i => i.Code == code);
                var server = KindList("VelleRexServer").Select(e => (ValnoNor.Proto.VelleRexServerMessage)e.Message).FirstOrDefault(s => s.Id == invite?.ServerId);
                Set(reply, "can_join", invite is not null && server is not null && Usable(invite));
                Set(reply, "server_display_name", server?.Name);
                return true;
        }
        return false;
    }

    private static IList<string>? FileIds(IMessage entity) =>
        entity.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.IsRepeated && f.FieldType == FieldType.String && N(f).EndsWith("file_ids"))?.Accessor.GetValue(entity) as IList<string>;

    /// <summary>Adjusts what the generic store answered.</summary>
    private void OfficeAfter(IMethod call, string verb, string noun, IMessage request, IMessage reply, Account? caller)
    {
        if (!IsOffice(call) || (Foreign(request) is { } foreign && verb != "Join" && !Member(foreign.Message, caller)))
            return;
        var method = call.Name;
        // A created document is named by its stem and kind (CreateXsdocFile: Notes.xsdoc).
        if (verb == "Create" && Get<string>(request, "stem") is { } stem && Get<IMessage>(reply, "file") is { } file)
            Update(file, f => Set(f, "name", stem + "." + FirstWord(noun).ToLowerInvariant()));
        // The entities the reply holds.
        var entities = reply.Descriptor.Fields.InDeclarationOrder().Where(f => IsEntityField(f) && !f.IsRepeated).Select(f => (IMessage?)f.Accessor.GetValue(reply)).OfType<IMessage>().ToList();
        // A new entity's empty code (an invite's) is issued.
        if (verb == "Create")
            foreach (var made in entities)
                if (Has(made, "code") && Get<string>(made, "code") is null && System.Convert.ToHexString(RandomNumberGenerator.GetBytes(5)) is var code)
                    Update(made, m => Set(m, "code", code));
        // A file created with its content lies in the directory its path names and serves its bytes like an uploaded one's.
        if (verb == "Create" && Get<IMessage>(reply, "file") is ValnoNor.Proto.DriveFileMessage created && Get<ByteString>(request, "content") is { } content && Find(request.Descriptor, "directory_path") is { IsRepeated: true } path)
        {
            Files[FileKey(created.Id)] = (created.ContentType, content.ToByteArray());
            var into = Directory((IList<string>)path.Accessor.GetValue(request), caller);
            Update(created, m =>
            {
                var f = (ValnoNor.Proto.DriveFileMessage)m;
                f.SizeBytes = f.StoredSizeBytes = content.Length;
                if (into.Length > 0)
                    f.DirectoryId = into;
            });
        }
        // A completed connection (CompleteBookingsOAuth) is active, connected now.
        if (verb == "Complete")
            foreach (var made in entities)
                Update(made, m =>
                {
                    if (Field(m, "status") is { FieldType: FieldType.Enum } status && status.EnumType.Values.FirstOrDefault(v => v.Name.EndsWith("_ACTIVE")) is { } active)
                        status.Accessor.SetValue(m, Enum.ToObject(status.EnumType.ClrType, active.Number));
                    Set(m, "connected_at", Timestamp.FromDateTime(DateTime.UtcNow));
                });
        if (Get<string>(request, "job_id") is { } jobId && _jobs.ContainsKey(jobId))
            Upload(jobId, reply);
        else if (method.StartsWith("CreateDriveUploadJob") && Get<string>(reply, "job_id") is { } job)
            _jobs[job] = (Clone(request), caller);
        // A read of an uploaded file names it and its type (a card's attachment).
        if (verb != "Promote" && Get<string>(request, "file_id") is { } fileId && _entities.Values.SelectMany(l => l).FirstOrDefault(e => e.Message is ValnoNor.Proto.DriveFileMessage f && f.Id == fileId)?.Message is ValnoNor.Proto.DriveFileMessage named)
        {
            Set(reply, "file_name", named.Name);
            Set(reply, "content_type", named.ContentType);
        }
        Shares(verb, request, reply);
        Document(verb, request, reply);
        Moves(verb, request, reply, caller);
        // Lists leave out what is in the trash (a list of the trash shows only that); one of a directory left unset lists the root.
        foreach (var list in reply.Descriptor.Fields.InDeclarationOrder().Where(f => f.IsRepeated && IsStorable(f) && f.MessageType.File == ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor))
        {
            var items = (IList)list.Accessor.GetValue(reply);
            var parent = request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => N(f).EndsWith("directory_id") && Find(list.MessageType, N(f)) is not null && Get<string>(request, N(f)) is null);
            foreach (var item in items.Cast<IMessage>().Where(i => (Find(i.Descriptor, "is_in_trash")?.Accessor.GetValue(i) is true) != method.Contains("Trash") || (parent is not null && Get<string>(i, N(parent)) is not null)).ToList())
                items.Remove(item);
        }
        // A list of "my" records (ListMyVelleRexMemberships) holds the caller's.
        if (method.StartsWith("ListMy", StringComparison.Ordinal) && caller is not null)
            foreach (var list in reply.Descriptor.Fields.InDeclarationOrder().Where(f => f.IsRepeated && IsStorable(f) && Find(f.MessageType, "user_id") is not null))
            {
                var items = (IList)list.Accessor.GetValue(reply);
                foreach (var item in items.Cast<IMessage>().Where(i => Get<string>(i, "user_id") != caller.UserId.ToString()).ToList())
                    items.Remove(item);
            }
        // A browsable or public list (ListBrowsableVelleRexServers, SearchPublicVelleRexServers) holds every organisation's browsable records named like the query.
        if (method.StartsWith("ListBrowsable", StringComparison.Ordinal) || method.StartsWith("SearchPublic", StringComparison.Ordinal))
            foreach (var list in reply.Descriptor.Fields.InDeclarationOrder().Where(f => f.IsRepeated && IsStorable(f)))
            {
                var items = (IList)list.Accessor.GetValue(reply);
                items.Clear();
                foreach (var e in _entities.Values.SelectMany(l => l).Where(e => Find(e.Message.Descriptor, "is_browsable")?.Accessor.GetValue(e.Message) is true && (Get<string>(e.Message, "name") ?? "").Contains(Get<string>(request, "query") ?? "", StringComparison.OrdinalIgnoreCase)))
                    items.Add(Convert(e.Message, list.MessageType));
            }
        if (Search(method, request, reply, caller))
            return;
        // A warm-up stream of the stand-in's own edge: it is up, so the first report is terminal and Ready.
        if (Field(reply, "phase") is { FieldType: FieldType.Enum } phase && Has(reply, "is_terminal"))
        {
            phase.Accessor.SetValue(reply, Enum.ToObject(phase.EnumType.ClrType, phase.EnumType.Values.First(v => v.Name.EndsWith("READY")).Number));
            Set(reply, "is_terminal", true);
            Set(reply, "phase_id", "ready");
            if (Field(reply, "server_status") is { FieldType: FieldType.Enum } status)
                status.Accessor.SetValue(reply, Enum.ToObject(status.EnumType.ClrType, status.EnumType.Values.First(v => v.Name.EndsWith("RUNNING")).Number));
        }
    }

    // ---- Drive ----

    /// <summary>Once the files host holds all bytes of a job, its file record (id: the job's) exists.</summary>
    private void Upload(string jobId, IMessage reply)
    {
        var (job, owner) = _jobs[jobId];
        var total = (long)Find(job.Descriptor, "total_bytes")!.Accessor.GetValue(job);
        var received = Files.TryGetValue(FileKey(jobId), out var bytes) ? bytes.Bytes.LongLength : 0;
        Set(reply, "state", received >= total ? "completed" : "uploading");
        Set(reply, "status", received >= total ? "completed" : "uploading");
        foreach (var f in reply.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.Int64 && (N(f).Contains("bytes"))))
            f.Accessor.SetValue(reply, N(f).StartsWith("total") ? total : received);
        if (received < total)
            return;
        Set(reply, "file_id", jobId);
        if (DriveFiles.Any(e => Equals(IdOf(e.Message), jobId)))
            return;
        var file = new ValnoNor.Proto.DriveFileMessage { Id = jobId, Name = Get<string>(job, "file_name") ?? "", ContentType = Get<string>(job, "content_type") ?? bytes.ContentType ?? "", SizeBytes = received, StoredSizeBytes = received, Indexed = true, CreatedAt = Timestamp.FromDateTime(DateTime.UtcNow), UpdatedAt = Timestamp.FromDateTime(DateTime.UtcNow) };
        if ((Get<string>(job, "directory_id") ?? Directory((IList<string>)Find(job.Descriptor, "directory_path")!.Accessor.GetValue(job), owner)) is { Length: > 0 } directory)
            file.DirectoryId = directory;
        // A job for a card makes one of its attachments instead.
        var card = Get<string>(job, "tasks_card_id") is { } cardId ? KindList("TasksCard").FirstOrDefault(e => Equals(IdOf(e.Message), cardId)) : null;
        if (card is not null)
            FileIds(card.Message)!.Add(jobId);
        KindList(card is null ? "DriveFile" : "TasksAttachment").Add(new Stored(file, owner));
    }

    private List<Stored> DriveFiles => KindList("DriveFile");

    /// <summary>The id of the directory a path names from the root, made where missing; the root is empty.</summary>
    private string Directory(IList<string> path, Account? owner)
    {
        var parent = "";
        foreach (var name in path.Where(n => n.Length > 0))
        {
            var dir = KindList("DriveDirectory").Where(e => Mine(e, owner)).Select(e => (ValnoNor.Proto.DriveDirectoryMessage)e.Message).FirstOrDefault(d => d.Name == name && (d.ParentDirectoryId ?? "") == parent);
            if (dir is null)
            {
                dir = new ValnoNor.Proto.DriveDirectoryMessage { Id = NewId(ValnoNor.Proto.DriveDirectoryMessage.Descriptor), Name = name, CreatedAt = Timestamp.FromDateTime(DateTime.UtcNow), UpdatedAt = Timestamp.FromDateTime(DateTime.UtcNow) };
                if (parent.Length > 0)
                    dir.ParentDirectoryId = parent;
                KindList("DriveDirectory").Add(new Stored(dir, owner));
            }
            parent = dir.Id;
        }
        return parent;
    }

    /// <summary>MoveDriveFile (to a path, maybe renamed) and MoveDriveItems (files and directories into one directory).</summary>
    private void Moves(string verb, IMessage request, IMessage reply, Account? caller)
    {
        if (verb != "Move")
            return;
        var destination = Get<string>(request, "destination_directory_id")
            ?? (Find(request.Descriptor, "destination_directory_path") is { } path ? Directory((IList<string>)path.Accessor.GetValue(request), caller) : "");
        var files = Get<string>(request, "file_id") is { } one ? [one] : Find(request.Descriptor, "file_ids") is { } many ? ((IList<string>)many.Accessor.GetValue(request)).ToList() : [];
        var dirs = Find(request.Descriptor, "directory_ids") is { } d ? ((IList<string>)d.Accessor.GetValue(request)).ToList() : [];
        var results = Find(reply.Descriptor, "results");
        foreach (var (id, directory) in files.Select(f => (f, false)).Concat(dirs.Select(x => (x, true))))
        {
            var item = KindList(directory ? "DriveDirectory" : "DriveFile").FirstOrDefault(e => Equals(IdOf(e.Message), id))?.Message;
            if (item is not null)
            {
                Set(item, directory ? "parent_directory_id" : "directory_id", destination);
                if (destination.Length == 0)
                    Find(item.Descriptor, directory ? "parent_directory_id" : "directory_id")!.Accessor.Clear(item);
                Set(item, "name", Get<string>(request, "new_file_name") ?? Get<string>(item, "name"));
            }
            if (results is null)
                continue;
            var result = new ValnoNor.Proto.DriveMoveItemResultMessage { ItemId = id, FinalName = item is null ? "" : Get<string>(item, "name") ?? "", Kind = directory ? ValnoNor.Proto.DriveItemKindMessage.Directory : ValnoNor.Proto.DriveItemKindMessage.File, Status = item is null ? ValnoNor.Proto.DriveMoveItemStatusMessage.Failed : ValnoNor.Proto.DriveMoveItemStatusMessage.Moved };
            ((IList)results.Accessor.GetValue(reply)).Add(result);
        }
        if (results is not null)
        {
            var failed = ((IList<ValnoNor.Proto.DriveMoveItemResultMessage>)results.Accessor.GetValue(reply)).Count(r => r.Status != ValnoNor.Proto.DriveMoveItemStatusMessage.Moved);
            Find(reply.Descriptor, "moved_count")?.Accessor.SetValue(reply, files.Count + dirs.Count - failed);
            Find(reply.Descriptor, "failed_count")?.Accessor.SetValue(reply, failed);
        }
    }

    /// <summary>SearchDriveFiles: the live files whose name holds the query, by their directory.</summary>
    private bool Search(string method, IMessage request, IMessage reply, Account? caller)
    {
        if (!method.StartsWith("SearchDriveFiles") || reply is not ValnoNor.Proto.DriveSearchFilesResponse found)
            return false;
        var query = Get<string>(request, "query") ?? "";
        foreach (var group in DriveFiles.Where(e => Mine(e, caller)).Select(e => (ValnoNor.Proto.DriveFileMessage)e.Message).Where(f => !f.IsInTrash && f.Name.Contains(query, StringComparison.OrdinalIgnoreCase)).GroupBy(f => f.DirectoryId ?? ""))
        {
            var dir = KindList("DriveDirectory").Select(e => (ValnoNor.Proto.DriveDirectoryMessage)e.Message).FirstOrDefault(d => d.Id == group.Key);
            var folder = new ValnoNor.Proto.DriveSearchFolderMessage { FolderId = group.Key, DisplayName = dir?.Name ?? "", RelativePath = dir?.Name ?? "", IsRoot = dir is null };
            folder.Files.AddRange(group.Select(f => f.Clone()));
            found.Folders.Add(folder);
        }
        return true;
    }

    /// <summary>The shares kept on files and directories under a token.</summary>
    private IEnumerable<IMessage> Shares(string token) =>
        KindList("DriveFile").Concat(KindList("DriveDirectory")).SelectMany(e => ((IList)Find(e.Message.Descriptor, "shares")!.Accessor.GetValue(e.Message)).Cast<IMessage>()).Where(s => Get<string>(s, "token") == token);

    /// <summary>A share is kept on what it shares (target_id); a list of shares is the target's; a token resolves to its target.</summary>
    private void Shares(string verb, IMessage request, IMessage reply)
    {
        var target = Get<string>(request, "target_id") is { } targetId ? KindList("DriveFile").Concat(KindList("DriveDirectory")).FirstOrDefault(e => Equals(IdOf(e.Message), targetId))?.Message : null;
        if (verb == "Create" && target is not null && Get<IMessage>(reply, "share") is { } made)
            ((IList)Find(target.Descriptor, "shares")!.Accessor.GetValue(target)).Add(Clone(made));
        else if (verb == "List" && target is not null && Find(reply.Descriptor, "shares") is { IsRepeated: true } listed)
        {
            var items = (IList)listed.Accessor.GetValue(reply);
            items.Clear();
            foreach (var share in (IList)Find(target.Descriptor, "shares")!.Accessor.GetValue(target))
                items.Add(Clone((IMessage)share));
        }
        else if (verb == "Resolve" && Get<string>(request, "token") is { } token)
        {
            var owner = KindList("DriveFile").Concat(KindList("DriveDirectory")).FirstOrDefault(e => ((IList)Find(e.Message.Descriptor, "shares")!.Accessor.GetValue(e.Message)).Cast<IMessage>().Any(s => Get<string>(s, "token") == token))?.Message;
            if (reply is not ValnoNor.Proto.DriveResolvedShareResponse resolved)
                return;
            resolved.File = owner as ValnoNor.Proto.DriveFileMessage;
            resolved.Directory = owner as ValnoNor.Proto.DriveDirectoryMessage;
            resolved.Share = Shares(token).FirstOrDefault() as ValnoNor.Proto.DriveShareMessage;
            if (owner is null || resolved.Share.RevokedAt is not null)
            {
                SetStatus(reply, "NOTFOUND", "Not found.");
                return;
            }
            resolved.TargetKind = owner is ValnoNor.Proto.DriveDirectoryMessage ? ValnoNor.Proto.DriveShareTargetKindMessage.Directory : ValnoNor.Proto.DriveShareTargetKindMessage.File;
            if (resolved.Directory is { } dir)
            {
                resolved.ChildFiles.Clear();
                resolved.ChildDirectories.Clear();
                resolved.ChildFiles.AddRange(DriveFiles.Select(e => (ValnoNor.Proto.DriveFileMessage)e.Message).Where(f => f.DirectoryId == dir.Id && !f.IsInTrash).Select(f => f.Clone()));
                resolved.ChildDirectories.AddRange(KindList("DriveDirectory").Select(e => (ValnoNor.Proto.DriveDirectoryMessage)e.Message).Where(d => d.ParentDirectoryId == dir.Id).Select(d => d.Clone()));
            }
            else
                resolved.DownloadUrl = resolved.PreviewUrl = $"{edgeUrl}/api/files/{FileKey(resolved.File!.Id)}";
        }
    }

    // ---- documents edited by text deltas (xsdoc) ----

    /// <summary>A document's source is its file's bytes: ops apply to it, a read answers it with its version and hash.</summary>
    private void Document(string verb, IMessage request, IMessage reply)
    {
        if (Get<string>(request, "file_id") is not { } fileId || !Has(reply, "source_sha256"))
            return;
        var source = Files.TryGetValue(FileKey(fileId), out var kept) ? Encoding.UTF8.GetString(kept.Bytes) : "";
        var version = _versions.GetValueOrDefault(fileId);
        if (verb == "Apply" && Find(request.Descriptor, "ops") is { IsRepeated: true } ops)
        {
            foreach (IMessage op in (IList)ops.Accessor.GetValue(request))
            {
                var (from, to) = ((int)Find(op.Descriptor, "from")!.Accessor.GetValue(op), (int)Find(op.Descriptor, "to")!.Accessor.GetValue(op));
                if (from < 0 || to < from || to > source.Length)
                {
                    SetStatus(reply, "FAIL", "The edit range is outside the document.");
                    return;
                }
                source = source[..from] + (Get<string>(op, "insert") ?? "") + source[to..];
            }
            Files[FileKey(fileId)] = ("text/plain", Encoding.UTF8.GetBytes(source));
            _versions[fileId] = ++version;
            if (DriveFiles.FirstOrDefault(e => Equals(IdOf(e.Message), fileId))?.Message is ValnoNor.Proto.DriveFileMessage file)
                file.SizeBytes = file.StoredSizeBytes = Encoding.UTF8.GetByteCount(source);
        }
        Set(reply, "source", source);
        Set(reply, "source_sha256", System.Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(source))));
        if (Field(reply, "version") is { FieldType: FieldType.Int64 } v)
            v.Accessor.SetValue(reply, version);
    }

    // ---- parts, keyed records, memberships ----

    private static FieldDescriptor? Part(string verb, string noun, IMessage entity) => verb != "Add" ? null :
        entity.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.IsRepeated && IsStorable(f) && noun.EndsWith(Kind(f.MessageType)[LastWordAt(Kind(f.MessageType))..], StringComparison.Ordinal));

    /// <summary>The entity's parts that a Bind/Unbind names by the request's {x}_id (customer_id: the card's customer), with the id sent.</summary>
    private static List<(FieldDescriptor Part, string Id)> Bound(string verb, string noun, IMessage request, IMessage entity) =>
        verb == "Unbind" ? Field(entity, LastWord(noun)) is { FieldType: FieldType.Message } part ? [(part, "")] : [] : verb != "Bind" ? [] : request.Descriptor.Fields.InDeclarationOrder().Where(f => IsString(f) && N(f).EndsWith("_id") && Field(entity, N(f)[..^3]) is { FieldType: FieldType.Message })
            .Select(f => (Field(entity, N(f)[..^3])!, Get<string>(request, N(f)) ?? "")).ToList();

    private static object? Key(IMessage m) => IdOf(m) ?? (KeyField(m.Descriptor) is { } k ? k.Accessor.GetValue(m) : null);

    /// <summary>The record of another organisation that the request names by an id (its namespace and org aside), if any.</summary>
    private Stored? Foreign(IMessage request) => Ids("", request).Where(i => !request.Descriptor.Fields.InDeclarationOrder().Any(f => N(f) is "namespace_id" or "org_id" && Equals(f.Accessor.GetValue(request), i.Value)))
        .Select(i => _entities.Values.SelectMany(l => l).FirstOrDefault(e => !Visible(e) && Equals(Key(e.Message), i.Value))).FirstOrDefault(e => e is not null);

    /// <summary>Whether the caller holds a record of its own that names the record by id (a membership of a server).</summary>
    private bool Member(IMessage record, Account? caller) => caller is not null && _entities.Values.SelectMany(l => l).Any(e => e.Owner == caller && Get<string>(e.Message, "user_id") == caller.UserId.ToString()
        && e.Message.Descriptor.Fields.InDeclarationOrder().Any(f => IsString(f) && !f.IsRepeated && N(f).EndsWith("_id") && Equals(f.Accessor.GetValue(e.Message), Key(record))));

    private static FieldDescriptor? KeyField(MessageDescriptor type) => type.Fields.InDeclarationOrder()[0] is { IsRepeated: false } f && IsString(f) && N(f).EndsWith("_id") ? f : null;

    private bool Keyed(string verb, FieldDescriptor field, IMessage request, IMessage reply, Account? caller)
    {
        var key = KeyField(field.MessageType)!;
        var list = KindList(Kind(field.MessageType));
        var named = list.FirstOrDefault(e => Get<string>(request, N(key)) is { } id && Get<string>(e.Message, N(key)) == id && Mine(e, caller));
        if (verb == "Create")
        {
            var made = (IMessage)Activator.CreateInstance(field.MessageType.ClrType)!;
            Copy(request, made);
            key.Accessor.SetValue(made, NewId(field.MessageType));
            // Parts sent as their create type (fields: DriveFileRequestFieldCreate) are kept as the entity's, each with its own id.
            foreach (var part in field.MessageType.Fields.InDeclarationOrder().Where(f => f.IsRepeated && IsStorable(f) && Find(request.Descriptor, N(f)) is { IsRepeated: true, FieldType: FieldType.Message }))
                foreach (IMessage sent in (IList)Find(request.Descriptor, N(part))!.Accessor.GetValue(request))
                {
                    var item = Convert(sent, part.MessageType);
                    KeyField(part.MessageType)?.Accessor.SetValue(item, Guid.NewGuid().ToString());
                    ((IList)part.Accessor.GetValue(made)).Add(item);
                }
            Set(made, "created_at", Timestamp.FromDateTime(DateTime.UtcNow));
            Set(made, "updated_at", Timestamp.FromDateTime(DateTime.UtcNow));
            FillIssued(made, caller);
            list.Add(named = new Stored(made, caller));
        }
        else if (verb == "Revoke" && named is not null && Field(named.Message, "status") is { FieldType: FieldType.Enum } status && status.EnumType.Values.FirstOrDefault(v => v.Name.EndsWith("REVOKED")) is { } revoked)
            status.Accessor.SetValue(named.Message, Enum.ToObject(status.EnumType.ClrType, revoked.Number));
        if (field.IsRepeated)
            foreach (var e in list.Where(e => Mine(e, caller)))
                ((IList)field.Accessor.GetValue(reply)).Add(Clone(e.Message));
        else if (named is not null)
            field.Accessor.SetValue(reply, Clone(named.Message));
        else
            SetStatus(reply, "NOTFOUND", "Not found.");
        return true;
    }

    /// <summary>The stored record an id names, as the part type (a customer as a card's customer snapshot, its id as customer_id).</summary>
    private IMessage Bound(string id, MessageDescriptor type)
    {
        var record = _entities.Values.SelectMany(l => l).FirstOrDefault(e => Equals(IdOf(e.Message), id))?.Message;
        var part = record is null ? (IMessage)Activator.CreateInstance(type.ClrType)! : Convert(record, type);
        if ((IdField(type) ?? KeyField(type)) is { } idField)
            idField.Accessor.SetValue(part, id);
        return part;
    }

    /// <summary>Joining (by an invite's code, or a browsable server by id) makes the caller a member of the server.</summary>
    private bool Join(IMessage request, IMessage reply, Account? caller)
    {
        var code = Get<string>(request, "code");
        var invite = code is null ? null : KindList("VelleRexInvite").Select(e => (ValnoNor.Proto.VelleRexInviteMessage)e.Message).FirstOrDefault(i => i.Code == code);
        var serverId = invite?.ServerId ?? Get<string>(request, "server_id");
        var server = KindList("VelleRexServer").Select(e => (ValnoNor.Proto.VelleRexServerMessage)e.Message).FirstOrDefault(s => s.Id == serverId);
        if (server is null || (invite is null && !(server.IsBrowsable && server.AllowPublicJoin)) || (invite is not null && !Usable(invite)))
        {
            SetStatus(reply, "NOTFOUND", "Not found.");
            return true;
        }
        var membership = new ValnoNor.Proto.VelleRexMembershipMessage { Id = Guid.NewGuid().ToString(), OrgId = server.OrgId, ServerId = server.Id, Role = ValnoNor.Proto.VelleRexMembershipRoleMessage.VellerexMembershipRoleMember, Source = invite is null ? ValnoNor.Proto.VelleRexMembershipSourceMessage.VellerexMembershipSourcePublicJoin : ValnoNor.Proto.VelleRexMembershipSourceMessage.VellerexMembershipSourceInvite, CreatedAt = Timestamp.FromDateTime(DateTime.UtcNow), Server = server.Clone() };
        FillIssued(membership, caller);
        KindList("VelleRexMembership").Add(new Stored(membership, caller));
        if (invite is not null)
            invite.UseCount++;
        Set(reply, "membership", membership.Clone());
        return true;
    }

    private static bool Usable(ValnoNor.Proto.VelleRexInviteMessage invite) =>
        invite.RevokedAtUtc is null && (invite.ExpiresAtUtc is null || invite.ExpiresAtUtc.ToDateTime() > DateTime.UtcNow) && (invite.MaxUses == 0 || invite.UseCount < invite.MaxUses);

    // ---- helpers ----

    /// <summary>The office back-end's services (Drive, Tasks, Bookings, VelleRex servers); other back-ends keep the generic rules.</summary>
    private static bool IsOffice(IMethod call) => call.ServiceName.StartsWith(nameof(ValnoNor) + ".Office", StringComparison.Ordinal);

    /// <summary>The request's namespace (or org) only scopes the call; it is not the entity the call names.</summary>
    private static bool IsContext(IMessage entity, IMessage request) =>
        request.Descriptor.Fields.InDeclarationOrder().Any(f => N(f) is "namespace_id" or "org_id" && Equals(f.Accessor.GetValue(request), IdOf(entity)));

    /// <summary>Whether a record is the caller's organisation's.</summary>
    private static bool Mine(Stored e, Account? caller) => e.Owner?.OrgId == caller?.OrgId;

    /// <summary>Sets the reply's field of the entity's type to a copy of it.</summary>
    private static void AnswerWith(IMessage reply, IMessage entity)
    {
        if (reply.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => !f.IsRepeated && f.FieldType == FieldType.Message && f.MessageType == entity.Descriptor) is { } field)
            field.Accessor.SetValue(reply, Clone(entity));
    }

    /// <summary>Changes a replied entity and the stored one of the same id alike.</summary>
    private void Update(IMessage replied, Action<IMessage> change)
    {
        change(replied);
        if (_entities.GetValueOrDefault(Kind(replied.Descriptor))?.FirstOrDefault(e => Equals(IdOf(e.Message), IdOf(replied))) is { } stored)
            change(stored.Message);
    }

    private static int LastWordAt(string name) => Math.Max(0, name.LastIndexOf(name.LastOrDefault(char.IsUpper)));
}
