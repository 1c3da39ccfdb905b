/*
 * Fills the comparison pane with stacked charts. AwakeFromNib runs every stored row through the
 * compute service that the service provider picks for that row's gestational week and the
 * application type. One ModelBuilder then makes a plot model per measure from those results and
 * the repository's second item. The constructor only keeps its four arguments, so nothing is
 * computed before the nib wakes. The View cast throws unless the nib's root view is a GraphView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Alterix.Reporting;

namespace Dravelio
{
	/// <summary>
	/// Right pane that compares the entered sets with the standards: one centile chart per measure,
	/// stacked in the GraphView, with a point per set at its age.
	/// </summary>
	[Register ("GraphViewController")]
	public class GraphViewController : NSViewController
	{
		Gender gender;
		List<DataRow> data;
		IRepositoryProvider repositoryProvider;
		Alterix.Common.PCL.Services.IServiceProvider serviceProvider;

		public GraphViewController (Gender gender, List<DataRow> data, IRepositoryProvider repositoryProvider, Alterix.Common.PCL.Services.IServiceProvider serviceProvider) : base ("GraphView", NSBundle.MainBundle)
		{
			this.gender = gender;
			this.data = data;
			this.repositoryProvider = repositoryProvider;
			this.serviceProvider = serviceProvider;
		}

		//strongly typed view accessor
		public new GraphView View {
			get {
				return (GraphView)base.View;
			}
		}

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

			var rows = data.Select (row => serviceProvider.GetComputeService (row.GestationalWeek, AppDelegate.APPLICATION_TYPE).Compute (row)).ToList ();
			var repository = repositoryProvider.GetRepository (AppDelegate.APPLICATION_TYPE).Item2;
			var modelBuilder = new ModelBuilder (LanguageHelper.Bundle, false, AppDelegate.APPLICATION_TYPE);

			// Fetal gives five measures and any other application type gives three; the list order
			// is the chart order.
			var graphTypes = AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal
				? new List<GraphType> { GraphType.HeadCircumference, GraphType.BiparietalDiameter, GraphType.OccipitofrontalDiameter, GraphType.AbdominalCircumference, GraphType.FemurLength }
				: new List<GraphType> { GraphType.Weight, GraphType.Length, GraphType.HeadCircumference };

			var height = View.Bounds.Height / graphTypes.Count;
			for (int i = 0; i < graphTypes.Count; i++) {
				var plotView = new CustomPlotView ();
				plotView.Model = modelBuilder.Build (gender, graphTypes [i], rows, false, repository, null);
				// Each chart gets an equal share of the height. In a 600-high view with three
				// measures each chart is 200 high, chart 0 gets y 400 and chart 2 gets y 0, so in
				// an unflipped view the first measure is on top.
				plotView.Frame = new CGRect (0, View.Bounds.Height - (i + 1) * height, View.Bounds.Width, height);
				View.AddSubview (plotView);
			}
		}
	}
}
