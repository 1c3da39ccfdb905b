/*
 * Runs the built program end to end. Each test starts it with dotnet as a child process and writes
 * commands (show, click, type, choose, drop, menu, row) to its standard input, one per line. It
 * then splits the output into the screens that each "show" prints. Lines that are not commands
 * answer the prompts that a command raises, such as the file to open or where to save. Each test
 * instance gets its own temporary directory, which Dispose deletes. Expected scores are recomputed
 * in process through the same library, so most numbers are not hard-coded.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Alterix.Common.PCL.Services;
using Xunit;

namespace Dravelio.Tests
{
    // Each test starts the program as its own process, types commands into it as a user does and
    // reads what "show" prints.
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// GA comes first and Id third, so import must match columns by header. A1 and A2 (226 and
        /// 250 days) can be scored. A3 has no GA, A4 has no sex, and A5's 100 days is week 14,
        /// before the preterm standard begins.
        /// </summary>
        private const string Csv = "GA,Sex,Id,Weight,Length,HeadCircumference\n226,Male,A1,1.5,40,29\n250,Female,A2,2.1,44.5,31\n"
            + ",Female,A3,2,43,30\n230,,A4,1.4,39,28\n100,Male,A5,0.3,20,15\n";

        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Standard error is read asynchronously before any input is written, so a child that fills
        /// that pipe cannot block while the test waits on standard output. The trailing quit ends
        /// the loop. Any text on standard error fails the test, and that includes command
        /// exceptions, which the loop writes there.
        /// </summary>
        private string[] Run(params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Dravelio.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            // Keeps the machine's locale out of the child process, so its output does not depend
            // on where the tests run.
            start.Environment["LC_ALL"] = "C";
            // The test directory goes first on PATH, with the Unix ':' separator, so a script
            // named xdg-open written there is found before any other.
            start.Environment["PATH"] = dir + ":" + Environment.GetEnvironmentVariable("PATH");
            using var process = Process.Start(start);
            var error = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal("", error.Result);
            // One screen for each "show", what came before the first one (prompts, menus) first.
            return output.Split("window: ");
        }

        private string Write(string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Scores one preterm row the way the program should, so the screen and report expectations
        /// follow the engine.
        /// </summary>
        private static BatchResultRow Computed(int week, int day, string sex, double weight, double length, double head)
        {
            var row = new DataRow { Id = "A1", Sex = sex, GestationalWeek = week, GestationalDay = day, GestationalAge = week * 7 + day,
                Weight = weight, Length = length, HeadCircumference = head };
            return new ServiceProvider(new RepositoryProvider()).GetComputeService(week, ApplicationType.Preterm).Compute(row);
        }

        /// <summary>
        /// Formats a score with invariant separators; .Value throws if the score is null, which
        /// fails the test.
        /// </summary>
        private static string F(double? value, string format) => value.Value.ToString(format, CultureInfo.InvariantCulture);

        [Fact]
        public void Start_ShowsTitleToolbarUploadPaneAndAboutPage()
        {
            var screen = Run("show")[1];

            Assert.StartsWith("International Postnatal Growth Standards for Preterm Infants (v1.0)\ntoolbar: About | Language | Help\n", screen);
            Assert.Contains("label topLeftLabel: Compare your data to the NORTATRO-21st International Postnatal Growth Standards for Preterm Infants\n", screen);
            Assert.Contains("radio uploadDataRadioButton: (*) Upload data\nradio enterDataRadioButton: ( ) Manual entry\n", screen);
            Assert.Contains("label infoLabel: Drag and drop your CSV file here\n", screen);
            Assert.Contains("button browseButton: Browse…\n", screen);
            Assert.Contains("page webView: html/About_preterm.html (About)\n", screen);
        }

        [Fact]
        public void AboutAndHelp_LoadThePagesOfTheCurrentLanguage()
        {
            var screens = Run("click help", "show", "click about", "show");

            Assert.Contains("page webView: html/Help_preterm.html (Help)\n", screens[1]);
            Assert.Contains("page webView: html/About_preterm.html (About)\n", screens[2]);
        }

        [Fact]
        public void Language_RelabelsWindowAndOpenPanes_AndPagesFollow()
        {
            // Clicking language prints the popped-up menu before any show, hence screens[0], and
            // "menu Español" then picks from it. The switch to Portuguese comes after a set is
            // added, to check that an open manual-entry pane is relabelled too.
            var screens = Run("click language", "menu Español", "show",
                "click enterDataRadioButton", "click buttonAddMeasurmentsSet", "click language", "menu Português", "show", "click help", "show");

            Assert.Contains("menu Language: English | Português | Español\n", screens[0]);
            Assert.Contains("toolbar: Acerca de | Idioma | Ayuda\n", screens[1]);
            Assert.Contains("radio uploadDataRadioButton: (*) Cargar datos\n", screens[1]);
            Assert.Contains("label infoLabel: Arrastre y suelte aquí su archivo CSV\n", screens[1]);
            Assert.Contains("button browseButton: Explorar…\n", screens[1]);
            Assert.Contains("page webView: html/About_preterm_es.html (Acerca de)\n", screens[1]);
            Assert.Contains("toolbar: Sobre | Idioma | Ajuda\n", screens[2]);
            Assert.Contains("segments sexSegmentedControl: [Masculino] Feminino\n", screens[2]);
            Assert.Contains("label labelWeek: Semanas, combo comboWeek: 27", screens[2]);
            Assert.Contains("page webView: html/About_preterm_pt.html (Sobre)\n", screens[2]);
            Assert.Contains("page webView: html/Help_preterm_pt.html (Ajuda)\n", screens[3]);
        }

        [Fact]
        public void Browse_ShowsTheComputedTable_RowsThatCannotBeComputedAsErrors()
        {
            // The line after the click is the path that answers the file prompt.
            var screen = Run("click browseButton", Write("data.csv", Csv), "show")[1];

            var a1 = Computed(32, 2, "Male", 1.5, 40, 29);
            // The counts fit the data: 9 errors are the three unscored rows times three measures,
            // and the 6 scores within 1 are the three z-scores each of A1 and A2.
            Assert.Contains("label labelEntry: 5 entries, 9 error(s)\n", screen);
            Assert.Contains("label labelSummary: |z-score| summary: • 6 <= 1 • 0 <= 2 • 0 <= 3 • 0 > 3\n", screen);
            Assert.Contains("table tableView: Id | Child_Sex | Child_Age | Length_Cm | Length_Z | Length_Centile | Weight_Kg | Weight_Z | "
                + "Weight_Centile | Head_Cm | Head_Z | Head_Centile\n", screen);
            Assert.Contains($"  row 0: A1 | Male | 226 | 40.00 | {F(a1.LengthZScore, "N4")} | {F(a1.LengthCentile, "N2")} | 1.50 | "
                + $"{F(a1.WeightZScore, "N4")} | {F(a1.WeightCentile, "N2")} | 29.00 | {F(a1.HeadCircumferenceZScore, "N4")} | "
                + $"{F(a1.HeadCircumferenceCentile, "N2")}\n", screen);
            Assert.Contains("  row 1: A2 | Female | 250 | 44.50 |", screen);
            // No GA, no sex, a week outside the preterm standard.
            foreach (var row in new[] { 2, 3, 4 })
                Assert.Contains($"  row {row}:  |  |  | N/A | N/A | N/A | N/A | N/A | N/A | N/A | N/A | N/A\n", screen);
            // The summary bands count |z|: a child far below the standard is above 3, not within 1.
            var small = Run("click browseButton", Write("small.csv", "GA,Sex,Id,Weight,Length,HeadCircumference\n226,Male,S,0.6,30,20\n"), "show")[1];
            Assert.Contains("label labelSummary: |z-score| summary: • 0 <= 1 • 0 <= 2 • 0 <= 3 • 3 > 3\n", small);
        }

        [Fact]
        public void Drop_ShowsTheFileAndTheTable_TrashEmptiesThePathAndBringsBackAbout()
        {
            var path = Write("data.csv", Csv);

            // drop hands the path to the drag-and-drop view as a dropped file name, and
            // trashButton then clears it.
            var screens = Run("drop dragAndDropView " + path, "show", "click trashButton", "show");

            // A file of a few hundred bytes shows as 0 KB; the rest of that label is not checked.
            Assert.Contains($"label filePathLabel: {path}\nlabel fileInfoLabel: (0 KB, Imported ", screens[1]);
            Assert.Contains($"field filePathTextField: \"{path}\"\n", screens[1]);
            Assert.Contains("label labelEntry: 5 entries, 9 error(s)\n", screens[1]);
            Assert.Contains("field filePathTextField: \"\" (File path)\n", screens[2]);
            Assert.Contains("label infoLabel: Drag and drop your CSV file here\n", screens[2]);
            Assert.Contains("page webView: html/About_preterm.html (About)\n", screens[2]);
            Assert.DoesNotContain("table", screens[2]);
        }

        [Theory]
        [InlineData("data.xls", "x")]
        [InlineData("empty.csv", "")]
        [InlineData("missing.csv", null)]
        public void WrongFile_ShowsTheErrorStateAndNoTable(string name, string text)
        {
            // A wrong extension, an empty file and a path that was never written must all give the
            // same error labels.
            var path = text == null ? Path.Combine(dir, name) : Write(name, text);

            var screen = Run("drop dragAndDropView " + path, "show")[1];

            Assert.Contains($"label errorInfoLabel: Important Error\nlabel errorInfoDetailLabel: The file '{path}' can not be imported", screen);
            Assert.DoesNotContain("filePathLabel", screen);
            Assert.DoesNotContain("table", screen);
        }

        [Fact]
        public void ExportCsv_WritesTheShownRows_CancelWritesNothing()
        {
            // The empty line answers the first export's save prompt, and nothing is written. The
            // second answer has no extension, yet the file list expects export.csv.
            Run("click browseButton", Write("data.csv", Csv), "click exportButton", "", "click exportButton", Path.Combine(dir, "export"));

            Assert.Equal(new[] { "data.csv", "export.csv" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            var lines = File.ReadAllLines(Path.Combine(dir, "export.csv"));
            Assert.Equal("Id,Age,Sex,Length,LengthZScore,LengthCentile,Weight,WeightZScore,WeightCentile,HeadCircumference,"
                + "HeadCircumferenceZScore,HeadCircumferenceCentile", lines[0]);
            Assert.Equal("A1,226,Male,40,-0.7957,21.31,1.5,-0.5989,27.46,29,-0.7745,21.93", lines[1]);
            // lines[3] is A3: a row that was not scored exports every field empty, even its Id.
            // The six lines are the header and five rows.
            Assert.Equal(",,,,,,,,,,,", lines[3]);
            Assert.Equal(6, lines.Length);
        }

        [Fact]
        public void ManualEntry_AddsSetsAtWeek27_RowControlsChangeTheirSet_RemoveTakesItOut()
        {
            // row picks the views of one table row, so row 1 is the second set. The later screen
            // shows that week index 5 is week 32 (the list starts at 27), and day index 3 is day
            // 3.
            var screens = Run("click enterDataRadioButton", "click buttonAddMeasurmentsSet", "click buttonAddMeasurmentsSet",
                "row 1 choose comboWeek 5", "row 1 choose comboDay 3", "row 1 type txtHeadCircumference 31", "row 1 type txtWeight 2.1",
                "row 1 type txtLength 44", "show", "row 0 click buttonRemove", "show");

            Assert.Contains("radio enterDataRadioButton: (*) Manual entry\n", screens[1]);
            Assert.Contains("  row 0: label: Data 1, button buttonRemove: Remove, label labelWeek: Weeks, combo comboWeek: 27, "
                + "label labelDay: Days, combo comboDay: 0, label labelHeadCircumference: Head Circumference (cm), field txtHeadCircumference: \"0\", "
                + "label labelWeight: Weight (kg), field txtWeight: \"0\", label labelLength: Length (cm), field txtLength: \"0\"\n", screens[1]);
            Assert.Contains("  row 1: label: Data 2,", screens[1]);
            // After the removal the table is made again from the sets, so the typed values are in the set
            // (the length, typed last, through the field's delegate that the cell sets).
            Assert.Contains("  row 0: label: Data 1, button buttonRemove: Remove, label labelWeek: Weeks, combo comboWeek: 32, "
                + "label labelDay: Days, combo comboDay: 3, label labelHeadCircumference: Head Circumference (cm), field txtHeadCircumference: \"31\", "
                + "label labelWeight: Weight (kg), field txtWeight: \"2.1\", label labelLength: Length (cm), field txtLength: \"44\"\n", screens[2]);
            // The removed set was row 0, so the typed set moves up to row 0 with the label Data 1.
            Assert.DoesNotContain("row 1:", screens[2]);
        }

        [Fact]
        public void Compare_ShowsThreeCentileCharts_WithAPointPerSet_NothingWithoutSets()
        {
            // The first compare runs with no sets and must draw nothing; the second runs with two
            // sets.
            var screens = Run("click enterDataRadioButton", "click buttonCompareToStandards", "show",
                "click buttonAddMeasurmentsSet", "click buttonAddMeasurmentsSet", "click buttonCompareToStandards", "show");

            Assert.DoesNotContain("plot", screens[1]);
            Assert.Contains("page webView: html/About_preterm.html (About)\n", screens[1]);
            // Each chart holds five centile curves of 266 points (weeks 27 to 64, by day) and one
            // point per set for the measure.
            foreach (var measure in new[] { "Weight (kg)", "Length (cm)", "Head Circumference (cm)" })
                Assert.Contains($"plot: {measure}: 3rd 266, 10th 266, 50th 266, 90th 266, 97th 266, {measure} 2\n", screens[2]);
        }

        [Fact]
        public void ExportReport_WritesAPagePerMeasure_WithTheSetsAndTwoCharts_ThenOpensIt()
        {
            var opened = Path.Combine(dir, "opened");
            // The fake opener writes its first argument to a file, so the test can see which file
            // the program asked to open. The script must be made executable before it can run.
            Write("xdg-open", $"#!/bin/sh\necho \"$1\" > '{opened}'\n");
            File.SetUnixFileMode(Path.Combine(dir, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var report = Path.Combine(dir, "report.pdf");

            // The first export is clicked with no sets and must raise no save panel. Segment 1
            // makes the sex Female, and the last line answers the save panel with the report path.
            var output = string.Concat(Run("click enterDataRadioButton", "click buttonExport", "choose sexSegmentedControl 1",
                "click buttonAddMeasurmentsSet", "row 0 choose comboWeek 5", "row 0 choose comboDay 3", "row 0 type txtHeadCircumference 31",
                "row 0 type txtLength 44", "row 0 type txtWeight 2.1", "click buttonExport", report));

            Assert.Single(output.Split("save panel").Skip(1));
            var record = File.ReadAllLines(report);
            // The report here is a text record of drawing operations. Splitting at each page
            // header leaves three pages, one per measure.
            var pages = string.Join("\n", record).Split("page 842x620\n").Skip(1).ToArray();
            Assert.Equal(3, pages.Length);
            var set = Computed(32, 3, "Female", 2.1, 44, 31);
            var expected = new[]
            {
                ("Weight (kg)", "2.1 kg", set.WeightZScore, set.WeightCentile),
                ("Length (cm)", "44 cm", set.LengthZScore, set.LengthCentile),
                ("Head Circumference (cm)", "31 cm", set.HeadCircumferenceZScore, set.HeadCircumferenceCentile)
            };
            for (var i = 0; i < 3; i++)
            {
                // Each page has a title, a header row at fixed coordinates, the set's values under
                // it (32 + 3 for 32 weeks 3 days) and a one-point rule.
                Assert.StartsWith("text 50 40 International Postnatal Growth Standards for Preterm Infants\n"
                    + $"text 50 110 {expected[i].Item1}\ntext 230 110 Sex\ntext 330 110 Postmenstrual Age\ntext 550 110 Z-Score\ntext 650 110 Centile\n"
                    + $"text 50 125 {expected[i].Item2}\ntext 230 125 Female\ntext 330 125 32 + 3\ntext 550 125 {F(expected[i].Item3, "N4")}\n"
                    + $"text 650 125 {F(expected[i].Item4, "N2")}\nrect 50 114 700 1\n", pages[i]);
                // Each page ends with two 370 by 300 charts side by side, z-score at x 50 and
                // centile at x 420, each titled just above.
                Assert.EndsWith("chart 50 300 370 300 from a 370x300 PDF\ntext 50 290 Z-Score\n"
                    + "chart 420 300 370 300 from a 370x300 PDF\ntext 420 290 Centile\nend page", pages[i].TrimEnd());
            }
            Assert.False(File.Exists(Path.Combine(dir, "report_chart.pdf")));
            // The opener runs as its own process, so the test polls up to 100 times 100 ms, 10
            // seconds, for its file.
            for (var wait = 0; wait < 100 && !File.Exists(opened); wait++)
                Thread.Sleep(100);
            Assert.Equal(report, File.ReadAllText(opened).Trim());
        }
    }
}
