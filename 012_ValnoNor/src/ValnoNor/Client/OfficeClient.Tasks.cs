/*
 * Wraps the task-board calls of the office gRPC service: sprints, the namespace task config and
 * task cards. Every method builds a request message and awaits the matching call on the shared
 * OfficeChannel.grpcClient. It throws ServiceErrorException when the answer's Successful flag is
 * false, and otherwise turns the proto payload into a shared model through Converters. Optional
 * inputs are copied into the request only when present, so absent values stay at their proto
 * defaults. A card's sprint is controlled by a sprint id plus a separate clear flag, and the
 * shorter create and update overloads pass neither.
 */
using ValnoNor.GrpcChannel;
using ValnoNor.Proto;
using ValnoNor.Shared.Exceptions;
using Grpc.Core;
using ValnoNor.Converter;
using ValnoNor.Shared.Models;
using ValnoNor.Shared.Models.OfficeTasks;
using ValnoNor.Shared.Models.SecretarySettings;

namespace ValnoNor.Client
{
    public partial class OfficeClient
    {
        #region TaskSprint

        #region Создание спринта
        /// <summary>
        /// Создаёт новый спринт.
        /// </summary>
        public async Task<TaskSprint> CreateTasksSprintAsync(string namespaceId, string name, DateTime? startDate, DateTime? endDate)
        {
            var message = new CreateTasksSprintMessage
            {
                NamespaceId = namespaceId,
                Name = name,
            };
            // Timestamp.FromDateTime accepts only UTC DateTime values and throws otherwise, so
            // both dates go through ToUniversalTime first; that conversion treats an Unspecified
            // kind as local time. A null date leaves the field unset.
            if (startDate.HasValue)
                message.StartDate = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime());
            if (endDate.HasValue)
                message.EndDate = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(endDate.Value.ToUniversalTime());

            // A failed transport call throws from here as an RpcException and never reaches the
            // Successful check below.
            var gAnswer = await OfficeChannel.grpcClient.CreateTasksSprintAsync(message);

            // When the server gives a null reason, a fixed fallback message is used instead.
            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось создать спринт");

            return ValnoNor.Converter.Converters.Convert(gAnswer.Sprint);
        }
        #endregion

        #region Список спринтов
        /// <summary>
        /// Получает список спринтов пространства.
        /// </summary>
        public async Task<TaskSprint[]> ListTasksSprintsAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.ListTasksSprintsAsync(new ListTasksSprintsMessage
            {
                NamespaceId = namespaceId
            });

