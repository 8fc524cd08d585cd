/*
 * Streams records from an async sequence into a CSV file using invariant-culture formatting.
 * Failures come back as a localized message in a VoidResult instead of an exception.
 */
using System.Globalization;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using CsvHelper;

namespace PelvaVo.Services;

public class CsvSerializer
{
    private ICtLogger _logger;
    private readonly EntityLocales _locales;

    public CsvSerializer(ICtLogger logger, LocaleService localeService)
    {
        _logger = logger;
        _locales = localeService.Repo;
    }

    public async Task<VoidResult<string>> WriteLargeSetToFileAsync<TRecord>(string filePath, IAsyncEnumerable<TRecord> stream, CancellationToken cancellationToken)
    {
        try
        {
            // StreamWriter creates or overwrites the file. The two await-using declarations
            // dispose in reverse order, so the CSV writer flushes before the stream closes.
            await using var writer = new StreamWriter(filePath);
            await using var csv = new CsvWriter(writer, CultureInfo.InvariantCulture);
            await csv.WriteRecordsAsync(stream, cancellationToken);
            
            return VoidResult<string>.Success;
        }
        catch (OperationCanceledException)
        {
            return new VoidResult<string>(_locales.OperationCancelled);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write CSV file");
            return new VoidResult<string>(_locales.FailedToWriteToFile);
        }
    }
}
