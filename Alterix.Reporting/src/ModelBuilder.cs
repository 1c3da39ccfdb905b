/*
 * Builds OxyPlot growth charts that lay reference curves for one measurement type next to a
 * child's own values. Both Build overloads share the same steps: an X axis labelled in sevenths, a
 * Y axis titled by GetYAxisName, and the standard curves from GetStandardSeries, which fetches
 * boys' or girls' tables from the passed IRepository. The single-row overload marks the value with
 * a point and crosshair annotations. The list overload adds one marker-only series and can attach
 * a mouse handler. The constructor's application type sets the Preterm Y ranges, the head
 * circumference label and how many percentile curves appear. The export flag sets tick spacing and
 * curve font size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Foundation;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Alterix.Reporting
{
    /// <summary>
    /// Keeps no per-chart state. Each Build call makes a new PlotModel from the constructor
    /// settings and the arguments, so one builder can serve many charts.
    /// </summary>
    public class ModelBuilder
    {


        /// <summary>
        /// Three things depend on this value: Preterm gets fixed Y ranges and its own head
        /// circumference title, and only All shows the 5th and 95th percentile curves.
        /// </summary>
        private ApplicationType _applicationType;

        /// <summary>
        /// Every visible label except the percentile names and z-score signs comes from this bundle
        /// through LocalizedString with a null table.
        /// </summary>
        private NSBundle _translations;

        /// <summary>
        /// When true, X ticks are coarser (major 14, minor 7 instead of 7 and 1) and curve labels
        /// use font size 7 instead of 12.
        /// </summary>
        private bool _isForExport;

        /// <summary>
        /// These defaults colour the curves in matching pairs around the median, with black for the
        /// outer pair. Only the second constructor replaces them.
        /// </summary>
        private OxyColor _red = OxyColor.Parse("#990000");

        private OxyColor _orange = OxyColor.Parse("#FFFFA20E");

        private OxyColor _green = OxyColor.Parse("#006600");
        
        /// <summary>
        /// Keeps the default red, orange and green. The default type All gives the full set of
        /// seven percentile curves.
        /// </summary>
        public ModelBuilder(NSBundle translations, bool isForExport, ApplicationType type = ApplicationType.All)
        {
            _isForExport = isForExport;
            _applicationType = type;
            _translations = translations;
        }

        /// <summary>
        /// Same as the first constructor, but with caller-chosen colours for the inner curve pairs
        /// and the median. The outer pair stays black.
        /// </summary>
        public ModelBuilder(NSBundle translations, bool isForExport, OxyColor red, OxyColor orange,  OxyColor green, ApplicationType type = ApplicationType.All)
        {
            _isForExport = isForExport;
            _red = red;
            _orange = orange;
            _green = green;

            _applicationType = type;

            _translations = translations;
        }

        /// <summary>
        /// Single-measurement chart with the gestational-age X title. The value is drawn as
        /// annotations, not as a series, so it is not part of the series list. Unlike the list
        /// overload, the Y axis has no fixed range even under Preterm. GetAnnotations here throws
        /// for any type other than Length, Weight and HeadCircumference.
        /// </summary>
        public PlotModel Build(Gender gender, GraphType type, BatchResultRow data, bool isZScore, IRepository repository)
        {
            var model = new PlotModel { PlotAreaBorderThickness = new OxyThickness(0), TitleFont = "Arial", TitleFontSize = 15, IsLegendVisible = false};

            // create X Axis
            var gaAxis = new LinearAxis { Position = AxisPosition.Bottom, Title = _translations.LocalizedString("MANUAL_ENTRY_GA_GRAPH", null), MinimumPadding = 0.1, MaximumPadding = 0.1, AxislineStyle = LineStyle.Solid, MajorStep = _isForExport ? 14 : 7, MinorStep = _isForExport ? 7 : 1};
            // Shows each tick value divided by 7. A value of 280 is labelled "40", and 14 shows as
            // "2". With a major step of 7, each major tick falls on a whole labelled number.
            gaAxis.LabelFormatter = (value) => { return string.Format("{0}", value/7.0); };
            model.Axes.Add(gaAxis);

            // create Y Axis
            var yAxis = new LinearAxis {Title = GetYAxisName(type), MinimumPadding = 0.1, MaximumPadding = 0.1, AxislineStyle = LineStyle.Solid};
            // No Minimum or Maximum is set, so OxyPlot fits this axis to the curves and the
            // annotation, with 10% padding on each side.
            model.Axes.Add(yAxis);

            // add standard curves
            foreach (var standardMesure in GetStandardSeries(gender, type, isZScore, repository))
                model.Series.Add(standardMesure);

            //add elements
            foreach (var annotation in GetAnnotations(data, type))
                model.Annotations.Add(annotation);

            // The chart title is the same localized string as the Y axis title.
            model.Title = GetYAxisName(type);
            return model;
        }

        /// <summary>
        /// Chart of many measurements over time, with the X title taken from the PMA key. The
        /// measurement series is added after the standard curves, so OxyPlot draws it on top of
        /// them. The optional handler receives mouse-down events on that series only.
        /// </summary>
        public PlotModel Build(Gender gender, GraphType type, List<BatchResultRow> data, bool isZScore, IRepository repository, EventHandler<OxyMouseDownEventArgs> handler = null)
        {
            var model = new PlotModel { PlotAreaBorderThickness = new OxyThickness(0), TitleFont = "Arial", TitleFontSize = 15, IsLegendVisible = false};

            // create X Axis
            var gaAxis = new LinearAxis { Position = AxisPosition.Bottom, Title = _translations.LocalizedString("MANUAL_ENTRY_PMA_GRAPH", null), MinimumPadding = 0.1, MaximumPadding = 0.1, AxislineStyle = LineStyle.Solid, MajorStep = _isForExport ? 14 : 7, MinorStep = _isForExport ? 7 : 1};
            gaAxis.LabelFormatter = (value) => { return string.Format("{0}", value/7.0); };
            model.Axes.Add(gaAxis);

            // create Y Axis
            var yAxis = new LinearAxis {Title = GetYAxisName(type), MinimumPadding = 0.1, MaximumPadding = 0.1, AxislineStyle = LineStyle.Solid, Minimum = GetYAxisMin(type), Maximum = GetYAxisMax(type)};
            // GetYAxisMin runs before GetYAxisMax and before any series is fetched. Under Preterm,
            // an unsupported type throws at this point, before the repository is queried.
            model.Axes.Add(yAxis);

            // add standard curves
            foreach (var standardMesure in GetStandardSeries(gender, type, isZScore, repository))
                model.Series.Add(standardMesure);

            //add elements
            foreach (var annotation in GetAnnotations(data, type, handler))
                model.Series.Add(annotation);

            model.Title = GetYAxisName(type);

            return model;
        }
        /// <summary>
        /// Also public so callers can reuse the same localized title. It is called for the Y axis,
        /// the model title and the list overload's measurement series.
        /// </summary>
        public string GetYAxisName(GraphType graphType)
        {
            switch (graphType)
            {
                case GraphType.Weight:
                    return _translations.LocalizedString("MANUAL_ENTRY_WEIGHT_GRAPH", null);
                case GraphType.Length:
                    return _translations.LocalizedString("MANUAL_ENTRY_LENGTH_GRAPH", null);
                case GraphType.HeadCircumference:
                    // The Preterm build uses its own head circumference label; every other
                    // application type shares the same one.
                    return _applicationType == ApplicationType.Preterm ? _translations.LocalizedString("MANUAL_ENTRY_FHC_GRAPH", null) : _translations.LocalizedString("MANUAL_ENTRY_HC_GRAPH",null);
                case GraphType.BiparietalDiameter:
                    return _translations.LocalizedString("MANUAL_ENTRY_BPD_GRAPH", null);
                case GraphType.OccipitofrontalDiameter:
                    return _translations.LocalizedString("MANUAL_ENTRY_OFD_GRAPH", null);
                case GraphType.AbdominalCircumference:
                    return _translations.LocalizedString("MANUAL_ENTRY_AC_GRAPH", null);
                case GraphType.FemurLength:
                    return _translations.LocalizedString("MANUAL_ENTRY_FL_GRAPH", null);
                // Any enum value not listed above, including a numeric value cast to GraphType,
                // throws rather than yielding an empty title.
                default:
                    throw new ArgumentOutOfRangeException("graphType");
            }
        }

        private double GetYAxisMin(GraphType graphType)
        {
            // Fixed Y ranges only apply to Preterm. Any other application type returns NaN, which
            // leaves OxyPlot to scale the axis from the data and padding.
            if (_applicationType == ApplicationType.Preterm)
            {
                switch (graphType)
                 {
                    case GraphType.Length:
                        return 20;
                case GraphType.Weight:
                        return 0;
                    case GraphType.HeadCircumference:
                        return 15;
                    // Under Preterm only Length, Weight and HeadCircumference have ranges. Building
                    // the list chart under Preterm for any other type throws here before any series
                    // are added.
                    default:
                        throw new ArgumentOutOfRangeException("graphType");
            }

            }
            return double.NaN;
        }

        /// <summary>
        /// Mirrors GetYAxisMin: Preterm gives a fixed upper bound per type, and other application
        /// types give NaN for automatic scaling.
        /// </summary>
        private double GetYAxisMax(GraphType graphType)
        {
            if (_applicationType == ApplicationType.Preterm)
            {
                switch (graphType)
                {
                    case GraphType.Length:
                        return 80;
                    case GraphType.Weight:
                        // Weight gets a fixed lower bound of 0 but an open upper bound, so the top
                        // of the axis follows the data.
                        return double.NaN;
                    case GraphType.HeadCircumference:
                        return 50;
                    default:
                        throw new ArgumentOutOfRangeException("graphType");
                }

            }
            return double.NaN;
        }

        /// <summary>
        /// Returns the reference curves in order from lowest to highest. Each curve's dataIndex
        /// points to the column in the table rows that holds its values.
        /// </summary>
        private IEnumerable<Series> GetStandardSeries(Gender gender, GraphType graphType, bool isZScore, IRepository repository)
        {

            var results = new List<Series>();
            if (isZScore)
            {
                var zScores = GetZScores(gender, graphType, repository);
                // The z-score path always builds seven curves, using columns 0 through 6 with -3
                // at column 0 and +3 at column 6, whatever the application type.
                results.Add(GetZScoreSerie("-3", 0, zScores, OxyColors.Black));
                results.Add(GetZScoreSerie("-2", 1, zScores, _red));
                results.Add(GetZScoreSerie("-1", 2, zScores, _orange));
                results.Add(GetZScoreSerie(_translations.LocalizedString("GRAPH_MEDIAN", null), 3, zScores, _green));
                results.Add(GetZScoreSerie("+1", 4, zScores, _orange));
                results.Add(GetZScoreSerie("+2", 5, zScores, _red));
                results.Add(GetZScoreSerie("+3", 6, zScores, OxyColors.Black));
            }
            else
            {
                var standardMeasures = GetStandardMeasures(gender, graphType, repository);
                // In the percentile path, the column numbers do not shift when curves are skipped.
                // For example, under Preterm the curves use columns 0, 2, 3, 4 and 6, giving five
                // lines.
                results.Add(GetSerie("3rd", 0, standardMeasures, OxyColors.Black));
                // Only the All type adds the 5th and 95th curves. Any other application type
                // leaves them out.
                if (_applicationType == ApplicationType.All)
                {
                    results.Add(GetSerie("5th", 1, standardMeasures, _red));
                }
                results.Add(GetSerie("10th", 2, standardMeasures, _orange));
                results.Add(GetSerie("50th", 3, standardMeasures, _green));
                results.Add(GetSerie("90th", 4, standardMeasures, _orange));
                if (_applicationType == ApplicationType.All)
                {
                    results.Add(GetSerie("95th", 5, standardMeasures, _red));
                }
                results.Add(GetSerie("97th", 6, standardMeasures, OxyColors.Black));
            }
            return results;
        }

        /// <summary>
        /// Builds a point at the measurement plus a vertical and a horizontal line through it,
        /// which OxyPlot draws across the whole plot area.
        /// </summary>
        private IEnumerable<Annotation> GetAnnotations(BatchResultRow data, GraphType graphType)
        {
            // Age is read with .Value, so a row without an age throws InvalidOperationException
            // before anything is added.
            var pointAnnotation = new PointAnnotation { X = data.Age.Value, Shape = MarkerType.Circle, Fill = OxyColors.DarkTurquoise};
            switch (graphType)
            {
                case GraphType.Length:
                    // A missing measurement becomes 0 through GetValueOrDefault, so the point and
                    // horizontal line sit on zero instead of being left out.
                    pointAnnotation.Y = data.Length.GetValueOrDefault();
                    break;
                case GraphType.Weight:
                    pointAnnotation.Y = data.Weight.GetValueOrDefault();
                    break;
                case GraphType.HeadCircumference:
                    pointAnnotation.Y = data.HeadCircumference.GetValueOrDefault();
                    break;
                // Only the three types above are supported for a single row. The fetal types reach
                // this throw.
                default:
                    throw new ArgumentOutOfRangeException("graphType");
            }
            
            // A vertical LineAnnotation uses only X and a horizontal one uses only Y, so together
            // they cross at the point.
            var verticalLine = new LineAnnotation() { Type = LineAnnotationType.Vertical, X = pointAnnotation.X};
            var horizontalLine = new LineAnnotation() { Type = LineAnnotationType.Horizontal, Y = pointAnnotation.Y};
            return new Annotation[] { pointAnnotation, verticalLine, horizontalLine };
        }

        /// <summary>
        /// Builds one LineSeries holding one point per row, in list order, with X from Age and Y
        /// from the field that matches the graph type.
        /// </summary>
        private IEnumerable<Series> GetAnnotations(List<BatchResultRow> data, GraphType graphType, EventHandler<OxyMouseDownEventArgs> handler)
        {
            // A stroke thickness of 0 hides the connecting line, so only the circular markers
            // show. TrackerKey names which tracker definition a hosting view uses when this series
            // is hit.
            var lines = new LineSeries{Title = GetYAxisName(graphType), StrokeThickness = 0, LineLegendPosition = LineLegendPosition.None, 
                MarkerFill = OxyColors.DarkTurquoise, MarkerStroke = OxyColors.DarkTurquoise, MarkerType = MarkerType.Circle, TrackerKey = "Calculations",
                MarkerSize = 5
            };
          
            // Rows without an age throw here through .Value. Rows with a missing measurement are
            // plotted at 0, as in the single-row overload.
            foreach(BatchResultRow row in data)
            {
                // There is no default case, so an unlisted graph type adds no points and the
                // series stays empty instead of throwing.
                switch (graphType)
                {
                    case GraphType.Weight:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.Weight.GetValueOrDefault()));
                        break;
                    case GraphType.Length:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.Length.GetValueOrDefault()));
                        break;
                    case GraphType.HeadCircumference:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.HeadCircumference.GetValueOrDefault()));
                        break;
                    case GraphType.BiparietalDiameter:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.BiparietalDiameter.GetValueOrDefault()));
                        break;
                    case GraphType.OccipitofrontalDiameter:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.OccipitofrontalDiameter.GetValueOrDefault()));
                        break;
                    case GraphType.AbdominalCircumference:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.AbdominalCircumference.GetValueOrDefault()));
                        break;
                    case GraphType.FemurLength:
                        lines.Points.Add(new DataPoint(row.Age.Value, row.FemurLength.GetValueOrDefault()));
                        break;
                }
            }

            // With no handler, the series gets no mouse-down subscription, and clicks on it are
            // left to OxyPlot's default handling.
            if (handler != null)
            {
                lines.MouseDown += handler;
            }

            return new Series[] {lines};
        }

        /// <summary>
        /// Chooses the percentile table by graph type. The Gender split is handled in the helper
        /// called for that type.
        /// </summary>
        private List<StandardMeasure> GetStandardMeasures(Gender gender, GraphType graphType, IRepository repository)
        {
            switch (graphType)
            {
                case GraphType.Length:
                    return GetLengthMeasures(gender, repository);
                case GraphType.Weight:
                    return GetBirthWeightMeasures(gender, repository);
                case GraphType.HeadCircumference:
                    return GetHeadCircumferenceMeasures(gender, repository);
                case GraphType.BiparietalDiameter:
                    return GetBiparietalDiameterMeasures(gender, repository);
                case GraphType.OccipitofrontalDiameter:
                    return GetOccipitofrontalDiameterMeasures(gender, repository);
                case GraphType.AbdominalCircumference:
                    return GetAbdominalCircumferenceMeasures(gender, repository);
                case GraphType.FemurLength:
                    return GetFemurLengthMeasures(gender, repository);
                default:
                    throw new ArgumentOutOfRangeException("graphType");
            }
        }

        /// <summary>
        /// Same dispatch as GetStandardMeasures, but for z-score tables. Both accept all seven
        /// graph types.
        /// </summary>
        private List<ZScore> GetZScores(Gender gender, GraphType graphType, IRepository repository)
        {
            switch (graphType)
            {
                case GraphType.Length:
                    return GetLengthZScores(gender, repository);
                case GraphType.Weight:
                    return GetBirthWeightZScores(gender, repository);
                case GraphType.HeadCircumference:
                    return GetHeadCircumferenceZScores(gender, repository);
                case GraphType.BiparietalDiameter:
                    return GetBiparietalDiameterZScores(gender, repository);
                case GraphType.OccipitofrontalDiameter:
                    return GetOccipitofrontalDiameterZScores(gender, repository);
                case GraphType.AbdominalCircumference:
                    return GetAbdominalCircumferenceZScores(gender, repository);
                case GraphType.FemurLength:
                    return GetFemurLengthZScores(gender, repository);
                default:
                    throw new ArgumentOutOfRangeException("graphType");
            }
        }

        /// <summary>
        /// Builds one reference curve from one column of each table row, taking X from the row's
        /// Age. The tracker shows series title, X value and Y axis title with Y value. Its X label
        /// always comes from the gestational-age key, even in the list chart.
        /// </summary>
        private LineSeries GetSerie(string name, int dataIndex, IEnumerable<StandardMeasure> values, OxyColor color)
        {
            var resourceKey = "MANUAL_ENTRY_GA_GRAPH";
            var series = new LineSeries
            {
                Title = name,
                Color = color,
                StrokeThickness = 2,
                FontSize = _isForExport ? 7 : 12,
                LineLegendPosition = LineLegendPosition.End,
                TrackerFormatString = "{0} "+ System.Environment.NewLine + _translations.LocalizedString(resourceKey, null) + ": {2} " + System.Environment.NewLine + "{3}: {4} "
            };
            // Each row's Data must have an entry at every column used, up to 6. Each entry is cast
            // to double for DataPoint.
            series.Points.AddRange(values.Select(row => new DataPoint(row.Age, (double)row.Data[dataIndex])));
            return series;
        }

        /// <summary>
        /// Same as GetSerie, but reads rows of type ZScore. The styling and tracker text are
        /// identical, so percentile and z-score charts look the same.
        /// </summary>
        private LineSeries GetZScoreSerie(string name, int dataIndex, IEnumerable<ZScore> values, OxyColor color)
        {
            var resourceKey = "MANUAL_ENTRY_GA_GRAPH";
            var series = new LineSeries
            {
                Title = name,
                Color = color,
                StrokeThickness = 2,
                FontSize = _isForExport ? 7 : 12,
                LineLegendPosition = LineLegendPosition.End,
                TrackerFormatString = "{0} " + System.Environment.NewLine + _translations.LocalizedString(resourceKey, null) + ": {2} " + System.Environment.NewLine + "{3}: {4} "
            };
            series.Points.AddRange(values.Select(row => new DataPoint(row.Age, (double)row.Data[dataIndex])));
            return series;
        }


        /// <summary>
        /// Any gender other than Male falls through to the girls' reference tables.
        /// </summary>
        private List<StandardMeasure> GetBirthWeightMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetBirthWeightStandardsBoys() : repository.GetBirthWeightStandardsGirls();
        }

        private List<StandardMeasure> GetLengthMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetLengthStandardsBoys() : repository.GetLengthStandardsGirls();
        }

        private List<StandardMeasure> GetHeadCircumferenceMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetHeadCircumferenceStandardsBoys() : repository.GetHeadCircumferenceStandardsGirls();
        }


        /// <summary>
        /// The fetal-measurement tables follow the same rule as the helpers above: Male selects the
        /// boys' table, and any other gender selects the girls' table.
        /// </summary>
        private List<StandardMeasure> GetBiparietalDiameterMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetBiparietalDiameterStandardsBoys() : repository.GetBiparietalDiameterStandardsGirls();
        }
        private List<StandardMeasure> GetOccipitofrontalDiameterMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetOccipitofrontalDiameterStandardsBoys() : repository.GetOccipitofrontalDiameterStandardsGirls();
        }
        private List<StandardMeasure> GetAbdominalCircumferenceMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetAbdominalCircumferenceStandardsBoys() : repository.GetAbdominalCircumferenceStandardsGirls();
        }
        private List<StandardMeasure> GetFemurLengthMeasures(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetFemurLengthStandardsBoys() : repository.GetFemurLengthStandardsGirls();
        }

        /// <summary>
        /// The z-score lookups use the same gender test as the percentile ones. This class caches
        /// nothing, so each chart build queries the repository again.
        /// </summary>
        private List<ZScore> GetBirthWeightZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetBirthWeightZScoresBoys() : repository.GetBirthWeightZScoresGirls();
        }

        private List<ZScore> GetLengthZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetLengthZScoresBoys() : repository.GetLengthZScoresGirls();
        }

        private List<ZScore> GetHeadCircumferenceZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetHeadCircumferenceZScoresBoys() : repository.GetHeadCircumferenceZScoresGirls();
        }

        private List<ZScore> GetBiparietalDiameterZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetBiparietalDiameterZScoresBoys() : repository.GetBiparietalDiameterZScoresGirls();
        }
        private List<ZScore> GetOccipitofrontalDiameterZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetOccipitofrontalDiameterZScoresBoys() : repository.GetOccipitofrontalDiameterZScoresGirls();
        }
        private List<ZScore> GetAbdominalCircumferenceZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetAbdominalCircumferenceZScoresBoys() : repository.GetAbdominalCircumferenceZScoresGirls();
        }
        private List<ZScore> GetFemurLengthZScores(Gender gender, IRepository repository)
        {
            return gender == Gender.Male ? repository.GetFemurLengthZScoresBoys() : repository.GetFemurLengthZScoresGirls();
        }
    }
}
