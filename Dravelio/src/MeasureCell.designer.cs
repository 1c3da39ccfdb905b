using Foundation;

namespace Dravelio
{
	[Register ("MeasureCell")]
	partial class MeasureCell
	{
		[Outlet]
		AppKit.NSButton buttonRemove { get; set; }

		[Outlet]
		AppKit.NSComboBox comboDay { get; set; }

		[Outlet]
		AppKit.NSComboBox comboWeek { get; set; }

		[Outlet]
		AppKit.NSTextField labelAbdominalCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField labelBiparietalDiameter { get; set; }

		[Outlet]
		AppKit.NSTextField labelDay { get; set; }

		[Outlet]
		AppKit.NSTextField labelFemurLength { get; set; }

		[Outlet]
		AppKit.NSTextField labelHeadCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField labelLength { get; set; }

		[Outlet]
		AppKit.NSTextField labelOccipitofrontalCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField labelWeek { get; set; }

		[Outlet]
		AppKit.NSTextField labelWeight { get; set; }

		[Outlet]
		AppKit.NSTextField txtAbdominalCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField txtBiparietalDiameter { get; set; }

		[Outlet]
		AppKit.NSTextField txtFemurLength { get; set; }

		[Outlet]
		AppKit.NSTextField txtHeadCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField txtLength { get; set; }

		[Outlet]
		AppKit.NSTextField txtOccipitofrontalCircumference { get; set; }

		[Outlet]
		AppKit.NSTextField txtWeight { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (buttonRemove != null) {
				buttonRemove.Dispose ();
				buttonRemove = null;
			}

			if (comboDay != null) {
				comboDay.Dispose ();
				comboDay = null;
			}

			if (comboWeek != null) {
				comboWeek.Dispose ();
				comboWeek = null;
			}

			if (labelAbdominalCircumference != null) {
				labelAbdominalCircumference.Dispose ();
				labelAbdominalCircumference = null;
			}

			if (labelBiparietalDiameter != null) {
				labelBiparietalDiameter.Dispose ();
				labelBiparietalDiameter = null;
			}

			if (labelDay != null) {
				labelDay.Dispose ();
				labelDay = null;
			}

			if (labelFemurLength != null) {
				labelFemurLength.Dispose ();
				labelFemurLength = null;
			}

			if (labelHeadCircumference != null) {
				labelHeadCircumference.Dispose ();
				labelHeadCircumference = null;
			}

			if (labelOccipitofrontalCircumference != null) {
				labelOccipitofrontalCircumference.Dispose ();
				labelOccipitofrontalCircumference = null;
			}

			if (labelWeek != null) {
				labelWeek.Dispose ();
				labelWeek = null;
			}

			if (txtAbdominalCircumference != null) {
				txtAbdominalCircumference.Dispose ();
				txtAbdominalCircumference = null;
			}

			if (txtBiparietalDiameter != null) {
				txtBiparietalDiameter.Dispose ();
				txtBiparietalDiameter = null;
			}

			if (txtFemurLength != null) {
				txtFemurLength.Dispose ();
				txtFemurLength = null;
			}

			if (txtHeadCircumference != null) {
				txtHeadCircumference.Dispose ();
				txtHeadCircumference = null;
			}

			if (txtOccipitofrontalCircumference != null) {
				txtOccipitofrontalCircumference.Dispose ();
				txtOccipitofrontalCircumference = null;
			}

			if (labelLength != null) {
				labelLength.Dispose ();
				labelLength = null;
			}

			if (labelWeight != null) {
				labelWeight.Dispose ();
				labelWeight = null;
			}

			if (txtLength != null) {
				txtLength.Dispose ();
				txtLength = null;
			}

			if (txtWeight != null) {
				txtWeight.Dispose ();
				txtWeight = null;
			}
		}
	}
}
