/*
 * Turns CSV text into DataRow records and BatchResultRow records into CSV text through one
 * CsvHelper configuration that every call shares. Imports try one delimiter and, on any exception,
 * retry with the other; the two-column header check is what makes a wrong guess fail. Each call
 * sets the delimiter, and export also the class map, on that shared configuration, so a later call
 * sees whatever the last one left.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Models.Mappers;
using PCLStorage;

#endregion

namespace Alterix.Common.PCL.Services
{
    public class DataImportExportService : IDataImportExportService
    {
        private readonly CsvConfiguration _csvConfiguration;

        public DataImportExportService()
        {
            _csvConfiguration = new CsvConfiguration
            {
                // Ignore case when reading properties from headers.
                PrepareHeaderForMatch = header => header.ToLowerInvariant(),

                // Use these settings when reading/writing.
                Delimiter = ",",
                CultureInfo = CultureInfo.InvariantCulture,
            };

            _csvConfiguration.RegisterClassMap<DataRowMapper>();
        }

        /// <summary>
        /// Tries a comma first. On any exception it reopens the file and retries with a semicolon,
        /// and an error on that second try reaches the caller.
        /// </summary>
        public async Task<List<DataRow>> ImportFromFile(string path)
        {
            try
            {
                return await ImportFromFile(path, ",");
            }
            catch (Exception)
            {
                return await ImportFromFile(path, ";");
            }
        }

        public List<DataRow> ImportFromStream(Stream stream)
        {
            // The source is copied first because the first attempt's StreamReader disposes the
            // stream it reads, so the fallback reads the copy. Unlike the file import, a semicolon
            // is tried before a comma.
            var copy = new MemoryStream();
            stream.CopyTo(copy);

            try
            {
                return ImportFromStream(stream, ";");
            }
            catch (Exception)
            {
                return ImportFromStream(copy, ",");
            }
        }

        private List<DataRow> ImportFromStream(Stream stream, string delimiter)
        {
            var records = new List<DataRow>();

            // Rewinds so reading starts at the first byte whatever position the caller or CopyTo
            // left, which means the stream must support seeking.
            stream.Seek(0, SeekOrigin.Begin);
            using (var reader = new StreamReader(stream))
            {
                _csvConfiguration.Delimiter = delimiter;

                using (var csv = new CsvReader(reader, _csvConfiguration))
                {
                    var id = 0;
                    var predefineSex = string.Empty;
                    // CsvHelper needs a Read before ReadHeader; the first row becomes the header
                    // that the named TryGetField lookups below use.
                    csv.Read();
                    csv.ReadHeader();
                    while (csv.Read())
                    {
                        // A header with fewer than two columns means the delimiter was wrong, for
                        // example a semicolon file read with a comma, and the exception sends the
                        // caller to the other delimiter. This check runs only once a data row
                        // exists, so a header-only file returns an empty list.
                        if (csv.Context.HeaderRecord.Length < 2)
                        {
                            throw new InvalidDataException();
                        }

                        id++;
                        var record = new DataRow { IsValid = true };

                        int gestationAge;
                        if (csv.TryGetField("GA", out gestationAge))
                        {
                            record.GestationalAge = gestationAge;
                            // GA is a day count: 200 days gives week Floor(200 / 7.0) = 28 and day
                            // 200 % 7 = 4.
                            record.GestationalWeek = Convert.ToInt32(System.Math.Floor(record.GestationalAge / 7.0));
                            record.GestationalDay = record.GestationalAge % 7;
                        }
                        else
                        {
                            // A missing or unparsable GA marks the row invalid, but the row is
                            // still added, with week and day left at their defaults.
                            record.IsValid = false;
                        }

                        string sex;
                        // predefineSex is never reassigned, so a file with no Sex column gives
                        // every row an empty string.
                        record.Sex = csv.TryGetField("Sex", out sex) ? sex : predefineSex;

                        string customId;
                        // Without an Id column, the 1-based row counter becomes the Id.
                        record.Id = csv.TryGetField("Id", out customId) ? customId : id.ToString();

                        double? weight;
                        if (csv.TryGetField("Weight", out weight))
                        {
                            record.Weight = weight;
                        }

                        double? length;
                        if (csv.TryGetField("Length", out length))
                        {
                            record.Length = length;
                        }

                        double? head;
                        if (csv.TryGetField("HeadCircumference", out head))
                        {
                            record.HeadCircumference = head;
                        }

                        double? bpd;
                        if (csv.TryGetField("BiparietalDiameter", out bpd))
                        {
                            record.BiparietalDiameter = bpd;
                        }

                        double? od;
                        if (csv.TryGetField("OccipitofrontalDiameter", out od))
                        {
                            record.OccipitofrontalDiameter = od;
                        }

                        double? ac;
                        if (csv.TryGetField("AbdominalCircumference", out ac))
                        {
                            record.AbdominalCircumference = ac;
                        }

                        double? fl;
                        if (csv.TryGetField("FemurLength", out fl))
                        {
                            record.FemurLength = fl;
                        }

                        records.Add(record);
                    }
                }
            }

            return records;
        }

        private async Task<List<DataRow>> ImportFromFile(string path, string delimiter)
        {
            List<DataRow> records;
            // The stream is disposed after a single parse, so the comma-then-semicolon retry in
            // the public overload opens the file again.
            var file = await FileSystem.Current.GetFileFromPathAsync(path);
            using (var stream = await file.OpenAsync(PCLStorage.FileAccess.Read))
            {
                records = ImportFromStream(stream, delimiter);
            }

            return records;
        }

        public async Task ExportToFile(string path, string filename,
            IEnumerable<BatchResultRow> data, ApplicationType? type = null)
        {
            var folder = await FileSystem.Current.GetFolderFromPathAsync(path);
            // ReplaceExisting overwrites any file of the same name; the whole CSV is built in
            // memory before it is written.
            var file = await folder.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);

            var _data = ExportToCsv(data, type);

            await file.WriteAllTextAsync(_data);
        }

        public string ExportToCsv(IEnumerable<BatchResultRow> data, ApplicationType? type = null)
        {
            var builder = new StringBuilder();

            // Only a type equal to Fetal alone picks the fetal column map; null, the other types
            // and combined flags such as Fetal | NewBorn all use BatchResultRowMapper.
            if (type == ApplicationType.Fetal)
            {
                _csvConfiguration.RegisterClassMap<FetalBatchResultRowMapper>();
            }
            else
            {
                _csvConfiguration.RegisterClassMap<BatchResultRowMapper>();
            }

            // Set back to a comma because an import may have left the shared configuration on a
            // semicolon.
            _csvConfiguration.Delimiter = ",";

            using (var writer = new StringWriter(builder))
            {
                using (var csv = new CsvWriter(writer, _csvConfiguration))
                {
                    csv.WriteRecords(data);
                }
            }

            return builder.ToString();
        }
    }
}
