/*
 * Loads tables from CSV files embedded in this assembly and returns them as typed lists. A single
 * static CsvHelper configuration, built once in the static constructor with three class maps
 * registered, is shared by every read. Each public getter names one manifest resource and passes
 * it to ReadData, which opens the stream, parses all records eagerly and disposes the reader chain
 * before returning. Nothing is cached, so every call rereads and reparses its resource.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Models.Mappers;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Alterix.Common.PCL.Readers
{
    public class Repository : IRepository
    {
        #region Private Fields
        /// <summary>
        /// Shared by all reads; the class maps must be registered here before any GetRecords call
        /// so that CSV columns bind to the model properties.
        /// </summary>
        private static readonly CsvConfiguration CsvConfiguration;
        #endregion
        #region Ctor
        static Repository()
        {
            // Headers match regardless of case and blank lines are skipped. Invariant culture
            // makes the period the decimal separator, so numbers parse the same on any device
            // locale.
            CsvConfiguration = new CsvConfiguration
            {
                IsHeaderCaseSensitive = false,
                IgnoreBlankLines = true,
                Delimiter = ",",
                CultureInfo = CultureInfo.InvariantCulture
            };
            CsvConfiguration.RegisterClassMap<StandardMeasureMapper>();
            CsvConfiguration.RegisterClassMap<ZScoreMapper>();
            CsvConfiguration.RegisterClassMap<StandardParameterMapper>();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// A misspelled resource name makes GetManifestResourceStream return null, and the
        /// StreamReader constructor then throws ArgumentNullException.
        /// </summary>
        private static List<T> ReadData<T>(string resource)
        {
            var assembly = typeof(Repository).GetTypeInfo().Assembly;
            using (var stream = assembly.GetManifestResourceStream(resource))
            {
                using (var reader = new StreamReader(stream))
                {
                    using (var csv = new CsvReader(reader, CsvConfiguration))
                    {
                        // ToList forces the lazy record enumeration before the using blocks
                        // dispose the reader; returning the enumerable itself would fail on first
                        // iteration.
                        return csv.GetRecords<T>().ToList();
                    }
                }
            }
        }
        #endregion
        #region IRepository Members
        public List<StandardMeasure> GetBirthWeightStandardsBoys()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.BirthweightStandardsBoys.csv");
        }

        public List<ZScore> GetBirthWeightZScoresBoys()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.BirthweightZScoresBoys.csv");
        }

        public List<StandardMeasure> GetBirthWeightStandardsGirls()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.BirthweightStandardsGirls.csv");
        }

        public List<ZScore> GetBirthWeightZScoresGirls()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.BirthweightZScoresGirls.csv");
        }

        public List<StandardMeasure> GetHeadCircumferenceStandardsBoys()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.HeadCircumferenceStandardsBoys.csv");
        }

        public List<ZScore> GetHeadCircumferenceZScoresBoys()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.HeadCircumferenceZScoresBoys.csv");
        }

        public List<StandardMeasure> GetHeadCircumferenceStandardsGirls()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.HeadCircumferenceStandardsGirls.csv");
        }

        public List<ZScore> GetHeadCircumferenceZScoresGirls()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.HeadCircumferenceZScoresGirls.csv");
        }

        public List<StandardMeasure> GetLengthStandardsBoys()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.LengthStandardsBoys.csv");
        }

        public List<ZScore> GetLengthZScoresBoys()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.LengthZScoresBoys.csv");
        }

        public List<StandardMeasure> GetLengthStandardsGirls()
        {
            return ReadData<StandardMeasure>("Alterix.Common.PCL.Data.LengthStandardsGirls.csv");
        }

        public List<ZScore> GetLengthZScoresGirls()
        {
            return ReadData<ZScore>("Alterix.Common.PCL.Data.LengthZScoresGirls.csv");
        }

        public Dictionary<string, StandardParameter> GetMeasures()
        {
            // ToDictionary throws ArgumentException if two rows share a Key, so keys in the
            // parameters file must be unique.
            return ReadData<StandardParameter>("Alterix.Common.PCL.Data.standards_parameters.csv").ToDictionary(x => x.Key, x => x);
        }
        #endregion
    }
}
