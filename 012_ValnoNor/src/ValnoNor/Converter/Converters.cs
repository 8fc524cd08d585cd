/*
 * Static mapping helpers that turn task-area proto messages into shared models; OfficeClient uses
 * them as method groups. Every overload starts with ArgumentNullException.ThrowIfNull, so callers
 * that may hold a missing message check for null first, as GetCurrentTasksSprintAsync does. The
 * overload is chosen by the compile-time type of the argument, and each field is assigned directly
 * with no transformation.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using ValnoNor.Shared.Models;
using ValnoNor.Shared.Models.OfficeTasks;
namespace ValnoNor.Converter
{
    public static class Converters
    {
        #region NamespaceTasksConfig conversions

        /// <summary>
        /// Конвертирует NamespaceTasksConfigMessage в модель NamespaceTasksConfig.
        /// </summary>
        public static NamespaceTasksConfig Convert(NamespaceTasksConfigMessage message)
        {
            // A null message throws here instead of yielding an empty config; GetTasksConfigAsync
            // substitutes a default before this point.
            ArgumentNullException.ThrowIfNull(message);
            return new NamespaceTasksConfig
            {
                NamespaceId = message.NamespaceId,
                SprintEnabled = message.SprintEnabled,
                TaskCustomerOptional = message.TaskCustomerOptional,
            };
        }

        /// <summary>
        /// Конвертирует TaskSprintMessage в модель TaskSprint.
        /// </summary>
        public static TaskSprint Convert(TaskSprintMessage message)
        {
            ArgumentNullException.ThrowIfNull(message);
            // StartDate, EndDate and CreatedAt are assigned straight from the message, with no
            // time-zone conversion.
            return new TaskSprint
            {
                Id = message.Id,
                NamespaceId = message.NamespaceId,
                Name = message.Name,
                StartDate = message.StartDate,
                EndDate = message.EndDate,
                CreatedAt = message.CreatedAt,
            };
        }

        /// <summary>
        /// Конвертирует UserCredentialMeta в UserCredentialMeta (копирование модели).
        /// </summary>
        public static UserCredentialMeta Convert(UserCredentialMeta model)
        {
            ArgumentNullException.ThrowIfNull(model);

            // Returns a new instance holding the same five values, so later changes to the copy
            // leave the input object untouched.
            return new UserCredentialMeta
            {
                UserCredentialId = model.UserCredentialId,
                NamespaceId = model.NamespaceId,
                TgUserId = model.TgUserId,
                FirstName = model.FirstName,
                LastName = model.LastName,
            };
        }

        #endregion

        #region TaskCardComment conversions

        /// <summary>
        /// Конвертирует TaskCardCommentMessage в модель TaskCardComment.
        /// </summary>
        public static TaskCardComment Convert(TaskCardCommentMessage message)
        {
            ArgumentNullException.ThrowIfNull(message);
            return new TaskCardComment
            {
                Id = message.Id,
                NamespaceId = message.NamespaceId,
                CardId = message.CardId,
                AuthorUserId = message.AuthorUserId,
                Text = message.Text,
                CreatedAt = message.CreatedAt,
            };
        }

        /// <summary>
        /// Конвертирует TaskCardComment в модель.
        /// </summary>
        public static ValnoNor.Shared.Models.OfficeTasks.TaskCardComment Convert(TaskCardComment model)
        {
            ArgumentNullException.ThrowIfNull(model);
            // Builds a separate model instance field by field from the given one.
            return new ValnoNor.Shared.Models.OfficeTasks.TaskCardComment
            {
                Id = model.Id,
                NamespaceId = model.NamespaceId,
                CardId = model.CardId,
                AuthorUserId = model.AuthorUserId,
                Text = model.Text,
                CreatedAt = model.CreatedAt,
            };
        }

        #endregion
    }
}
