/*
 * Contract for reading DataRow lists from a file path (asynchronously) or a stream
 * (synchronously), and for writing BatchResultRow sequences to a file or a CSV string, optionally
 * for one application type.
 */
using Alterix.Common.PCL.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Alterix.Common.PCL.Services
{
    public interface IDataImportExportService
    {
        Task<List<DataRow>> ImportFromFile(String path);

        Task ExportToFile(String path, String filename, IEnumerable<BatchResultRow> data, ApplicationType? type = null);

        String ExportToCsv(IEnumerable<BatchResultRow> data, ApplicationType? type = null);

        List<DataRow> ImportFromStream(Stream stream);
    }
}
