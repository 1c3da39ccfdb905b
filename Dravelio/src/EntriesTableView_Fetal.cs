using System;
using Foundation;
using AppKit;

namespace Dravelio
{
	/// <summary>
	/// Registered so a XIB can create this view by its class name; it adds no behaviour beyond
	/// NSView.
	/// </summary>
	[Register ("EntriesTableView_Fetal")]
	public class EntriesTableView_Fetal : NSView
	{
		#region Constructors

		// Called when created from unmanaged code
		public EntriesTableView_Fetal (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public EntriesTableView_Fetal (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		#endregion

		#region Methods
		// Shared initialization code
		void Initialize ()
		{
			
		}
		#endregion
	}
}
