/*
 * Checks the growth library without any window: reading CSV rows, choosing a compute service by
 * week and standard, scoring measurements, the shape of the standard tables, CSV export,
 * translations and the language list. Most tests go through two helpers. Import parses under a
 * pt-BR current culture. Compute builds a DataRow whose GestationalAge is the total in days and
 * asks a ServiceProvider for the matching service. The expected numbers are fixed constants, so
 * any change to an engine table or formula shows up here as a failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Extensions;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Alterix.Common.PCL.Services;
using Xunit;

namespace Dravelio.Tests
{
    // Expected scores were computed independently in Python from the engine formulas
    // (log scale for preterm weight/length, centile = Phi(z) * 100).
    public class LibraryTests
    {
        /// <summary>
        /// Absolute tolerance: Assert.Equal(expected, actual, tolerance) passes when the two values
        /// differ by no more than this.
        /// </summary>
        private const double Tol = 1e-6;

        /// <summary>
        /// The culture is changed on the running thread and stays changed after the import, for the
        /// rest of that test.
        /// </summary>
        private static List<DataRow> Import(string csv)
        {
            // pt-BR reads "1.25" as 125, so invariant parsing is really exercised.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            // The text becomes UTF-8 bytes in a MemoryStream, so the stream-reading path runs
            // without a file on disk.
            return new DataImportExportService().ImportFromStream(new MemoryStream(Encoding.UTF8.GetBytes(csv)));
        }

        /// <summary>
        /// GestationalAge is in days and must agree with week and day: 32 weeks 2 days is 32 * 7 +
        /// 2 = 226. With no type, the provider picks the service from the week alone; with a type,
        /// it picks from both.
        /// </summary>
        private static BatchResultRow Compute(int week, int day, string sex, ApplicationType? type,
            double? weight = null, double? length = null, double? hc = null, double? fl = null)
        {
            var row = new DataRow { GestationalAge = week * 7 + day, GestationalWeek = week, GestationalDay = day,
                Sex = sex, Weight = weight, Length = length, HeadCircumference = hc, FemurLength = fl };
            var provider = new ServiceProvider(new RepositoryProvider());
            var service = type.HasValue ? provider.GetComputeService(week, type.Value) : provider.GetComputeService(week);
            return service.Compute(row);
        }

        [Fact]
        public void ImportFromStream_CommaFile_MatchesHeadersIgnoringCase_TakesIdColumn_KeepsRowWithoutGa()
        {
            // The headers come in mixed case, so matching them must ignore case. The first row's
            // 226 days split into week 32, day 2. The second row has an empty GA: the row is kept
            // but is not valid, its weight is still read as 1.2 and its empty length stays null.
            var rows = Import("id,ga,SEX,weight,LENGTH,headcircumference\nA7,226,Male,1.6,41.5,29.5\nB8,,Female,1.2,,\n");

            Assert.Equal(2, rows.Count);
            var a = rows[0];
            Assert.True(a.IsValid);
            Assert.Equal(("A7", 226, 32, 2, "Male"), (a.Id, a.GestationalAge, a.GestationalWeek, a.GestationalDay, a.Sex));
            Assert.Equal((1.6, 41.5, 29.5), (a.Weight, a.Length, a.HeadCircumference));
            Assert.False(rows[1].IsValid);
            Assert.Equal(("B8", 1.2), (rows[1].Id, rows[1].Weight));
            Assert.Null(rows[1].Length);
        }

        [Fact]
        public void ImportFromStream_SemicolonFileWithoutIdColumn_NumbersRowsFromOne()
        {
            // Semicolons separate the fields, and with no Id column the rows get Ids counted from
            // 1. GA 200 splits into 28 weeks 4 days. The empty femur length in the second row does
            // not make that row invalid.
            var rows = Import("GA;Sex;Weight;FemurLength\n200;Female;1.25;31.75\n203;Male;1.3;\n");

            Assert.Equal(new[] { "1", "2" }, rows.Select(r => r.Id));
            Assert.Equal((28, 4, 1.25, 31.75), (rows[0].GestationalWeek, rows[0].GestationalDay, rows[0].Weight, rows[0].FemurLength));
            Assert.All(rows, r => Assert.True(r.IsValid));
        }

        [Fact]
        public void Compute_Preterm_ScoresWeightAndLengthOnLogScale()
        {
            var r = Compute(32, 2, "Male", ApplicationType.Preterm, weight: 1.6, length: 41.0, hc: 29.5);

            Assert.Equal(-0.20900100060573887, r.WeightZScore.Value, Tol);
            // Each centile is the normal distribution function of the z-score times 100: for
            // weight, Phi(-0.209) is about 0.4172, which gives 41.72.
            Assert.Equal(41.72237287483076, r.WeightCentile.Value, Tol);
            Assert.Equal(-0.2820174040294517, r.LengthZScore.Value, Tol);
            Assert.Equal(38.89650826227772, r.LengthCentile.Value, Tol);
            Assert.Equal(-0.363600987007244, r.HeadCircumferenceZScore.Value, Tol);
            Assert.Equal(35.80779948172912, r.HeadCircumferenceCentile.Value, Tol);
        }

        [Fact]
        public void Compute_DefaultFlags_Week28_UsesVeryPretermEngine_AndLeavesMissingMeasureNull()
        {
            // No type is passed, so the provider chooses from week 28 alone. No head circumference
            // is given, so both of its scores stay null rather than zero.
            var r = Compute(28, 0, "Female", null, weight: 1.1, length: 38.0);

            Assert.Equal(0.42589824328023873, r.WeightZScore.Value, Tol);
            Assert.Equal(66.490900247292, r.WeightCentile.Value, Tol);
            Assert.Equal(0.4353679731010507, r.LengthZScore.Value, Tol);
            Assert.Equal(66.83523233021698, r.LengthCentile.Value, Tol);
            Assert.Null(r.HeadCircumferenceZScore);
            Assert.Null(r.HeadCircumferenceCentile);
        }

        [Fact]
        public void Compute_Fetal_Week20_ScoresHeadCircumferenceAndFemurLengthInMm()
        {
            // The fetal standard needs no sex, so null is passed. The head circumference of 175
            // and the femur length of 32 are in millimetres.
            var r = Compute(20, 0, null, ApplicationType.Fetal, hc: 175, fl: 32);

            Assert.Equal(0.33876124201089725, r.HeadCircumferenceZScore.Value, Tol);
            Assert.Equal(63.26051994974185, r.HeadCircumferenceCentile.Value, Tol);
            Assert.Equal(0.398818234037418, r.FemurLengthZScore.Value, Tol);
            Assert.Equal(65.49864297155402, r.FemurLengthCentile.Value, Tol);
        }

        [Fact]
        public void Compute_DefaultFlags_Week33Day1_NewBornMedianWeight_ScoresNearZero()
        {
            // The boys' median birth weight at 33 weeks 1 day is read from the newborn table
            // itself, so scoring that value should give a z-score close to 0.
            var median = (double)new NewBornRepository().GetBirthWeightStandardsBoys().Single(m => m.GestationalAge == "33+1").Fiftieth;

            var r = Compute(33, 1, "Male", null, weight: median);

            Assert.True(double.IsFinite(r.WeightZScore.Value));
            Assert.InRange(r.WeightZScore.Value, -0.05, 0.05);
            // Without a sex there is no standard to score against.
            Assert.Throws<ArgumentException>(() => Compute(33, 1, null, null, weight: median));
        }

        [Fact]
        public void NewBornTables_SeventyRows_Week33To42()
        {
            // GetRepository returns a pair, and Item2 holds the repository with the tables.
            var repo = new RepositoryProvider().GetRepository(ApplicationType.NewBorn).Item2;

            foreach (var table in new[] { repo.GetLengthStandardsGirls().Select(c => c.GestationalAge).ToList(),
                                          repo.GetHeadCircumferenceZScoresBoys().Select(z => z.GestationalAge).ToList() })
            {
                // 70 rows are 10 weeks (33 to 42) of seven days each, from 33+0 to 42+6. One
                // centile table and one z-score table are checked.
                Assert.Equal(70, table.Count);
                Assert.Equal(("33+0", "42+6"), (table[0], table[^1]));
            }
        }

        [Fact]
        public void GetComputeService_WeekOutsideFlaggedRepositories_Throws()
        {
            var provider = new ServiceProvider(new RepositoryProvider());

            // Week 70 lies past 64, the last week of the preterm tables, so no preterm service
            // exists for it.
            Assert.Throws<InvalidOperationException>(() => provider.GetComputeService(70, ApplicationType.Preterm));
        }

        [Fact]
        public void PretermTables_SevenRowsPerWeek27To64_InAgeOrder_ColumnsRising()
        {
            var repo = new RepositoryProvider().GetRepository(ApplicationType.Preterm).Item2;
            var centiles = repo.GetBirthWeightStandardsBoys();
            var zScores = repo.GetHeadCircumferenceZScoresGirls();

            foreach (var table in new[] { centiles.Select(c => (c.GestationalAge, c.Age, c.Data)).ToList(),
                                          zScores.Select(z => (z.GestationalAge, z.Age, z.Data)).ToList() })
            {
                // Weeks 27 to 64 inclusive are 38 weeks of seven days, so 266 rows. Ages must rise
                // strictly from row to row, and within a row each Data value must be strictly
                // above the one before it.
                Assert.Equal(38 * 7, table.Count);
                Assert.Equal("27+0", table[0].GestationalAge);
                Assert.Equal("64+6", table[^1].GestationalAge);
                Assert.All(table.Zip(table.Skip(1)), p => Assert.True(p.First.Age < p.Second.Age));
                Assert.All(table, row => Assert.All(row.Data.Zip(row.Data.Skip(1)), p => Assert.True(p.First < p.Second)));
            }
        }

        [Fact]
        public void PretermTables_Fiftieth_IsExpOfEngineWeightMedian_PerSex()
        {
            var repo = new RepositoryProvider().GetRepository(ApplicationType.Preterm).Item2;

            // The 40+0 medians, about 3.43 kg for boys and 3.13 kg for girls, are checked to nine
            // decimals.
            Assert.Equal(3.4326297591566783, (double)repo.GetBirthWeightStandardsBoys().Single(m => m.GestationalAge == "40+0").Fiftieth, 1e-9);
            Assert.Equal(3.133538136078679, (double)repo.GetBirthWeightStandardsGirls().Single(m => m.GestationalAge == "40+0").Fiftieth, 1e-9);
        }

        [Fact]
        public void ExportToCsv_SwitchesColumnSetByType_FormatsScoresInvariantly()
        {
            // Under pt-BR a culture-bound formatter would write 0,3388, so the dotted expected
            // text shows that scores are formatted invariantly.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            var service = new DataImportExportService();
            var rows = new[] { Compute(20, 0, null, ApplicationType.Fetal, hc: 175, fl: 32) };

            // The fetal type selects the fetal columns. With no type the general set is used,
            // which has no femur length column, so the femur scores drop out of that export.
            var fetal = service.ExportToCsv(rows, ApplicationType.Fetal);
            var general = service.ExportToCsv(rows);

            // The row has no Id, so it starts with a comma, and Age is 20 * 7 = 140 days. Z-scores
            // keep four decimals and centiles two, so 65.4986 becomes 65.50.
            Assert.Equal("Id,Age,HeadCircumference,HeadCircumferenceZScore,HeadCircumferenceCentile,BiparietalDiameter,"
                + "BiparietalDiameterZScore,BiparietalDiameterCentile,OccipitofrontalDiameter,OccipitofrontalDiameterZScore,"
                + "OccipitofrontalDiameterCentile,AbdominalCircumference,AbdominalCircumferenceZScore,AbdominalCircumferenceCentile,"
                + "FemurLength,FemurLengthZScore,FemurLengthCentile\n,140,175,0.3388,63.26,,,,,,,,,,32,0.3988,65.50\n", fetal.ReplaceLineEndings("\n"));
            Assert.Equal("Id,Age,Sex,Length,LengthZScore,LengthCentile,Weight,WeightZScore,WeightCentile,HeadCircumference,"
                + "HeadCircumferenceZScore,HeadCircumferenceCentile\n,140,,,,,,,,175,0.3388,63.26\n", general.ReplaceLineEndings("\n"));
        }

        [Fact]
        public async Task ImportFromFile_SemicolonFile_ThenComputeAndExportToFile()
        {
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            var dir = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var input = Path.Combine(dir, "in.csv");
                File.WriteAllText(input, "Id;GA;Sex;Weight;Length;HeadCircumference\nA;226;Male;1.6;41.0;29.5\n");
                var service = new DataImportExportService();
                var provider = new ServiceProvider(new RepositoryProvider());

                var rows = await service.ImportFromFile(input);
                // Each row is scored with the preterm service for its own week. ToList runs that
                // scoring once, before the export.
                var results = rows.Select(r => provider.GetComputeService(r.GestationalWeek, ApplicationType.Preterm).Compute(r));
                await service.ExportToFile(dir, "out.csv", results.ToList());

                // Measures are written as read, so 41.0 becomes 41, while scores are rounded to
                // fixed decimals. The scores match the preterm compute test above.
                Assert.Equal("Id,Age,Sex,Length,LengthZScore,LengthCentile,Weight,WeightZScore,WeightCentile,HeadCircumference,"
                    + "HeadCircumferenceZScore,HeadCircumferenceCentile\nA,226,Male,41,-0.2820,38.90,1.6,-0.2090,41.72,29.5,-0.3636,35.81\n",
                    File.ReadAllText(Path.Combine(dir, "out.csv")).ReplaceLineEndings("\n"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GetTranslation_UsesCurrentUiCultureOrGivenCulture()
        {
            // GetTranslation with no argument follows CurrentUICulture, set here to en-US; a
            // culture passed as the argument overrides it.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");

            Assert.Equal("About", "HOME_ABOUT".GetTranslation());
            Assert.Equal("Sobre", "HOME_ABOUT".GetTranslation("pt-BR"));
        }

        [Fact]
        public void GetLanguageList_OffersEnglishPortugueseSpanish()
        {
            var list = new LanguageService().GetLanguageList();

            // The list must hold exactly these three entries, in this order.
            Assert.Equal(new[] { (1, "English", "en-US"), (2, "Português", "pt-BR"), (3, "Español", "es-ES") },
                list.Select(l => (l.Id, l.Name, l.Culture)));
        }
    }
}
