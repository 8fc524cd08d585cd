/*
 * Provides read-only queries over imported customers and bookings, and manages published links,
 * all through the shared OfficeChannel.grpcClient. Each method sends one request and throws
 * ServiceErrorException when the answer is unsuccessful, using a fixed fallback text if the reason
 * is null. Proto answers are mapped into shared models by hand, and optional proto fields are
 * tested with their Has flags so that absent ones become null. Every link answer, whether from
 * create, list or search, passes through ConvertLink, so all of these paths return the same
 * PublishedWidgetLink shape.
 */
using ValnoNor.GrpcChannel;
using ValnoNor.Proto;
using ValnoNor.Shared.Exceptions;
using Grpc.Core;
using ValnoNor.Shared.Models;
using ValnoNor.Shared.Models.OfficeTasks;
using ValnoNor.Shared.Models.OfficeLinks;

namespace ValnoNor.Client
{
    /// <summary>
    /// Клиент офисного слоя: read-only импорты и опубликованные ссылки.
    /// </summary>
    public partial class OfficeClient
    {
        #region Импорты (read-only)

        /// <summary>
        /// Возвращает суммарный объём импортированных данных по пространству имён.
        /// </summary>
        public async Task<ImportSummary> GetImportSummaryAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.OfficeImportSummaryAsync(new OfficeImportSummaryRequest
            {
                NamespaceId = namespaceId,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось получить сводку импортов");

            // The counts are copied straight from the answer, and the namespace id is taken from
            // the server's reply rather than from the argument.
            return new ImportSummary
            {
                NamespaceId = gAnswer.NamespaceId,
                CustomersCount = gAnswer.CustomersCount,
                BookingsCount = gAnswer.BookingsCount,
                UnknownPhonesCount = gAnswer.UnknownPhonesCount,
            };
        }

        /// <summary>
        /// Возвращает список клиентов, импортированных по пространству имён.
        /// </summary>
        public async Task<ImportedCustomer[]> ListImportedCustomersAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.ListImportedCustomersAsync(new ListImportedCustomersMessage
            {
                NamespaceId = namespaceId,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось получить список клиентов");

            // PhoneNumber and SourceFileName use the proto presence flags, so an unset field
            // becomes null instead of the proto default. Name and ImportedAt are copied as they
            // are.
            return gAnswer.Customers.Select(c => new ImportedCustomer
            {
                CustomerId = c.CustomerId,
                Name = c.Name,
                PhoneNumber = c.HasPhoneNumber ? c.PhoneNumber : null,
                SourceFileName = c.HasSourceFileName ? c.SourceFileName : null,
                ImportedAt = c.ImportedAt,
            }).ToArray();
        }

        /// <summary>
        /// Возвращает список броней, импортированных по пространству имён.
        /// </summary>
        public async Task<ImportedBooking[]> ListImportedBookingsAsync(string namespaceId)
        {
            var gAnswer = await OfficeChannel.grpcClient.ListImportedBookingsAsync(new ListImportedBookingsMessage
            {
                NamespaceId = namespaceId,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось получить список броней");

            // Only SourceRowIndex and SourceFileName are checked for presence. PhoneNumber and the
            // other booking fields are copied without a Has test, so unset ones keep the proto
            // default.
            return gAnswer.Bookings.Select(b => new ImportedBooking
            {
                BookingId = b.BookingId,
                CustomerName = b.CustomerName,
                PhoneNumber = b.PhoneNumber,
                ArrivalDate = b.ArrivalDate,
                DepartureDate = b.DepartureDate,
                ApartmentTitle = b.ApartmentTitle,
                PropertyTitle = b.PropertyTitle,
                GuestsCount = b.GuestsCount,
                SourceRowIndex = b.HasSourceRowIndex ? b.SourceRowIndex : null,
                SourceFileName = b.HasSourceFileName ? b.SourceFileName : null,
                ImportedAt = b.ImportedAt,
            }).ToArray();
        }

        #endregion

        #region Опубликованные ссылки

        /// <summary>
        /// Создаёт публичную ссылку на виджет.
        /// </summary>
        public async Task<PublishedWidgetLink> CreateWidgetLinkAsync(string namespaceId, string title, string baseUrl)
        {
            var gAnswer = await OfficeChannel.grpcClient.CreateWidgetLinkAsync(new CreateWidgetLinkMessage
            {
                NamespaceId = namespaceId,
                Title = title,
                BaseUrl = baseUrl,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось создать ссылку на виджет");

            // The create answer is itself a link message, so it is mapped by the same helper as
            // the list results.
            return ConvertLink(gAnswer);
        }

        /// <summary>
        /// Создаёт публичную ссылку на полный сайт.
        /// </summary>
        public async Task<PublishedWidgetLink> CreateFullSiteLinkAsync(string namespaceId, string title, string urlToBase)
        {
            // Differs from the widget call only in its request type and in sending the base
            // address as UrlToBase.
            var gAnswer = await OfficeChannel.grpcClient.CreateFullSiteLinkAsync(new CreateFullSiteLinkMessage
            {
                NamespaceId = namespaceId,
                Title = title,
                UrlToBase = urlToBase,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось создать ссылку на полный сайт");

            return ConvertLink(gAnswer);
        }

        /// <summary>
        /// Возвращает список всех опубликованных ссылок.
        /// </summary>
        public async Task<PublishedWidgetLink[]> ListWidgetLinksAsync()
        {
            // No namespace filter is sent, because the request is an EmptyMessage.
            var gAnswer = await OfficeChannel.grpcClient.ListWidgetLinksAsync(new EmptyMessage());

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось получить список ссылок");

            return gAnswer.Links.Select(ConvertLink).ToArray();
        }

        /// <summary>
        /// Ищет ссылку по слагу — точно или шаблоном.
        /// </summary>
        public async Task<PublishedWidgetLink[]> FindWidgetLinkBySlagAsync(string slag)
        {
            // The summary allows exact or pattern matching, so the result is an array that can
            // hold several links or none.
            var gAnswer = await OfficeChannel.grpcClient.FindWidgetLinkBySlagAsync(new FindWidgetLinkBySlagMessage
            {
                Slag = slag,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось выполнить поиск ссылок");

            return gAnswer.Links.Select(ConvertLink).ToArray();
        }

        /// <summary>
        /// Удаляет ссылку по полному слагу.
        /// </summary>
        public async Task DeleteWidgetLinkAsync(string fullSlag)
        {
            // Takes the full slug rather than the search value used by FindWidgetLinkBySlagAsync.
            var gAnswer = await OfficeChannel.grpcClient.DeleteWidgetLinkAsync(new DeleteWidgetLinkMessage
            {
                FullSlag = fullSlag,
            });

            if (!gAnswer.Successful)
                throw new ServiceErrorException(gAnswer.ErrorReason ?? "Не удалось удалить ссылку");
        }

        #endregion

        #region Вспомогательные конвертации

        /// <summary>
        /// Copies each field of a link answer one to one. It is static so it can be used as a
        /// method group in Select.
        /// </summary>
        private static PublishedWidgetLink ConvertLink(PublishedWidgetLinkAnswerMessage answer)
        {
            return new PublishedWidgetLink
            {
                Id = answer.Id,
                NamespaceId = answer.NamespaceId,
                Title = answer.Title,
                Kind = answer.Kind,
                Slag = answer.Slag,
                CreatedAt = answer.CreatedAt,
            };
        }

        #endregion
    }
}