            // The server's reason is passed on as is here, with no fallback text.
            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            // Each proto sprint goes through the TaskSprint overload of Converters.Convert; an
            // empty list yields an empty array.
            return gAnswer.Sprints
                .Select(ValnoNor.Converter.Converters.Convert)
                .ToArray();
        }
        #endregion

        #region Активный спринт
        /// <summary>
        /// Получает текущий активный спринт пространства.
        /// </summary>
        public async Task<TaskSprint?> GetCurrentTasksSprintAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.GetCurrentTasksSprintAsync(new GetCurrentTasksSprintMessage
            {
                NamespaceId = namespaceId
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось получить активный спринт");

            // A missing sprint means there is no active one and yields null. The check is needed
            // because Converters.Convert throws ArgumentNullException on a null message.
            return gAnswer.Sprint != null ? ValnoNor.Converter.Converters.Convert(gAnswer.Sprint) : null;
        }
        #endregion
        #endregion

        #region Карточки и конфиг

        #region Конфиг
        /// <summary>
        /// Получает конфиг задач пространства.
        /// </summary>
        public async Task<NamespaceTasksConfig> GetTasksConfigAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.GetTasksConfigAsync(new GetTasksConfigMessage
            {
                NamespaceId = namespaceId
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            // An absent config is replaced by a default NamespaceTasksConfig, so callers never get
            // null from this method.
            return gAnswer.Config != null ? Converters.Convert(gAnswer.Config) : new NamespaceTasksConfig();
        }
        #endregion

        #region Создание карточки
        public async Task<TaskCard> CreateTasksCardAsync(string namespaceId, string title, string? description, string creatorUserId)
        {
            // Delegates with a null sprint id and a false clear flag, so the request carries
            // neither sprint field.
            return await CreateTasksCardAsync(namespaceId, title, description, creatorUserId, null, false);
        }

        /// <summary>
        /// Создаёт новую карточку задачи.
        /// </summary>
        public async Task<TaskCard> CreateTasksCardAsync(string namespaceId, string title, string? description, string creatorUserId, string? sprintId, bool clearSprintFlag)
        {
            var message = new CreateTasksCardMessage()
            {
                NamespaceId = namespaceId,
                Title = title,
                CreatorUserId = creatorUserId
            };
            // A null description leaves the field unset; an empty string is still assigned.
            if (description != null)
                message.Description = description;
            // Null, empty and whitespace ids all count as no sprint; for example "  " is not
            // copied.
            if (!string.IsNullOrWhiteSpace(sprintId))
                message.SprintId = sprintId;
            // The flag is always assigned; false is the proto default, so only true changes the
            // request.
            message.ClearSprintFlag = clearSprintFlag;

            var gAnswer = await OfficeChannel.grpcClient.CreateTasksCardAsync(message);

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            return Converters.Convert(gAnswer.Card);
        }
        #endregion

        #region Список, получение, обновление
        /// <summary>
        /// Получает список карточек с полным составом коллекций.
        /// </summary>
        public async Task<TaskCard[]> ListTasksCardsAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.ListTasksCardsAsync(new ListTasksCardsMessage
            {
                NamespaceId = namespaceId
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            return gAnswer.Cards.Select(Converters.Convert).ToArray();
        }

        /// <summary>
        /// Получает одну карточку с полным составом коллекций.
        /// </summary>
        public async Task<TaskCard?> GetTasksCardAsync(string namespaceId, string cardId)
        {
            var gAnswer = await OfficeChannel.grpcClient.GetTasksCardAsync(new GetTasksCardMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            // A null card in the answer gives null rather than an exception from the converter.
            return gAnswer.Card != null ? Converters.Convert(gAnswer.Card) : null;
        }

        public async Task<TaskCard> UpdateTasksCardAsync(string namespaceId, string cardId, string? title, string? description)
        {
            // Same as the full overload, with no sprint change requested.
            return await UpdateTasksCardAsync(namespaceId, cardId, title, description, null, false);
        }

        /// <summary>
        /// Обновляет карточку (только переданные поля, опционально спринт).
        /// </summary>
        public async Task<TaskCard> UpdateTasksCardAsync(string namespaceId, string cardId, string? title, string? description, string? sprintId, bool clearSprintFlag)
        {
            var message = new UpdateTasksCardMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId
            };
            // A null title or description leaves that field out of the request, which gives the
            // partial update described above; an empty string is still assigned.
            if (title != null) message.Title = title;
            if (description != null) message.Description = description;
            // Empty or whitespace ids count as absent, so a sprint change needs either a real id
            // or clearSprintFlag set to true.
            if (!string.IsNullOrWhiteSpace(sprintId)) message.SprintId = sprintId;
            message.ClearSprintFlag = clearSprintFlag;
            var gAnswer = await OfficeChannel.grpcClient.UpdateTasksCardAsync(message);

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            return Converters.Convert(gAnswer.Card);
        }

        /// <summary>
        /// Изменяет спринт карточки (можно очистить без изменения других полей).
        /// </summary>
        public async Task<TaskCard> SetTasksCardSprintAsync(string namespaceId, string cardId, string? sprintId, bool clearSprintFlag)
        {
            var message = new SetTasksCardSprintMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId
            };
            // A blank id leaves HasSprintId false on SetTasksCardSprintMessage, so SprintId is not
            // serialized and the server sees only the ids and the clear flag.
            if (!string.IsNullOrWhiteSpace(sprintId)) message.SprintId = sprintId;
            message.ClearSprintFlag = clearSprintFlag;
            var gAnswer = await OfficeChannel.grpcClient.SetTasksCardSprintAsync(message);

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            return Converters.Convert(gAnswer.Card);
        }
        #endregion

        #region Удаление
        /// <summary>
        /// Удаляет карточку.
        /// </summary>
        public async Task DeleteTasksCardAsync(string namespaceId, string cardId)
        {
            // Nothing is returned on success; a false Successful flag is reported as
            // ServiceErrorException.
            var gAnswer = await OfficeChannel.grpcClient.DeleteTasksCardAsync(new DeleteTasksCardMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId
            });
            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);
        }

        /// <summary>
        /// Привязывает карточку к клиенту.
        /// </summary>
        public async Task<TaskCard> BindTasksCustomerAsync(string namespaceId, string cardId, string customerId)
        {
            // All three ids are sent as given. BindTasksCustomerMessage rejects a null customerId
            // in its setter, so a null argument throws here before any call is made.
            var gAnswer = await OfficeChannel.grpcClient.BindTasksCustomerAsync(new BindTasksCustomerMessage
            {
                NamespaceId = namespaceId,
                CardId = cardId,
                CustomerId = customerId
            });
            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason);

            return Converters.Convert(gAnswer.Card);
        }
        #endregion
        #endregion
    }
}
