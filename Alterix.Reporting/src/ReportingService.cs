/*
 * Builds a landscape PDF report of growth measurements with one page for each requested graph
 * type, after asking the user where to save it. Each public RawExport overload builds a centile
 * and a z-score plot model for every type and passes them to Export, which lays out a title, a
 * table of formatted values and both charts on each page. Export depends on the i-th model in each
 * list matching the i-th type. Each chart is drawn by writing the plot to a temporary PDF beside
 * the export, placing its first page onto the report, then deleting it. The application type held
 * by the service picks the title, the table columns, one label and one unit.
 */
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using CoreText;
using Foundation;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using OxyPlot;
using ApplicationType = Alterix.Common.PCL.ApplicationType;

namespace Alterix.Reporting
{
    public class ReportingService
    {
        /// <summary>
        /// Chooses the report title, the table layout (fetal reports drop the sex column), the age
        /// column label and the head circumference label and unit; set once by the constructor.
        /// </summary>
        private ApplicationType _type;
        /// <summary>
        /// Bundle that every localized label comes from, looked up by key with LocalizedString(key,
        /// null).
        /// </summary>
        private readonly NSBundle _translations;

        public ReportingService(NSBundle translations, ApplicationType type = ApplicationType.NewBorn)
        {
            _type = type;
            _translations = translations;
        }

        /// <summary>
        /// Exports a single row: both model lists are built from the one row, and the row is
        /// wrapped in a one-item list so the table has one line per page.
        /// </summary>
        public void RawExport(Gender gender, BatchResultRow data, List<GraphType> types, IRepository repository)
        {
            var modelBuilder = new ModelBuilder(_translations, true, _type);

            // The fourth argument is false for the list passed on as centile models and true for
            // the z-score list; both are built in the order of types, which keeps the index
            // pairing Export relies on.
            var centileModels = types.Select(type => modelBuilder.Build(gender, type, data, false, repository)).ToList();
            var zscoreModels = types.Select(type => modelBuilder.Build(gender, type, data, true, repository)).ToList();

            Export(centileModels, zscoreModels, new List<BatchResultRow>() { data }, types);
        }

        /// <summary>
        /// Exports many rows: the models for each type are built from the whole list, and every row
        /// appears in each page's table.
        /// </summary>
        public void RawExport(Gender gender, List<BatchResultRow> data, List<GraphType> types, IRepository repository)
        {
            var modelBuilder = new ModelBuilder(_translations, true, _type);

            var centileModels = types.Select(type => modelBuilder.Build(gender, type, data, false, repository)).ToList();
            var zscoreModels = types.Select(type => modelBuilder.Build(gender, type, data, true, repository)).ToList();

            Export(centileModels, zscoreModels, data, types);
        }

