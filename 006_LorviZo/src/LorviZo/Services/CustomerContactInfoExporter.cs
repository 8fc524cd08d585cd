/*
 * Exports customer information to a CSV file by getting records from the server, with progress
 * reported through the caller's callback, and passing them to the CSV serializer.
 */
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
namespace LorviZo.Services
{
    public class CustomerContactInfoExporter
    {
        private ServerService mServer;
        private CsvSerializer mSerializer;
        public CustomerContactInfoExporter(ServerService server, CsvSerializer csvSerializer, ICtLogger logger)
        {
            mServer = server;
            mSerializer = csvSerializer;
        }
        public async Task<VoidResult<string>> ExportDataAsync(string filePath, Action<uint> progressCallback, CancellationToken cancellationToken)
        {
            var records = mServer.ExportCustomerInformationBySession(progressCallback);
            // The cancellation token reaches only the file write, and the serializer's result is
            // returned unchanged.
            return (await mSerializer.WriteLargeSetToFileAsync(filePath, records, cancellationToken));
        }
    }
}
