/*
 * Translates JSON bridge requests into Protobuf request messages for a task-board back end:
 * boards, sprints, cards, comments, attachments, user prefs, a live board watch and billing. It
 * then turns the replies into anonymous objects serialized into a BridgeInvokeResponse. Most
 * operations first pass TryResolveNamespace, which needs a signed-in session and a selected
 * namespace. They then read and trim required payload strings with TryReadRequired, call the
 * matching method on the bootstrap's OfficeTasks client, and map the result with MapBoard,
 * MapSprint, MapCard or MapPrefs. Billing calls need only a session. Attachment bytes come from
 * either a native file handle or a base64 field. The only mutable state shared between calls is
 * the single active board watch, guarded by _watchGate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using BrivaLor.Config;
using BrivaLor.Services;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Each public operation returns a BridgeInvokeResponse rather than throwing for bad input.
/// Validation failures and back-end errors both become failed responses that carry the correlation
/// id of the request.
/// </summary>
public sealed class ClientsV2OfficeTasksService
{
    /// <summary>
    /// Supplies the OfficeTasks client, the session with its bearer and selected namespace, the
    /// logger, the locale strings and the push hub used by the board watch.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// Resolves native file handle ids into readable streams for attachment uploads. Each handle
    /// used here is released after its single use.
    /// </summary>
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    /// <summary>
    /// May be null. Only ViewAttachmentAsync needs it, to store decrypted proxy content, and
    /// without it encrypted attachments cannot be viewed.
    /// </summary>
    private readonly BridgeBinaryArtifactStore? _binaryArtifacts;
    /// <summary>
    /// Creates a new HttpClient for each encrypted-content fetch; the caller disposes it with a
    /// using declaration.
    /// </summary>
    private readonly Func<HttpClient> _httpClientFactory;
    /// <summary>
    /// When it is set, it replaces the bootstrap's GetAttachmentViewUrlAsync as the source of
    /// attachment view URLs. It takes the namespace id, card id and file id, in that order.
    /// </summary>
    private readonly Func<string, string, string, CancellationToken,
        Task<Result<TasksAttachmentViewUrlResponse, string>>>? _viewUrl;
    /// <summary>
    /// Lock object guarding _boardWatchCts and _activeBoardId together, so a reader always sees a
    /// matching pair.
    /// </summary>
    private readonly object _watchGate = new();
    /// <summary>
    /// Cancellation source of the current board watch loop, or null when nothing is being watched;
    /// at most one watch is active per instance.
    /// </summary>
    private CancellationTokenSource? _boardWatchCts;
    /// <summary>
    /// Board id of the current watch, cleared together with _boardWatchCts.
    /// </summary>
    private string? _activeBoardId;

    /// <summary>
    /// Public entry point. It leaves the view-URL delegate null, so view URLs always come from the
    /// bootstrap client.
    /// </summary>
    public ClientsV2OfficeTasksService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null,
        BridgeBinaryArtifactStore? binaryArtifacts = null,
        Func<HttpClient>? httpClientFactory = null)
        : this(bootstrap, fileHandleRegistry, binaryArtifacts, httpClientFactory, null)
    {
    }

    /// <summary>
    /// Full constructor, which also accepts the view-URL delegate. Null arguments fall back to
    /// defaults, except the artifact store and the delegate, which stay null.
    /// </summary>
    internal ClientsV2OfficeTasksService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry,
        BridgeBinaryArtifactStore? binaryArtifacts,
        Func<HttpClient>? httpClientFactory,
        Func<string, string, string, CancellationToken,
            Task<Result<TasksAttachmentViewUrlResponse, string>>>? viewUrl)
    {
        _bootstrap = bootstrap;
        // A private registry is created when none is injected, so handles registered elsewhere
        // would not be visible to this instance.
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
        _binaryArtifacts = binaryArtifacts;
        // The default client comes from CreateNoRedirectHttpClient, so redirects are not followed
        // automatically during encrypted-content fetches.
        _httpClientFactory = httpClientFactory
            ?? (() => DriveEncryptedProxyContent.CreateNoRedirectHttpClient());
        _viewUrl = viewUrl;
    }

    // ---------------- Boards ----------------

    public async Task<BridgeInvokeResponse> ListBoardsAsync(string correlationId, CancellationToken cancellationToken)
    {
        // TryResolveNamespace calls EnsureInitialized and then rejects a missing bearer or an
        // empty selected namespace before any network call is made.
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.ListBoardsAsync(
            new ListTasksBoardsMessage { NamespaceId = namespaceId.ToString() },
            cancellationToken).ConfigureAwait(false);
        // Every board in the reply goes through MapBoard; an empty reply yields an empty "boards"
        // list.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { boards = result.Value.Boards.Select(MapBoard).ToList() });
    }

    public async Task<BridgeInvokeResponse> GetBoardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        // TryReadRequired fails for a non-object payload, and for a missing, non-string or
        // whitespace-only boardId; the value it returns is trimmed.
        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.GetBoardAsync(
            new GetTasksBoardMessage
            {
                NamespaceId = namespaceId.ToString(),
                BoardId = boardId
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { board = MapBoard(result.Value.Board) });
    }

    public async Task<BridgeInvokeResponse> CreateBoardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        // The name is trimmed before sending, so "  Sprint board " becomes "Sprint board".
        if (!TryReadRequired(payload, "name", out var name, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.CreateBoardAsync(
            new CreateTasksBoardMessage
            {
                NamespaceId = namespaceId.ToString(),
                Name = name
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { board = MapBoard(result.Value.Board) });
    }

    public async Task<BridgeInvokeResponse> UpdateBoardSettingsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        // TryReadRequired has already rejected non-object payloads, so this check only binds the
        // payload to element for the optional reads below.
        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var message = new UpdateTasksBoardMessage
        {
            NamespaceId = namespaceId.ToString(),
            BoardId = boardId
        };

        // Name is set only when the property is a JSON string; if it is absent or of another type,
        // the field stays unset in the message.
        if (ReadString(element, "name") is { } name)
        {
            message.Name = name;
        }

        // Columns are rebuilt entirely from the array when it is present. A column that omits
        // fields is sent with an empty id and name, order 0 and no completion flag.
        if (element.TryGetProperty("columns", out var columnsEl) && columnsEl.ValueKind == JsonValueKind.Array)
        {
            foreach (var colEl in columnsEl.EnumerateArray())
            {
                message.Columns.Add(new TasksBoardColumnMessage
                {
                    ColumnId = ReadString(colEl, "columnId") ?? string.Empty,
                    Name = ReadString(colEl, "name") ?? string.Empty,
                    Order = colEl.TryGetProperty("order", out var oEl) && oEl.TryGetInt32(out var o) ? o : 0,
                    IsCompletionColumn = colEl.TryGetProperty("isCompletionColumn", out var oc) && oc.ValueKind == JsonValueKind.True
                });
            }
        }

        // Settings are attached only when a "settings" object is supplied, so a request without it
        // leaves the settings field of the message unset.
        if (element.TryGetProperty("settings", out var settingsEl) && settingsEl.ValueKind == JsonValueKind.Object)
        {
            var settings = new TasksBoardSettingsMessage();
            if (settingsEl.TryGetProperty("tagDefinitions", out var tdEl) && tdEl.ValueKind == JsonValueKind.Array)
            {
                foreach (var tagEl in tdEl.EnumerateArray())
                {
                    var def = new TasksBoardTagDefinitionMessage
                    {
                        Key = ReadString(tagEl, "key") ?? string.Empty,
                        Label = ReadString(tagEl, "label") ?? string.Empty,
                        Order = tagEl.TryGetProperty("order", out var oEl) && oEl.TryGetInt32(out var o) ? o : 0
                    };

                    // Color is optional and set only for a string value, so the proto presence
                    // flag stays false when it is omitted.
                    if (ReadString(tagEl, "color") is { } color)
                    {
                        def.Color = color;
                    }

                    // Non-string and blank entries are dropped, so ["a", "", 3, "b"] sends only
                    // "a" and "b".
                    if (tagEl.TryGetProperty("allowedValues", out var avEl) && avEl.ValueKind == JsonValueKind.Array)
                    {
                        foreach (var val in avEl.EnumerateArray())
                        {
                            if (val.ValueKind == JsonValueKind.String)
                            {
                                var s = val.GetString();
                                if (!string.IsNullOrWhiteSpace(s))
                                {
                                    def.AllowedValues.Add(s);
                                }
                            }
                        }
                    }

                    settings.TagDefinitions.Add(def);
                }
            }

            // The prefix is copied only when supplied as a string; otherwise the default of the
            // message is sent.
            if (ReadString(settingsEl, "cardIdPrefix") is { } prefix)
            {
                settings.CardIdPrefix = prefix;
            }

            // The settings object is assigned even if it is empty, for example when "settings" is
            // {} with no tag definitions or prefix.
            message.Settings = settings;
        }

        var result = await _bootstrap.OfficeTasks.UpdateBoardAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { board = MapBoard(result.Value.Board) });
    }

    public async Task<BridgeInvokeResponse> DeleteBoardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.DeleteBoardAsync(
            new DeleteTasksBoardMessage
            {
                NamespaceId = namespaceId.ToString(),
                BoardId = boardId
            },
            cancellationToken).ConfigureAwait(false);

        // A successful delete returns only { ok = true }; no board data comes back.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { ok = true });
    }

    // ---------------- Sprints ----------------

    public async Task<BridgeInvokeResponse> ListSprintsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        // Sprints are scoped by namespace and board; both ids must be present.
        var result = await _bootstrap.OfficeTasks.ListSprintsAsync(
            new ListTasksSprintsMessage { NamespaceId = namespaceId.ToString(), BoardId = boardId },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { sprints = result.Value.Sprints.Select(MapSprint).ToList() });
    }

    public async Task<BridgeInvokeResponse> CreateSprintAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "name", out var name, out fail, correlationId))
        {
            return fail!;
        }

        var message = new CreateTasksSprintMessage
        {
            NamespaceId = namespaceId.ToString(),
            BoardId = boardId,
            Name = name
        };

        // dueAt is optional. A missing, blank or unparseable string is ignored silently and does
        // not fail the request.
        if (payload is { ValueKind: JsonValueKind.Object } element
            && TryParseTimestamp(ReadString(element, "dueAt"), out var dueAt))
        {
            message.DueAt = dueAt;
        }

        var result = await _bootstrap.OfficeTasks.CreateSprintAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { sprint = MapSprint(result.Value.Sprint) });
    }

    public async Task<BridgeInvokeResponse> UpdateSprintAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "sprintId", out var sprintId, out fail, correlationId))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // The clear flag and a new dueAt are read independently and both go into the message when
        // both are supplied.
        var message = new UpdateTasksSprintMessage
        {
            NamespaceId = namespaceId.ToString(),
            SprintId = sprintId,
            ClearDueAtFlag = element.TryGetProperty("clearDueAt", out var clear)
                && clear.ValueKind == JsonValueKind.True
        };

        if (ReadString(element, "name") is { } name)
        {
            message.Name = name;
        }

        // TryParseTimestamp turns the string into a Protobuf Timestamp; a string it cannot parse
        // leaves DueAt unset.
        if (TryParseTimestamp(ReadString(element, "dueAt"), out var dueAt))
        {
            message.DueAt = dueAt;
        }

        var result = await _bootstrap.OfficeTasks.UpdateSprintAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { sprint = MapSprint(result.Value.Sprint) });
    }

    public async Task<BridgeInvokeResponse> DeleteSprintAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "sprintId", out var sprintId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.DeleteSprintAsync(
            new DeleteTasksSprintMessage { NamespaceId = namespaceId.ToString(), SprintId = sprintId },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { ok = true });
    }

    // ---------------- Cards ----------------

    public async Task<BridgeInvokeResponse> ListCardsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        var message = new ListTasksCardsMessage
        {
            NamespaceId = namespaceId.ToString(),
            BoardId = boardId
        };

        // The sprint filter is applied only for a non-blank string; otherwise all cards on the
        // board are requested.
        if (payload is { ValueKind: JsonValueKind.Object } filterElement
            && ReadString(filterElement, "sprintId") is { } optionalSprint
            && !string.IsNullOrWhiteSpace(optionalSprint))
        {
            message.SprintId = optionalSprint;
        }

        var result = await _bootstrap.OfficeTasks.ListCardsAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { cards = result.Value.Cards.Select(MapCard).ToList() });
    }

    public async Task<BridgeInvokeResponse> GetCardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.GetCardAsync(
            new GetTasksCardMessage { NamespaceId = namespaceId.ToString(), CardId = cardId },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> CreateCardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "columnId", out var columnId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "title", out var title, out fail, correlationId))
        {
            return fail!;
        }

        var message = new CreateTasksCardMessage
        {
            NamespaceId = namespaceId.ToString(),
            BoardId = boardId,
            ColumnId = columnId,
            Title = title
        };

        // The optional fields are read only when the payload is an object, which TryReadRequired
        // has already guaranteed here.
        if (payload is { ValueKind: JsonValueKind.Object } element)
        {
            // A blank sprintId is treated as absent, so the card is created without a sprint.
            if (ReadString(element, "sprintId") is { } sprint && !string.IsNullOrWhiteSpace(sprint))
            {
                message.SprintId = sprint;
            }

            if (ReadString(element, "body") is { } body)
            {
                message.Body = body;
            }
        }

        var result = await _bootstrap.OfficeTasks.CreateCardAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> UpdateCardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // IsTrue accepts only a literal JSON true, so the clear flags default to false for a
        // missing property or any other value.
        var message = new UpdateTasksCardMessage
        {
            NamespaceId = namespaceId.ToString(),
            CardId = cardId,
            ClearBodyFlag = IsTrue(element, "clearBody"),
            ClearSlaDueAtFlag = IsTrue(element, "clearSlaDueAt")
        };

        if (ReadString(element, "title") is { } title)
        {
            message.Title = title;
        }

        if (ReadString(element, "body") is { } body)
        {
            message.Body = body;
        }

        // The presence flag is set whenever an array is supplied, so an empty array is sent
        // differently from an omitted property.
        if (element.TryGetProperty("assigneeUserIds", out var assigneesEl) && assigneesEl.ValueKind == JsonValueKind.Array)
        {
            // Blank and non-string entries are skipped but still count toward setting
            // HasAssigneeUserIds.
            message.HasAssigneeUserIds = true;
            foreach (var userEl in assigneesEl.EnumerateArray())
            {
                if (userEl.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(userEl.GetString()))
                {
                    message.AssigneeUserIds.Add(userEl.GetString()!);
                }
            }
        }

        // Tags are sent only for a JSON object, each property becoming one key/value entry in the
        // order it appears in the object.
        if (element.TryGetProperty("tags", out var tagsEl) && tagsEl.ValueKind == JsonValueKind.Object)
        {
            message.HasTags = true;
            foreach (var tag in tagsEl.EnumerateObject())
            {
                // A JSON null value becomes an empty string.
                message.Tags.Add(new TasksCardTagEntry { Key = tag.Name, Value = tag.Value.GetString() ?? string.Empty });
            }
        }

        // slaDueAt follows the same silent-ignore rule as the sprint dates; clearing it goes
        // through clearSlaDueAt instead.
        if (TryParseTimestamp(ReadString(element, "slaDueAt"), out var slaDueAt))
        {
            message.SlaDueAt = slaDueAt;
        }

        var result = await _bootstrap.OfficeTasks.UpdateCardAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> MoveCardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "columnId", out var columnId, out fail, correlationId))
        {
            return fail!;
        }

        var message = new MoveTasksCardMessage
        {
            NamespaceId = namespaceId.ToString(),
            CardId = cardId,
            ColumnId = columnId
        };

        // columnIndex is optional and must be an int-sized JSON number; 2.5 or a value beyond the
        // int range leaves ColumnIndex unset.
        if (payload is { ValueKind: JsonValueKind.Object } element
            && element.TryGetProperty("columnIndex", out var colIdxEl)
            && colIdxEl.ValueKind == JsonValueKind.Number
            && colIdxEl.TryGetInt32(out var colIdx))
        {
            message.ColumnIndex = colIdx;
        }

        var result = await _bootstrap.OfficeTasks.MoveCardAsync(message, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The reply includes the moved card and every sibling whose position was changed by the
        // move, so the caller can update the column without a refetch.
        return Ok(correlationId, new
        {
            card = MapCard(result.Value.Card),
            reindexedSiblings = result.Value.ReindexedSiblings.Select(MapCard).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> SetCardSprintAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // The clear flag and a sprint id can both be sent; the message carries both as given.
        var message = new SetTasksCardSprintMessage
        {
            NamespaceId = namespaceId.ToString(),
            CardId = cardId,
            ClearSprintFlag = IsTrue(element, "clearSprint")
        };

        // A blank sprintId leaves the field unset.
        if (ReadString(element, "sprintId") is { } sprintId && !string.IsNullOrWhiteSpace(sprintId))
        {
            message.SprintId = sprintId;
        }

        var result = await _bootstrap.OfficeTasks.SetCardSprintAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> DeleteCardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.DeleteCardAsync(
            new DeleteTasksCardMessage { NamespaceId = namespaceId.ToString(), CardId = cardId },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { ok = true });
    }

    // ---------------- Comments / attachments ----------------

    public async Task<BridgeInvokeResponse> AddCommentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "body", out var body, out fail, correlationId))
        {
            return fail!;
        }

        var message = new AddTasksCommentMessage
        {
            NamespaceId = namespaceId.ToString(),
            CardId = cardId,
            Body = body
        };

        // Attachment ids are optional. Non-string and blank entries are dropped, and the comment
        // is still added with no attachments.
        if (payload is { ValueKind: JsonValueKind.Object } element
            && element.TryGetProperty("attachmentFileIds", out var attArray)
            && attArray.ValueKind == JsonValueKind.Array)
        {
            foreach (var fileEl in attArray.EnumerateArray())
            {
                if (fileEl.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(fileEl.GetString()))
                {
                    message.AttachmentFileIds.Add(fileEl.GetString()!);
                }
            }
        }

        var result = await _bootstrap.OfficeTasks.AddCommentAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> UploadAttachmentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "fileName", out var fileName, out fail, correlationId))
        {
            return fail!;
        }

        // Content comes from a native handle or from a base64 field. On failure the tuple carries
        // a ready response and the content is null.
        var (attachmentFail, content) = await TryResolveAttachmentContentAsync(
            correlationId,
            payload,
            cancellationToken).ConfigureAwait(false);
        if (attachmentFail is not null)
        {
            return attachmentFail;
        }

        var message = new UploadTasksAttachmentMessage
        {
            NamespaceId = namespaceId.ToString(),
            CardId = cardId,
            FileName = fileName,
            Content = content!
        };

        // contentType is optional and passed through as given; it is not trimmed or validated.
        if (payload is { ValueKind: JsonValueKind.Object } element
            && ReadString(element, "contentType") is { } contentType)
        {
            message.ContentType = contentType;
        }

        var result = await _bootstrap.OfficeTasks.UploadAttachmentAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    /// <summary>
    /// Returns either a failure response or non-empty content, never both. When the payload names a
    /// handle, that handle takes precedence over any base64 field.
    /// </summary>
    internal async Task<(BridgeInvokeResponse? Fail, ByteString? Content)> TryResolveAttachmentContentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // A non-object payload skips the handle path and ends at the base64 check, which then
        // reports missing content.
        var handleId = payload is { ValueKind: JsonValueKind.Object } element
            ? ReadString(element, "handleId")
            : null;

        // A handle id that is empty or whitespace-only falls through to the base64 path.
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            // The open result is checked inside the try block, so the finally block releases the
            // handle even when opening it fails.
            var opened = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
            try
            {
                if (opened.IsError)
                {
                    // BridgeErrorCodeForOpen turns the open failure into a bridge error code,
                    // letting the caller tell handle failures apart from plain validation errors.
                    return (Fail(
                            correlationId,
                            opened.Error,
                            ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened)),
                        null);
                }

                // The whole stream is read into memory before the upload message is built.
                var content = await ByteString.FromStreamAsync(opened.Value, cancellationToken).ConfigureAwait(false);
                // An empty file is rejected with the same message used for missing base64 content.
                if (content.Length == 0)
                {
                    return (        Fail(correlationId, "base64 content is required."),
                        null);
                }

                // The byte count is logged through a lazy delegate, so it is evaluated only when
                // debug logging is active.
                _bootstrap.Logger.LogDebugLazy(
                    "Tasks attachment from native handle",
                    dataLazy: () => new Dictionary<string, Func<object?>>
                    {
                        ["byteLength"] = () => content.Length
                    },
                    eventName: "clientsv2.office.tasks.attachment.handle.ok");
                return (null, content);
            }
            finally
            {
                // The stream is disposed only when opening succeeded, since a failed open has no
                // stream value.
                if (opened.IsSuccess)
                {
                    await opened.Value.DisposeAsync().ConfigureAwait(false);
                }

                // Release runs on every exit from the handle path, whether success, open failure,
                // empty content or an exception while reading, so each handle can be used only
                // once.
                _fileHandleRegistry.Release(handleId);
            }
        }

        // ParseBase64Payload returns null for a missing field, non-string or blank value, or bad
        // encoding; all of these produce the same "base64 content is required." failure.
        var base64 = ParseBase64Payload(payload);
        if (base64 is null || base64.Length == 0)
        {
            return (        Fail(correlationId, "base64 content is required."),
                null);
        }

        // CopyFrom copies the decoded array into the ByteString.
        return (null, ByteString.CopyFrom(base64));
    }

    public async Task<BridgeInvokeResponse> PromoteAttachmentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "fileId", out var fileId, out fail, correlationId))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var message = new PromoteTasksAttachmentMessage
        {
            NamespaceId = namespaceId.ToString(),
            FileId = fileId
        };

        // Path segments are kept in order, and blank or non-string segments are dropped, so
        // ["Docs", "", "2024"] would send only "Docs" and "2024".
        if (element.TryGetProperty("destinationDirectoryPath", out var pathEl) && pathEl.ValueKind == JsonValueKind.Array)
        {
            foreach (var segment in pathEl.EnumerateArray())
            {
                if (segment.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(segment.GetString()))
                {
                    message.DestinationDirectoryPath.Add(segment.GetString()!);
                }
            }
        }

        if (ReadString(element, "newFileName") is { } newFileName)
        {
            message.NewFileName = newFileName;
        }

        // A blank destinationDirectoryId is treated as absent.
        if (ReadString(element, "destinationDirectoryId") is { } destDirId && !string.IsNullOrWhiteSpace(destDirId))
        {
            message.DestinationDirectoryId = destDirId;
        }

        var result = await _bootstrap.OfficeTasks.PromoteAttachmentAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new
            {
                fileId = result.Value.FileId,
                fileName = result.Value.FileName,
                directoryId = result.Value.HasDirectoryId ? result.Value.DirectoryId : null
            });
    }

    public async Task<BridgeInvokeResponse> DeleteAttachmentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "fileId", out var fileId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.DeleteAttachmentAsync(
            new DeleteTasksAttachmentMessage
            {
                NamespaceId = namespaceId.ToString(),
                CardId = cardId,
                FileId = fileId
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> ViewAttachmentAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "fileId", out var fileId, out fail, correlationId))
        {
            return fail!;
        }

        // The injected delegate, when present, fully replaces the bootstrap call; both return the
        // same Result type.
        var urlResult = _viewUrl is not null
            ? await _viewUrl(namespaceId.ToString(), cardId, fileId, cancellationToken).ConfigureAwait(false)
            : await _bootstrap.OfficeTasks.GetAttachmentViewUrlAsync(
                namespaceId.ToString(),
                cardId,
                fileId,
                cancellationToken).ConfigureAwait(false);

        if (urlResult.IsError)
        {
            if (urlResult.DebugCode == 18430)
            {
                // Viewing by URL is not supported for this attachment: report it as a
                // successful "unsupported" answer rather than an error.
                LogView(
                    "clientsv2.office.tasks.attachment.view.unsupported",
                    cardId,
                    fileId,
                    urlResult.DebugCode);
                return Ok(correlationId, new { supported = false });
            }

            LogView(
                "clientsv2.office.tasks.attachment.view.failed",
                cardId,
                fileId,
                urlResult.DebugCode);
            return Fail(correlationId, urlResult.Error);
        }

        // Null fields in the view reply are normalized to empty strings, and later checks use
        // IsNullOrWhiteSpace to turn them back into nulls.
        var viewUrl = urlResult.Value;
        var url = viewUrl.Url ?? string.Empty;
        var contentType = viewUrl.ContentType ?? string.Empty;
        var fileName = viewUrl.FileName ?? string.Empty;

        var driveBase = AppUrlResolver.DriveFilesPublicBaseUrl;
        var officeBase = OfficeConfigurationProvider.OfficeNativeHttpBaseUrl;
        // IsProxyUrl compares the URL against the two configured base URLs. A URL outside them is
        // returned to the caller unchanged for direct viewing.
        if (!DriveEncryptedProxyContent.IsProxyUrl(
                url,
                driveBase,
                officeBase))
        {
            LogView(
                "clientsv2.office.tasks.attachment.view.ok",
                cardId,
                fileId,
                null);
            // Direct answer: the remote URL with the content type and file name from the server.
            return Ok(correlationId, new { supported = true, url, contentType, fileName });
        }

        // Encrypted proxy content: fetch the plaintext into the local artifact store
        // and return the artifact reference instead of the remote URL.
        if (_binaryArtifacts is null)
        {
            LogView(
                "clientsv2.office.tasks.attachment.view.failed",
                cardId,
                fileId,
                null);
            return Fail(
                correlationId,
                "Binary artifact store is not available for encrypted Drive content.",
                null);
        }

        // The bearer is read again here, not taken from TryResolveNamespace, because it is passed
        // to the encrypted fetch.
        var bearer = _bootstrap.Session.Bearer;
        if (bearer is null)
        {
            LogView(
                "clientsv2.office.tasks.attachment.view.failed",
                cardId,
                fileId,
                null);
            return Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn, null);
        }

        // A caller-supplied fetchId lets the UI match progress pushes to its own request; without
        // one, a new GUID in "D" form is used and the caller cannot know it in advance.
        var fetchId = ReadFetchId(payload);
        // The publisher reports progress for this fetch on the bootstrap hub, tagged with the
        // fetch id, file id and file name when that name is non-blank.
        var progressPublisher = new DriveFetchContentProgressPublisher(
            _bootstrap.Hub,
            fetchId,
            fileId,
            string.IsNullOrWhiteSpace(fileName) ? null : fileName);
        // The client is disposed when the method returns, after the fetch has finished.
        using var http = _httpClientFactory();
        // Downloads the proxied content with the serialized bearer, stores the plaintext in the
        // artifact store and returns its metadata. The server content type is preferred only when
        // one was reported.
        var fetch = await DriveEncryptedProxyContent.FetchAndStoreAsync(
            http,
            url,
            bearer.ToJson(),
            _binaryArtifacts,
            string.IsNullOrWhiteSpace(fileName) ? null : fileName,
            string.IsNullOrWhiteSpace(contentType) ? null : contentType,
            cancellationToken,
            driveBase,
            progressPublisher,
            officeBase,
            preferPreferredMime: !string.IsNullOrWhiteSpace(contentType)).ConfigureAwait(false);

        // A failed fetch publishes a terminal failure, so listeners for this fetch id stop waiting
        // before the error response is returned.
        if (fetch.IsError)
        {
            progressPublisher.PublishTerminalFailed(fetch.Error);
            LogView(
                "clientsv2.office.tasks.attachment.view.failed",
                cardId,
                fileId,
                fetch.DebugCode);
            return Fail(correlationId, fetch.Error);
        }

        var artifact = fetch.Value;
        // The terminal completion event carries the stored byte length of the artifact.
        progressPublisher.PublishTerminalCompleted(artifact.ByteLength);
        LogView(
            "clientsv2.office.tasks.attachment.view.ok",
            cardId,
            fileId,
            null);
        // localAsset marks that the caller must load the artifact by id instead of following a
        // URL.
        return Ok(correlationId, new
        {
            supported = true,
            localAsset = true,
            artifactId = artifact.ArtifactId,
            mime = artifact.Mime,
            byteLength = artifact.ByteLength,
            fileName = artifact.FileName
        });
    }

    public async Task<BridgeInvokeResponse> BindCustomerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "customerId", out var customerId, out fail, correlationId))
        {
            return fail!;
        }

        // Binding needs both ids; the reply returns the updated card with its customer block
        // filled in by MapCard.
        var result = await _bootstrap.OfficeTasks.BindCustomerAsync(
            new BindTasksCustomerMessage
            {
                NamespaceId = namespaceId.ToString(),
                CardId = cardId,
                CustomerId = customerId
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    public async Task<BridgeInvokeResponse> UnbindCustomerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "cardId", out var cardId, out fail, correlationId))
        {
            return fail!;
        }

        // Unbinding needs only the card id.
        var result = await _bootstrap.OfficeTasks.UnbindCustomerAsync(
            new UnbindTasksCustomerMessage
            {
                NamespaceId = namespaceId.ToString(),
                CardId = cardId
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { card = MapCard(result.Value.Card) });
    }

    // ---------------- Prefs ----------------

    public async Task<BridgeInvokeResponse> GetUserPrefsAsync(string correlationId, CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.GetUserPrefsAsync(
            new GetTasksUserPrefsMessage { NamespaceId = namespaceId.ToString() },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { prefs = MapPrefs(result.Value.Prefs) });
    }

    public async Task<BridgeInvokeResponse> SetUserPrefsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // Only the one preference exists in the message: a missing, false or non-boolean property
        // sends false.
        var anyField = IsTrue(element, "emailOnAssignedSlaViolation");

        var result = await _bootstrap.OfficeTasks.SetUserPrefsAsync(
            new SetTasksUserPrefsMessage
            {
                NamespaceId = namespaceId.ToString(),
                EmailOnAssignedSlaViolation = anyField
            },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { prefs = MapPrefs(result.Value.Prefs) });
    }

    // ---------------- Watch (push fan-out) ----------------

    public async Task<BridgeInvokeResponse> WatchBoardAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "boardId", out var boardId, out fail, correlationId))
        {
            return fail!;
        }

        // Any earlier watch is cancelled first, so starting a watch on one board silently ends the
        // watch on another.
        UnwatchBoardInternal();

        // This source belongs to the new background loop, which disposes it in its finally block.
        var cts = new CancellationTokenSource();
        // The new source and board id are published together under the lock, so
        // UnwatchBoardInternal can cancel this watch as soon as it exists.
        lock (_watchGate)
        {
            _boardWatchCts = cts;
            _activeBoardId = boardId;
        }

        // Completes with true on the first non-error shard, or false on an error shard or when the
        // loop ends. Continuations run asynchronously so the stream callback is not blocked by the
        // awaiting request.
        var ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        // The loop runs with CancellationToken.None, so it outlives the request's token and stops
        // only when cts is cancelled or the stream ends.
        _ = Task.Run(async () =>
        {
            try
            {
                // Each event shard from the server stream is handled by the callback below until
                // the stream ends or the token is cancelled.
                await _bootstrap.OfficeTasks.WatchBoardEventsAsync(
                    boardId,
                    namespaceId.ToString(),
                    shard =>
                    {
                        // An error envelope means the server refused the watch: surface it to the
                        // Watch caller as a failure instead of reporting a live subscription.
                        if (shard.Meta is { IsError: true })
                        {
                            ready.TrySetResult(false);
                            // Cancelling ends the stream; the catch covers a source that has
                            // already been disposed.
                            try { cts.Cancel(); } catch (ObjectDisposedException) { }
                            return Task.CompletedTask;
                        }

                        // TrySetResult is a no-op after the first call, so only the first shard
                        // decides the outcome of the Watch call.
                        ready.TrySetResult(true);

                        // The "ready" sentinel only confirms the watch is live.
                        if (string.Equals(shard.Kind, "ready", StringComparison.OrdinalIgnoreCase))
                        {
                            return Task.CompletedTask;
                        }

                        // Each change is pushed to the hub under a fixed topic. Optional ids
                        // become null through their presence flags, and the payload JSON is
                        // forwarded as a string.
                        _bootstrap.Hub.Publish(new BridgePushMessage(
                            "office.tasks.board.changed",
                            JsonSerializer.SerializeToElement(new
                            {
                                boardId = shard.BoardId,
                                kind = shard.Kind,
                                cardId = shard.HasCardId ? shard.CardId : null,
                                commentId = shard.HasCommentId ? shard.CommentId : null,
                                actorUserId = shard.HasActorUserId ? shard.ActorUserId : null,
                                payloadJson = shard.PayloadJson
                            }, ClientsV2BridgeJson.Options)));
                        return Task.CompletedTask;
                    },
                    cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Ensures a waiting WatchBoardAsync is released promptly, with a failure, when the
                // stream ends before any shard arrives.
                ready.TrySetResult(false);
                lock (_watchGate)
                {
                    // The state is cleared only if it still belongs to this loop; a newer watch
                    // started in the meantime keeps its own source and board id.
                    if (ReferenceEquals(_boardWatchCts, cts))
                    {
                        _boardWatchCts = null;
                        _activeBoardId = null;
                    }
                }

                // Disposal happens after the state is cleared, so later Unwatch calls no longer
                // see this source.
                cts.Dispose();
            }
        }, CancellationToken.None);

        // Waits at most five seconds for the first shard. If the caller's token is cancelled, the
        // delay ends early and WhenAny returns without throwing.
        await Task.WhenAny(
            ready.Task,
            Task.Delay(TimeSpan.FromSeconds(5), cancellationToken)).ConfigureAwait(false);

        // Only a ready result of true counts as success; a timeout, a caller cancellation, an
        // error shard or an early end of the stream all fail.
        if (!ready.Task.IsCompletedSuccessfully || !ready.Task.Result)
        {
            // Cancels the loop started above, unless a newer watch has replaced it in the
            // meantime, in which case that newer watch is cancelled instead.
            UnwatchBoardInternal();
            return Fail(correlationId, "Could not watch board events.");
        }

        // The echoed boardId is the trimmed value sent to the server.
        return Ok(correlationId, new { boardId, subscribed = true });
    }

    public Task<BridgeInvokeResponse> UnwatchBoardAsync(string correlationId, CancellationToken cancellationToken)
    {
        // The token is checked only once, before unwatching; the work after it is synchronous.
        cancellationToken.ThrowIfCancellationRequested();
        var removed = UnwatchBoardInternal();
        // The reply reports the board that was being watched, or null when no watch was active.
        return Task.FromResult(Ok(correlationId, new { boardId = removed, subscribed = false }));
    }

    /// <summary>
    /// Swaps out the current watch under the lock and cancels it outside the lock. It returns the
    /// board id that was active, or null.
    /// </summary>
    private string? UnwatchBoardInternal()
    {
        CancellationTokenSource? cts;
        string? boardId;
        // Both fields are cleared inside the lock, so a second concurrent call sees nothing to
        // cancel.
        lock (_watchGate)
        {
            cts = _boardWatchCts;
            boardId = _activeBoardId;
            _boardWatchCts = null;
            _activeBoardId = null;
        }

        // boardId is also null here, because the two fields are always set and cleared together.
        if (cts is null)
        {
            return boardId;
        }

        try
        {
            // Cancellation ends the loop, whose finally block then disposes the source. The catch
            // covers a loop that has already finished and disposed it.
            cts.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }

        return boardId;
    }

    // ---------------- Billing (no Namespace-Id) ----------------

    public async Task<BridgeInvokeResponse> GetBillingAsync(string correlationId, CancellationToken cancellationToken)
    {
        // Billing operations are account-wide: they check only for a session and send no namespace
        // id.
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeTasks.GetTasksBillingSummaryAsync(
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { summary = MapBillingSummary(result.Value.Summary) });
    }

    public async Task<BridgeInvokeResponse> ActivateBillingAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } body)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // The key is trimmed first, so a whitespace-only key is rejected the same way as a missing
        // one.
        var idempotencyKey = ReadString(body, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var message = new ActivateTasksBillingMessage { IdempotencyKey = idempotencyKey };
        // The payment method id is optional; a blank value is left unset.
        var orgPm = ReadString(body, "orgPaymentMethodId")?.Trim();
        if (!string.IsNullOrWhiteSpace(orgPm))
        {
            message.OrgPaymentMethodId = orgPm;
        }

        var result = await _bootstrap.OfficeTasks.ActivateTasksBillingAsync(
            message,
            cancellationToken).ConfigureAwait(false);

        // The payment action enum is returned by name, and the redirect URL and info message
        // become null when the server did not set them.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new
            {
                summary = MapBillingSummary(result.Value.Summary),
                paymentActionType = result.Value.PaymentActionType.ToString(),
                redirectUrl = result.Value.HasRedirectUrl ? result.Value.RedirectUrl : null,
                infoMessage = result.Value.HasInfoMessage ? result.Value.InfoMessage : null
            });
    }

    public async Task<BridgeInvokeResponse> CancelBillingAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } body)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var idempotencyKey = ReadString(body, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        // Cancellation takes only the idempotency key; the reply carries no summary.
        var result = await _bootstrap.OfficeTasks.ScheduleTasksBillingCancellationAsync(
            new ScheduleTasksBillingCancellationMessage { IdempotencyKey = idempotencyKey },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// The session-only check used by billing; it mirrors the first half of TryResolveNamespace.
    /// </summary>
    private bool TryResolveAuthenticated(string correlationId, out BridgeInvokeResponse? fail)
    {
        fail = null;
        // Initialization runs before the bearer is read.
        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is not null)
        {
            return true;
        }

        fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
        return false;
    }

    /// <summary>
    /// Timestamps go through FormatTimestamp, and optional fields become null through their
    /// presence flags. The license amount is a nullable long so that an absent amount is not shown
    /// as 0.
    /// </summary>
    private static object? MapBillingSummary(TasksBillingSummaryMessage? summary)
    {
        if (summary is null)
        {
            return null;
        }

        return new
        {
            state = summary.State.ToString(),
            billingPeriodStart = summary.BillingPeriodStart is null ? null : FormatTimestamp(summary.BillingPeriodStart),
            billingPeriodEnd = summary.BillingPeriodEnd is null ? null : FormatTimestamp(summary.BillingPeriodEnd),
            cancellationEffectiveAt = summary.CancellationEffectiveAt is null ? null : FormatTimestamp(summary.CancellationEffectiveAt),
            externalRevision = summary.HasExternalRevision ? summary.ExternalRevision : null,
            tasksCreatedCount = summary.TasksCreatedCount,
            emailsSentCount = summary.EmailsSentCount,
            includedTasks = summary.IncludedTasks,
            includedEmails = summary.IncludedEmails,
            boardTasksUnmeteredRemainder = summary.BoardTasksUnmeteredRemainder,
            licenseMonthlyUnitAmountMinor = summary.HasLicenseMonthlyUnitAmountMinor
                ? summary.LicenseMonthlyUnitAmountMinor
                : (long?)null,
            licenseCurrency = summary.HasLicenseCurrency ? summary.LicenseCurrency : null
        };
    }

    // ---------------- Helpers ----------------

    private bool TryResolveNamespace(
        string correlationId,
        out Guid namespaceId,
        out BridgeInvokeResponse? fail)
    {
        // The outputs are set first, so a caller never reads unassigned values on the failure
        // paths.
        namespaceId = default;
        fail = null;
        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is null)
        {
            fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
            return false;
        }

        var ns = _bootstrap.Session.Data.SelectedNamespace?.Id;
        // A namespace that is not selected, or whose id is Guid.Empty, is rejected.
        if (ns is null || ns.Value == Guid.Empty)
        {
            fail = Fail(correlationId, "Selected namespace is required.");
            return false;
        }

        namespaceId = ns.Value;
        return true;
    }

    /// <summary>
    /// Shared gate for required string fields. It uses FailStatic because it is static and cannot
    /// reach the logger, so these validation failures are never logged as unauthorized.
    /// </summary>
    private static bool TryReadRequired(
        JsonElement? payload,
        string property,
        out string value,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        value = string.Empty;
        fail = null;

        // Every caller that has a required field depends on this check to reject a non-object
        // payload.
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            fail = FailStatic(correlationId, "Request body is required.");
            return false;
        }

        var raw = ReadString(el, property);
        // ReadString returns null for a missing or non-string property, so a numeric id such as 42
        // is reported as missing.
        if (string.IsNullOrWhiteSpace(raw))
        {
            fail = FailStatic(correlationId, $"{property} is required.");
            return false;
        }

        // The value is trimmed: " b1 " is returned as "b1".
        value = raw.Trim();
        return true;
    }

    /// <summary>
    /// A failed response with no payload and no error code, built without the unauthorized logging
    /// done by Fail.
    /// </summary>
    private static BridgeInvokeResponse FailStatic(string correlationId, string error) =>
        new(correlationId, false, null, error);

    /// <summary>
    /// The three fields are logged as lazy delegates; debugCode is null on paths with no result
    /// code.
    /// </summary>
    private void LogView(string eventName, string cardId, string fileId, int? debugCode) =>
        _bootstrap.Logger.LogDebugLazy(
            "Tasks attachment view",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["cardId"] = () => cardId,
                ["fileId"] = () => fileId,
                ["debugCode"] = () => debugCode
            },
            eventName: eventName);

    /// <summary>
    /// Returns the trimmed caller value when it is non-blank; otherwise it returns a fresh
    /// hyphenated 36-character GUID string.
    /// </summary>
    private static string ReadFetchId(JsonElement? payload)
    {
        if (payload is { ValueKind: JsonValueKind.Object } element)
        {
            var raw = ReadString(element, "fetchId")?.Trim();
            if (!string.IsNullOrWhiteSpace(raw))
            {
                return raw;
            }
        }

        return Guid.NewGuid().ToString("D");
    }

    /// <summary>
    /// Returns the raw string without trimming; any other JSON kind, including null, yields null.
    /// </summary>
    private static string? ReadString(JsonElement el, string property) =>
        el.TryGetProperty(property, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;

    /// <summary>
    /// Strict check: only JSON true passes, and strings or numbers never do.
    /// </summary>
    private static bool IsTrue(JsonElement el, string property) =>
        el.TryGetProperty(property, out var value) && value.ValueKind == JsonValueKind.True;

    /// <summary>
    /// A failure leaves timestamp null, and callers skip the field instead of failing the request.
    /// </summary>
    private static bool TryParseTimestamp(string? raw, out Timestamp? timestamp)
    {
        timestamp = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        // Parsing uses the current culture, and a string with no offset is read as local time
        // before being converted to a UTC Timestamp.
        if (!DateTimeOffset.TryParse(raw, out var dto))
        {
            return false;
        }

        timestamp = Timestamp.FromDateTimeOffset(dto);
        return true;
    }

    /// <summary>
    /// Accepts plain base64 or a data-URL style value. It returns null for a non-object payload, a
    /// missing or non-string field, a blank value or undecodable text.
    /// </summary>
    private static byte[]? ParseBase64Payload(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            return null;
        }

        if (!element.TryGetProperty("base64", out var b64) || b64.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        var raw = b64.GetString();
        if (string.IsNullOrWhiteSpace(raw))
        {
            return null;
        }

        var normalized = raw.Trim();
        // Only the text before the first comma is checked for "base64", in any case. For
        // "data:...;base64,<payload>" only the text after that comma is decoded.
        var commaIndex = normalized.IndexOf(',', StringComparison.Ordinal);
        if (commaIndex >= 0 && normalized[..commaIndex].Contains("base64", StringComparison.OrdinalIgnoreCase))
        {
            normalized = normalized[(commaIndex + 1)..];
        }

        // When there is no comma, or the prefix lacks "base64", the whole trimmed string is
        // decoded as is.
        return TryDecodeBase64(normalized);
    }

    /// <summary>
    /// Turns a FormatException into null, so bad input becomes the "content required" failure
    /// instead of an exception.
    /// </summary>
    private static byte[]? TryDecodeBase64(string value)
    {
        try
        {
            return Convert.FromBase64String(value);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// Null input maps to null, which serializes as a null board in the reply.
    /// </summary>
    private static object? MapBoard(TasksBoardMessage? board)
    {
        if (board is null)
        {
            return null;
        }

        // Missing settings yield an empty tag list, an empty prefix and a counter of 0; a tag
        // color is null when its presence flag is unset.
        return new
        {
            boardId = board.Id,
            accountId = board.AccountId,
            namespaceId = board.NamespaceId,
            name = board.Name,
            columns = board.Columns.Select(c => new
            {
                columnId = c.ColumnId,
                name = c.Name,
                order = c.Order,
                isCompletionColumn = c.IsCompletionColumn
            }).ToList(),
            settings = new
            {
                tagDefinitions = (board.Settings?.TagDefinitions ?? [])
                    .Select(t => new
                    {
                        key = t.Key,
                        label = t.Label,
                        color = t.HasColor ? t.Color : null,
                        allowedValues = t.AllowedValues.ToList(),
                        order = t.Order
                    }).ToList(),
                cardIdPrefix = board.Settings?.CardIdPrefix ?? string.Empty,
                cardIdCounter = board.Settings?.CardIdCounter ?? 0
            },
            createdAt = FormatTimestamp(board.CreatedAt),
            updatedAt = FormatTimestamp(board.UpdatedAt)
        };
    }

    /// <summary>
    /// dueAt is null when the sprint has no due date, since FormatTimestamp maps null to null.
    /// </summary>
    private static object? MapSprint(TasksSprintMessage? sprint)
    {
        if (sprint is null)
        {
            return null;
        }

        return new
        {
            sprintId = sprint.Id,
            boardId = sprint.BoardId,
            name = sprint.Name,
            isDefault = sprint.IsDefault,
            dueAt = FormatTimestamp(sprint.DueAt),
            createdAt = FormatTimestamp(sprint.CreatedAt),
            updatedAt = FormatTimestamp(sprint.UpdatedAt)
        };
    }

    /// <summary>
    /// Optional scalars use their presence flags so that unset values become null instead of proto
    /// defaults, for example a column index of 0.
    /// </summary>
    private static object? MapCard(TasksCardMessage? card)
    {
        if (card is null)
        {
            return null;
        }

        // Tags are flattened into a dictionary keyed by tag key; comments keep server order, each
        // with its own formatted timestamp and attachment ids.
        return new
        {
            cardId = card.Id,
            boardId = card.BoardId,
            sprintId = card.HasSprintId ? card.SprintId : null,
            columnId = card.ColumnId,
            columnIndex = card.HasColumnIndex ? card.ColumnIndex : (int?)null,
            title = card.Title,
            visibleId = card.HasVisibleId ? card.VisibleId : null,
            body = card.HasBody ? card.Body : null,
            assigneeUserIds = card.AssigneeUserIds.ToList(),
            tags = card.Tags.ToDictionary(t => t.Key, t => t.Value),
            slaDueAt = FormatTimestamp(card.SlaDueAt),
            slaClearedAt = FormatTimestamp(card.SlaClearedAt),
            customer = card.Customer is null
                ? null
                : new
                {
                    customerId = card.Customer.CustomerId,
                    displayName = card.Customer.DisplayName,
                    email = card.Customer.HasEmail ? card.Customer.Email : null,
                    companyName = card.Customer.HasCompanyName ? card.Customer.CompanyName : null
                },
            attachmentFileIds = card.AttachmentFileIds.ToList(),
            comments = card.Comments
                .Select(c => new
                {
                    commentId = c.CommentId,
                    authorUserId = c.AuthorUserId,
                    body = c.Body,
                    createdAt = FormatTimestamp(c.CreatedAt),
                    attachmentFileIds = c.AttachmentFileIds.ToList()
                })
                .ToList(),
            createdAt = FormatTimestamp(card.CreatedAt),
            updatedAt = FormatTimestamp(card.UpdatedAt)
        };
    }

    /// <summary>
    /// Null input maps to null; otherwise the preference flag and its record ids are passed
    /// through.
    /// </summary>
    private static object? MapPrefs(TasksUserPrefsMessage? prefs)
    {
        if (prefs is null)
        {
            return null;
        }

        return new
        {
            prefsId = prefs.Id,
            userId = prefs.UserId,
            emailOnAssignedSlaViolation = prefs.EmailOnAssignedSlaViolation,
            createdAt = FormatTimestamp(prefs.CreatedAt),
            updatedAt = FormatTimestamp(prefs.UpdatedAt)
        };
    }

    /// <summary>
    /// Serializes with the shared bridge options, so every success reply is a JSON element.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
    {
        var json = JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId, true, json);
    }

    /// <summary>
    /// Builds every failed response that goes through this instance. When the error text looks like
    /// an authorization failure, it first logs the configured server URL and whether a bearer
    /// exists.
    /// </summary>
    private BridgeInvokeResponse Fail(string correlationId, string error, string? errorCode = null)
    {
        // The match is a case-insensitive substring test on the message text; it does not look at
        // a status code.
        if (error.Contains("Unauthorized", StringComparison.OrdinalIgnoreCase)
            || error.Contains("Unauthenticated", StringComparison.OrdinalIgnoreCase))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Office Tasks Unauthorized",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["officeServerUrl"] = OfficeConfigurationProvider.OfficeServerUrl,
                    ["bearerPresent"] = _bootstrap.Session.Bearer is not null
                },
                eventName: "clientsv2.office.tasks.unauthorized");
        }

        // errorCode is null unless the caller passes one, as the attachment handle path does.
        return new BridgeInvokeResponse(correlationId, false, null, error, errorCode);
    }

    /// <summary>
    /// Formats as round-trip ISO 8601; ToDateTimeOffset yields a zero offset, so the strings end in
    /// "+00:00".
    /// </summary>
    internal static string? FormatTimestamp(Timestamp? ts) =>
        ts is null ? null : ts.ToDateTimeOffset().ToString("O");
}
