using System;
using Foundation;
using AppKit;

namespace Dravelio
{
	/// <summary>
	/// Plain view loaded from the MeasuresInputView nib; it holds no logic of its own.
	/// </summary>
	[Register ("MeasuresInputView")]
	public class MeasuresInputView : NSView
	{
		public MeasuresInputView (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public MeasuresInputView (NSCoder coder) : base (coder)
		{
		}
	}
}