        /// <summary>
        /// Writes the report only if the save panel is confirmed; types, centileModels and
        /// zscoreModels are read by the same index, so the model lists must hold at least
        /// types.Count entries in the same order.
        /// </summary>
        private void Export(
            List<PlotModel> centileModels, 
            List<PlotModel> zscoreModels,
            List<BatchResultRow> data, 
            List<GraphType> types)
        {
            var panel = new AppKit.NSSavePanel();
            panel.AllowedFileTypes = new string[] { "pdf" };
            panel.NameFieldStringValue = "Export.pdf";

            // On cancel, nothing is written or opened.
            if (panel.RunModal() == (int)AppKit.NSPanelButtonType.Ok)
            {
                var url = panel.Url;
                // The PDF context writes straight to the chosen URL, which must be flushed and
                // closed before the file is opened.
                var document = new CGContextPDF(url);
                var initial_x = 50;


                // One page per graph type, each with the same header and the full table of rows.
                for (int i = 0; i < types.Count; i++)
                {
                    document.BeginPage(new CGRect(0, 0, 842, 620));
                    // Moving the origin to the top and flipping the y axis makes every y value
                    // below a distance from the top edge, so 40 for the title sits above 110 for
                    // the header.
                    document.TranslateCTM(0, 620);
                    document.ScaleCTM(1.0f, -1.0f);
                    // Cancels the flipped y axis for glyphs so text drawn under the flipped page
                    // transform is not mirrored.
                    document.TextMatrix = CGAffineTransform.MakeScale(1, -1);

                    var title = GetTitle();
                    document.SelectFont("Arial", 25, CGTextEncoding.MacRoman);
                    document.SetTextDrawingMode(CGTextDrawingMode.Fill);
                    ShowTextAtPoint(document, initial_x, 40, title);

                    document.SelectFont("Arial", 11, CGTextEncoding.MacRoman);
                    document.SetTextDrawingMode(CGTextDrawingMode.Fill);
                    var values_header_y = 110;
                    var initial_y_plus_header = 125;

                    ShowTextAtPoint(document, initial_x, values_header_y, GetChartTitle(types[i]));

                    // Column x positions for fetal reports are 50, 230, 450 and 550; other reports
                    // add a sex column and use 50, 230, 330, 550 and 650.
                    if (_type == ApplicationType.Fetal)
                    {
                        ShowTextAtPoint(document, initial_x + 180, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_PMA", null));
                        ShowTextAtPoint(document, initial_x + 400, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_Z_SCORE", null));
                        ShowTextAtPoint(document, initial_x + 500, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_CENTILE", null));
                    }
                    else
                    { 
                        ShowTextAtPoint(document, initial_x + 180, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_SEX", null));
                        // Preterm reports label the age column as PMA. Other non-fetal reports
                        // label it as GA.
                        ShowTextAtPoint(document, initial_x + 280, values_header_y, _type == ApplicationType.Preterm ? _translations.LocalizedString("MANUAL_ENTRY_PMA", null) : _translations.LocalizedString("MANUAL_ENTRY_GA", null));
                        ShowTextAtPoint(document, initial_x + 500, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_Z_SCORE", null));
                        ShowTextAtPoint(document, initial_x + 600, values_header_y, _translations.LocalizedString("MANUAL_ENTRY_CENTILE", null));
                    }

                    // Row j is drawn at 125 + 15j, with no page break: for example row 11 lands at
                    // y 290, the same line as the chart captions below.
                    var values_row_height = 15;
                    var values_line_width = 4;
                    var count = data.Count;

                    document.SetLineWidth(1);

                    for (int j = 0; j < count; j++)
                    {
                        if (_type == ApplicationType.Fetal)
                        {
                            ShowTextAtPoint(document, initial_x, initial_y_plus_header + j * values_row_height, GetMeasureValue(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 180, initial_y_plus_header + j * values_row_height, GetAgeValue(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 400, initial_y_plus_header + j * values_row_height, GetMeasureZScore(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 500, initial_y_plus_header + j * values_row_height, GetMeasureCentile(types[i], data[j]));

                            // Each rule sits 4 points below the header line plus 15 per row, so
                            // for j = 0 it is drawn at y 114, between the header at 110 and the
                            // first row at 125; fetal rules are 600 wide, the others 700.
                            if (j < count)
                            {
                                document.FillRect(new CGRect(initial_x, values_header_y + j * values_row_height + values_line_width, 600, 1));
                            }
                        }
                        else
                        {
                            ShowTextAtPoint(document, initial_x, initial_y_plus_header + j * values_row_height, GetMeasureValue(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 180, initial_y_plus_header + j * values_row_height, GetSexValue(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 280, initial_y_plus_header + j * values_row_height, GetAgeValue(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 500, initial_y_plus_header + j * values_row_height, GetMeasureZScore(types[i], data[j]));
                            ShowTextAtPoint(document, initial_x + 600, initial_y_plus_header + j * values_row_height, GetMeasureCentile(types[i], data[j]));

                            if (j < count)
                            {
                                document.FillRect(new CGRect(initial_x, values_header_y + j * values_row_height + values_line_width, 700, 1));
                            }
                        }
                    }

                    // Both charts sit at y 300 side by side, z-score on the left at x 50 and
                    // centile on the right at x 420, each 370 wide, with a caption just above at y
                    // 290.
                    DrawChart(url.Path, document, zscoreModels[i], 50, 300);
                    ShowTextAtPoint(document, 50, 290, _translations.LocalizedString("MANUAL_ENTRY_Z_SCORE", null));

                    DrawChart(url.Path, document, centileModels[i], 420, 300);
                    ShowTextAtPoint(document, 420, 290, _translations.LocalizedString("MANUAL_ENTRY_CENTILE", null));

                    document.EndPage();
                }

                // Flushing and closing before the shell open ensures the viewer receives a
                // complete file.
                document.Flush();
                document.Close();

                // With UseShellExecute the saved PDF opens in whatever application the system
                // associates with the file.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url.Path) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Draws a string at a point through CoreText using the context's fill color; it relies on
        /// the flipped text matrix set at the start of each page in Export.
        /// </summary>
        private void ShowTextAtPoint(CGContextPDF document, int x, int y, string text)
        {
            document.TextPosition = new CGPoint(x, y);

            // The CTLine is disposed as soon as it is drawn; the attributed string sets no font,
            // only the color-from-context attribute.
            using (CTLine line = new CTLine(new NSAttributedString(text, new CTStringAttributes() { ForegroundColorFromContext = true })))
            {
                line.Draw(document);
            }
        }

        /// <summary>
        /// Fetal and Preterm each replace the size-at-birth default; any other application type
        /// keeps it.
        /// </summary>
        private string GetTitle()
        {
            // The size-at-birth title is the default. Fetal and Preterm types override it.
            var title = "International Standards for Size at Birth";

            if (_type == ApplicationType.Fetal)
            {
                title = "International Standards for Fetal Growth";
            }

            if (_type == ApplicationType.Preterm)
            {
                title = "International Postnatal Growth Standards for Preterm Infants";
            }

            return title;
        }

        /// <summary>
        /// Renders an OxyPlot model into a 370 by 300 box whose top-left corner is at (x, y) in the
        /// page's top-down coordinates.
        /// </summary>
        private void DrawChart(string path, CGContextPDF context, PlotModel plotModel, int x, int y)
        {
            // The temporary chart file takes the export path with ".pdf" replaced, so
            // "/Users/x/Export.pdf" gives "/Users/x/Export_chart.pdf"; FileMode.Create overwrites
            // any file already there.
            string chartPath = path.Replace(".pdf", "_chart.pdf");

            using (var stream = new System.IO.FileStream(chartPath, System.IO.FileMode.Create))
            {
                // The plot is exported at the same 370 by 300 size as the target box, so the
                // drawing transform only has to move it, not resize it.
                PdfExporter.Export(plotModel, stream, 370, 300);
            }

            using (var file = CGPDFDocument.FromFile(chartPath))
            {
                using (var page = file.GetPage(1))
                {
                    context.SaveState();
                    // Maps the chart's crop box onto the target rectangle, then the translate and
                    // scale flip the chart upright again, because the page transform already
                    // flipped y to run downward.
                    context.ConcatCTM(page.GetDrawingTransform(CGPDFBox.Crop, new CGRect(x, y, 370, 300), 0, true));
                    context.TranslateCTM(0, 300);
                    context.ScaleCTM(1, -1);
                    context.DrawPDFPage(page);
                    // Restoring the state stops the chart transforms from affecting the text and
                    // charts drawn after it on the same page.
                    context.RestoreState();
                }

                // The temporary file is removed after its page has been drawn into the report, so
                // one path serves both charts in turn.
                System.IO.File.Delete(chartPath);
            }
        }

        /// <summary>
        /// Gives the localized column heading for a measure; a graph type not listed returns an
        /// empty string.
        /// </summary>
        private string GetChartTitle(GraphType measure)
        {
            string text = string.Empty;

            switch (measure)
            {
                case GraphType.Weight:
                    text = _translations.LocalizedString("MANUAL_ENTRY_WEIGHT", null);
                    break;
                case GraphType.Length:
                    text = _translations.LocalizedString("MANUAL_ENTRY_LENGTH", null);
                    break;
                case GraphType.HeadCircumference:
                    // Fetal head circumference uses its own label key, matching the millimetre
                    // unit picked in GetMeasureValue.
                    text = _type == ApplicationType.Fetal ? _translations.LocalizedString("MANUAL_ENTRY_FHC", null) : _translations.LocalizedString("MANUAL_ENTRY_HC", null);
                    break;
                case GraphType.BiparietalDiameter:
                    text = _translations.LocalizedString("MANUAL_ENTRY_BPD", null);
                    break;
                case GraphType.OccipitofrontalDiameter:
                    text = _translations.LocalizedString("MANUAL_ENTRY_OFD", null);
                    break;
                case GraphType.AbdominalCircumference:
                    text = _translations.LocalizedString("MANUAL_ENTRY_AC", null);
                    break;
                case GraphType.FemurLength:
                    text = _translations.LocalizedString("MANUAL_ENTRY_FL", null);
                    break;
            }

            return text;
        }

        private string GetSexValue(GraphType measure, BatchResultRow batchResultRow)
        {
            // Male and Female map to localized words; any other gender value prints "N/A".
            return batchResultRow.Gender == Gender.Male ? _translations.LocalizedString("MANUAL_ENTRY_MALE", null) : batchResultRow.Gender == Gender.Female ? _translations.LocalizedString("MANUAL_ENTRY_FEMALE", null) : "N/A";
        }

        /// <summary>
        /// Splits an age counted in days into weeks and leftover days, for example 275 gives "39 +
        /// 2".
        /// </summary>
        private string GetAgeValue(GraphType measure, BatchResultRow batchResultRow)
        {
            int? weeks = batchResultRow.Age / 7;
            int? days = batchResultRow.Age % 7;
            return string.Format("{0} + {1}", weeks, days);
        }

        /// <summary>
        /// Values are printed with default formatting plus a unit, for example a weight of 3.25
        /// gives "3.25 kg"; an unlisted graph type gives an empty string.
        /// </summary>
        private string GetMeasureValue(GraphType measure, BatchResultRow batchResultRow)
        {
            string text = string.Empty;

            switch (measure)
            {
                case GraphType.Weight:
                    text = string.Format("{0} kg", batchResultRow.Weight);
                    break;
                case GraphType.Length:
                    text = string.Format("{0} cm", batchResultRow.Length);
                    break;
                case GraphType.HeadCircumference:
                    // Head circumference is shown in millimetres for fetal reports and in
                    // centimetres otherwise.
                    string extension = _type == ApplicationType.Fetal ? "mm" : "cm";
                    text = string.Format("{0} {1}", batchResultRow.HeadCircumference, extension);
                    break;
                case GraphType.BiparietalDiameter:
                    text = string.Format("{0} mm", batchResultRow.BiparietalDiameter);
                    break;
                case GraphType.OccipitofrontalDiameter:
                    text = string.Format("{0} mm", batchResultRow.OccipitofrontalDiameter);
                    break;
                case GraphType.AbdominalCircumference:
                    text = string.Format("{0} mm", batchResultRow.AbdominalCircumference);
                    break;
                case GraphType.FemurLength:
                    text = string.Format("{0} mm", batchResultRow.FemurLength);
                    break;
            }

            return text;
        }

        /// <summary>
        /// Centiles are printed with two decimals using the current culture, so 50.126 gives
        /// "50.13"; an unlisted graph type gives an empty string.
        /// </summary>
        private string GetMeasureCentile(GraphType measure, BatchResultRow batchResultRow)
        {
            string centile = string.Empty;

            switch (measure)
            {
                case GraphType.Weight:
                    centile = string.Format("{0:N2}", batchResultRow.WeightCentile);
                    break;
                case GraphType.Length:
                    centile = string.Format("{0:N2}", batchResultRow.LengthCentile);
                    break;
                case GraphType.HeadCircumference:
                    centile = string.Format("{0:N2}", batchResultRow.HeadCircumferenceCentile);
                    break;
                case GraphType.BiparietalDiameter:
                    centile = string.Format("{0:N2}", batchResultRow.BiparietalDiameterCentile);
                    break;
                case GraphType.OccipitofrontalDiameter:
                    centile = string.Format("{0:N2}", batchResultRow.OccipitofrontalDiameterCentile);
                    break;
                case GraphType.AbdominalCircumference:
                    centile = string.Format("{0:N2}", batchResultRow.AbdominalCircumferenceCentile);
                    break;
                case GraphType.FemurLength:
                    centile = string.Format("{0:N2}", batchResultRow.FemurLengthCentile);
                    break;
            }

            return centile;
        }

        /// <summary>
        /// Z-scores are printed with four decimals using the current culture, so -1.23456 gives
        /// "-1.2346"; an unlisted graph type gives an empty string.
        /// </summary>
        private string GetMeasureZScore(GraphType measure, BatchResultRow batchResultRow)
        {
            string score = string.Empty;

            switch (measure)
            {
                case GraphType.Weight:
                    score = string.Format("{0:N4}", batchResultRow.WeightZScore);
                    break;
                case GraphType.Length:
                    score = string.Format("{0:N4}", batchResultRow.LengthZScore);
                    break;
                case GraphType.HeadCircumference:
                    score = string.Format("{0:N4}", batchResultRow.HeadCircumferenceZScore);
                    break;
                case GraphType.BiparietalDiameter:
                    score = string.Format("{0:N4}", batchResultRow.BiparietalDiameterZScore);
                    break;
                case GraphType.OccipitofrontalDiameter:
                    score = string.Format("{0:N4}", batchResultRow.OccipitofrontalDiameterZScore);
                    break;
                case GraphType.AbdominalCircumference:
                    score = string.Format("{0:N4}", batchResultRow.AbdominalCircumferenceZScore);
                    break;
                case GraphType.FemurLength:
                    score = string.Format("{0:N4}", batchResultRow.FemurLengthZScore);
                    break;
            }

            return score;
        }
    }
}
