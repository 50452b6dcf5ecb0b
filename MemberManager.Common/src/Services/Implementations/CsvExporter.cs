/*
 * Turns a sequence of items into CSV bytes in memory. The column layout comes from the registered
 * CsvHelper class map, and the header row is written before one row per item.
 */
using System.Globalization;
using CsvHelper;
using CsvHelper.Configuration;

namespace MemberManager.Common.Services.Implementations
{
    public static class CsvExporter
    {
        public static async Task<byte[]> CreateCsvAsync<TExportModelClass, TExportModelMap>(
            IEnumerable<TExportModelClass> items
            ) where TExportModelClass : class
            where TExportModelMap : ClassMap<TExportModelClass>
        {
            ArgumentNullException.ThrowIfNull(items);

            await using MemoryStream stream = new MemoryStream();
            await using StreamWriter writer = new StreamWriter(stream);
            await using CsvWriter csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false);

            csv.Context.RegisterClassMap<TExportModelMap>();
            csv.WriteHeader<TExportModelClass>();
            await csv.NextRecordAsync();
            await csv.WriteRecordsAsync(items);

            // Both flushes push buffered text into the memory stream. The using disposals run only
            // after the return, so without these flushes ToArray could miss trailing rows.
            await csv.FlushAsync();
            await writer.FlushAsync();
            return stream.ToArray();
        }
    }
}
