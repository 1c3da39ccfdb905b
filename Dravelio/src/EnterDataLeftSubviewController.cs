/*
 * Runs a manual-entry form for a newborn: sex, gestational age picked from segmented controls, and
 * length, weight and head circumference each entered in a text field paired with a stepper. Text
 * edits and stepper presses mirror each other, with the weight stepper holding the value in tenths
 * (stepper = weight × 10). Gestational weeks are spread over three segmented controls, and
 * choosing a segment in one clears the other two. The week total times seven, plus the chosen day,
 * gives the age in days. Labels are filled from translations on load and again each time the
 * language-changed notification arrives.
 */
using Foundation;
using AppKit;
using Alterix.Common.PCL.Models;
using System;
using Alterix.Common.PCL;

namespace Dravelio
{
    [Register("EnterDataLeftSubviewController")]
    public class EnterDataLeftSubviewController : NSViewController
    {
        #region Constructors

        // Called when created from unmanaged code
        public EnterDataLeftSubviewController(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        
        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public EnterDataLeftSubviewController(NSCoder coder) : base(coder)
        {
            Initialize();
        }
        
        // Call to load from the XIB/NIB file
        public EnterDataLeftSubviewController() : base("EnterDataLeftSubview", NSBundle.MainBundle)
        {
            Initialize();
        }
        
        // Shared initialization code
        void Initialize()
        {
        }

        #endregion

        //strongly typed view accessor
        public new EnterDataLeftSubview View
		{
			get
			{
				return (EnterDataLeftSubview)base.View;
			}
		}
        
        public override void AwakeFromNib()
		{
			base.AwakeFromNib();

            // Registers for the language-changed notification before the first UpdateLabels, so
            // the form shows translated text from the start and later language switches rerun
            // UpdateLabels through AppLanguageChanged.
            NSNotificationCenter.DefaultCenter.AddObserver(new NSString("com.b-i.oxford.Nortatro-osx.languageChanged"), AppLanguageChanged);

            UpdateLabels();
        }
        #region Actions

        [Export("sexSegmentedControlValueChanged:")]
        void SexSegmentedControlValueChanged(NSObject sender)
        {

        }

        [Export("weeksSegmentedControl1ValueChanged:")]
        void WeeksSegmentedControl1ValueChanged(NSObject sender)
        {
            // Setting SelectedSegment to -1 deselects the other two week controls, so
            // GestationalWeek sums only this control's label; otherwise an earlier pick of "2" in
            // another control plus "30" here would add up to 32.
            weeksSegmentedControl2.SelectedSegment = -1;
            weeksSegmentedControl3.SelectedSegment = -1;
        }

        [Export("weeksSegmentedControl2ValueChanged:")]
        void WeeksSegmentedControl2ValueChanged(NSObject sender)
        {
            weeksSegmentedControl1.SelectedSegment = -1;
            weeksSegmentedControl3.SelectedSegment = -1;
        }

        [Export("weeksSegmentedControl3ValueChanged:")]
        void WeeksSegmentedControl3ValueChanged(NSObject sender)
        {
            weeksSegmentedControl1.SelectedSegment = -1;
            weeksSegmentedControl2.SelectedSegment = -1;
        }

        [Export("daysSegmentedControlValueChanged:")]
        void DaysSegmentedControlValueChanged(NSObject sender)
        {

        }

        [Export("headStepperPressed:")]
        void HeadStepperPressed(NSObject sender)
        {
            NSStepper stepper = sender as NSStepper;
            // Copies the stepper's integer value into the field; the field-to-stepper direction is
            // handled in ControlTextDidChange.
            headTextField.IntValue = stepper.IntValue;
        }

        [Export("lengthStepperPressed:")]
        void LengthStepperPressed(NSObject sender)
        {
            NSStepper stepper = sender as NSStepper;
            lengthTextField.IntValue = stepper.IntValue;
        }

        [Export("weightStepperPressed:")]
        void WeightStepperPressed(NSObject sender)
        {
            NSStepper stepper = sender as NSStepper;
            // The weight stepper counts in tenths, so dividing by 10 gives one decimal place: a
            // stepper value of 35 shows 3.5 in the field.
            weightTextField.DoubleValue = stepper.DoubleValue / 10;
        }

        [Export("compareToStandardsButtonPressed:")]
        void CompareToStandardsButtonPressed(NSObject sender)
        {
            // GestationalAge calls GestationalWeek and GestationalDay itself, so all three values
            // come from the same current selections.
            int ga = GestationalAge();
            int gw = GestationalWeek();
            int gd = GestationalDay();

            // Segment 0 maps to "Male" and any other index, including -1 when nothing is selected,
            // maps to "Female"; the measurements are read as doubles straight from the text
            // fields.
            DataRow row = new DataRow()
            {
                Sex = sexSegmentedControl.SelectedSegment == 0 ? "Male" : "Female",
                HeadCircumference = headTextField.DoubleValue,
                Length = lengthTextField.DoubleValue,
                Weight = weightTextField.DoubleValue,
                GestationalDay = gd,
                GestationalWeek = gw,
                GestationalAge = ga
            };

            // Takes the first entry of the application's window list as the main window and
            // reaches its controller through WindowController.
            MainWindow win = NSApplication.SharedApplication.Windows[0] as MainWindow;
            MainWindowController controller = (MainWindowController)win.WindowController;
        }
        #endregion

        void AppLanguageChanged(NSNotification obj)
        {
            UpdateLabels();
        }

        void UpdateLabels()
        {
            // Segment 0 is the boy label and segment 1 the girl label, matching the index test
            // that sets Sex in CompareToStandardsButtonPressed.
            sexSegmentedControl.SetLabel(LanguageHelper.GetTranslation("MANUAL_ENTRY_BOY"), 0);
            sexSegmentedControl.SetLabel(LanguageHelper.GetTranslation("MANUAL_ENTRY_GIRL"), 1);

            compareButton.Title = LanguageHelper.GetTranslation("MANUAL_ENTRY_COMPARE_BTN");
            sexLabel.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_NEWBORN");
            lengthLabel.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_LENGTH");
            weightLabel.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_WEIGHT");
            headCircumferenceLabel.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_HC");
            ageLabel.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_GA");
        }

        int GestationalDay()
        {
            int gDay = 0;
            // The range check turns -1 (no selection) or an index past the last segment into day
            // 0; otherwise the segment's label text is parsed as the number, so day labels must be
            // plain integers for int.Parse to succeed.
            if (daysSegmentedControl.SelectedSegment >= 0 && daysSegmentedControl.SelectedSegment < daysSegmentedControl.SegmentCount)
            {
                gDay = int.Parse(daysSegmentedControl.GetLabel(daysSegmentedControl.SelectedSegment));
            }

            return gDay;
        }

        int GestationalWeek()
        {
            // Each week control contributes its selected label or 0, and the three are summed;
            // with control 2 showing "33" selected and the others cleared, the result is 0 + 33 +
            // 0 = 33.
            int week1 = 0;
            int week2 = 0;
            int week3 = 0;

            if (weeksSegmentedControl1.SelectedSegment >= 0 && weeksSegmentedControl1.SelectedSegment < weeksSegmentedControl1.SegmentCount)
            {
                week1 = int.Parse(weeksSegmentedControl1.GetLabel(weeksSegmentedControl1.SelectedSegment));
            }

            if (weeksSegmentedControl2.SelectedSegment >= 0 && weeksSegmentedControl2.SelectedSegment < weeksSegmentedControl2.SegmentCount)
            {
                week2 = int.Parse(weeksSegmentedControl2.GetLabel(weeksSegmentedControl2.SelectedSegment));
            }

            if (weeksSegmentedControl3.SelectedSegment >= 0 && weeksSegmentedControl3.SelectedSegment < weeksSegmentedControl3.SegmentCount)
            {
                week3 = int.Parse(weeksSegmentedControl3.GetLabel(weeksSegmentedControl3.SelectedSegment));
            }

            return week1 + week2 + week3;
        }

        int GestationalAge()
        {
            // Age in days: 33 weeks with day label "4" gives 33 × 7 + 4 = 235.
            return GestationalWeek() * 7 + GestationalDay();
        }

        /// <summary>
        /// Invoked for each edit in a text field whose delegate is this controller; the
        /// notification's object tells which field changed, and only the matching stepper is
        /// updated.
        /// </summary>
        [Export("controlTextDidChange:")]
        public void ControlTextDidChange(NSNotification notification)
        {
            var view = notification.Object as NSTextField;
            var new_string = view.StringValue;

            if (view.IsEqual(lengthTextField))
            {
                int value = 0;
                bool success = Int32.TryParse(new_string, out value);
                // Input that does not parse, such as an empty field or letters, resets both the
                // field and its stepper to 0.
                if (!success)
                {
                    lengthTextField.StringValue = "0";
                    lengthStepper.IntValue = 0;
                }
                else
                {
                    // Length above the stepper's maximum is clamped and written back to the field,
                    // so with a MaxValue of 60, typing 75 shows 60; only this branch clamps before
                    // setting the stepper.
                    if (value > lengthStepper.MaxValue)
                    {
                        value = (int)lengthStepper.MaxValue;
                        lengthTextField.IntValue = value;
                    }
                    lengthStepper.IntValue = value;
                }
            }
            else if (view.IsEqual(weightTextField))
            {
                double value = 0;
                // Double.TryParse follows the current culture, so whether "2,4" or "2.4" parses
                // depends on the system locale.
                bool success = Double.TryParse(new_string, out value);
                if (!success)
                {
                    weightTextField.StringValue = "0";
                    weightStepper.DoubleValue = 0;
                }
                else
                {
                    // Multiplying by 10 keeps the tenths scale used by WeightStepperPressed:
                    // typing 2.4 sets the stepper to 24, and a later stepper press divides it
                    // back.
                    weightStepper.DoubleValue = (value * 10);
                }
            }
            else if (view.IsEqual(headTextField))
            {
                int value = 0;
                bool success = Int32.TryParse(new_string, out value);
                if (!success)
                {
                    headTextField.StringValue = "0";
                    headStepper.IntValue = 0;
                }
                else
                {
                    headStepper.IntValue = value;
                }
            }
        }

        #region Outlets

        [Outlet]
        NSTextField ageLabel { get; set; }

        [Outlet]
        NSButton compareButton { get; set; }

        [Outlet]
        NSSegmentedControl daysSegmentedControl { get; set; }

        [Outlet]
        NSTextField headCircumferenceLabel { get; set; }

        [Outlet]
        NSStepper headStepper { get; set; }

        [Outlet]
        NSTextField headTextField { get; set; }

        [Outlet]
        NSTextField lengthLabel { get; set; }

        [Outlet]
        NSStepper lengthStepper { get; set; }

        [Outlet]
        NSTextField lengthTextField { get; set; }

        [Outlet]
        NSCollectionView measurementsCollectionView { get; set; }

        [Outlet]
        NSTextField sexLabel { get; set; }

        [Outlet]
        NSSegmentedControl sexSegmentedControl { get; set; }

        [Outlet]
        NSSegmentedControl weeksSegmentedControl1 { get; set; }

        [Outlet]
        NSSegmentedControl weeksSegmentedControl2 { get; set; }

        [Outlet]
        NSSegmentedControl weeksSegmentedControl3 { get; set; }

        [Outlet]
        NSTextField weightLabel { get; set; }

        [Outlet]
        NSStepper weightStepper { get; set; }

        [Outlet]
        NSTextField weightTextField { get; set; }

        /// <summary>
        /// Disposes each outlet that is set and nulls it, so calling this again skips outlets
        /// already released.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (ageLabel != null)
            {
                ageLabel.Dispose();
                ageLabel = null;
            }

            if (compareButton != null)
            {
                compareButton.Dispose();
                compareButton = null;
            }

            if (daysSegmentedControl != null)
            {
                daysSegmentedControl.Dispose();
                daysSegmentedControl = null;
            }

            if (headCircumferenceLabel != null)
            {
                headCircumferenceLabel.Dispose();
                headCircumferenceLabel = null;
            }

            if (headStepper != null)
            {
                headStepper.Dispose();
                headStepper = null;
            }

            if (headTextField != null)
            {
                headTextField.Dispose();
                headTextField = null;
            }

            if (lengthLabel != null)
            {
                lengthLabel.Dispose();
                lengthLabel = null;
            }

            if (lengthStepper != null)
            {
                lengthStepper.Dispose();
                lengthStepper = null;
            }

            if (lengthTextField != null)
            {
                lengthTextField.Dispose();
                lengthTextField = null;
            }

            if (measurementsCollectionView != null)
            {
                measurementsCollectionView.Dispose();
                measurementsCollectionView = null;
            }

            if (sexLabel != null)
            {
                sexLabel.Dispose();
                sexLabel = null;
            }

            if (sexSegmentedControl != null)
            {
                sexSegmentedControl.Dispose();
                sexSegmentedControl = null;
            }

            if (weeksSegmentedControl1 != null)
            {
                weeksSegmentedControl1.Dispose();
                weeksSegmentedControl1 = null;
            }

            if (weeksSegmentedControl2 != null)
            {
                weeksSegmentedControl2.Dispose();
                weeksSegmentedControl2 = null;
            }

            if (weeksSegmentedControl3 != null)
            {
                weeksSegmentedControl3.Dispose();
                weeksSegmentedControl3 = null;
            }

            if (weightLabel != null)
            {
                weightLabel.Dispose();
                weightLabel = null;
            }

            if (weightStepper != null)
            {
                weightStepper.Dispose();
                weightStepper = null;
            }

            if (weightTextField != null)
            {
                weightTextField.Dispose();
                weightTextField = null;
            }
        }
        #endregion
    }
}
