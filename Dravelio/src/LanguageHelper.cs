using System;
using Foundation;

namespace Dravelio
{
	/// <summary>
	/// Texts of the language chosen in the language menu: the first of AppleLanguages in the user
	/// defaults, which the menu writes, names the .lproj bundle that the texts come from.
	/// </summary>
	public static class LanguageHelper
	{
		internal static string Code {
			get {
				return NSUserDefaults.StandardUserDefaults.StringArrayForKey ("AppleLanguages") [0];
			}
		}

		/// <summary>
		/// The .lproj bundle of the current language, e.g. es.lproj.
		/// </summary>
		public static NSBundle Bundle {
			get {
				return NSBundle.FromPath (NSBundle.MainBundle.PathForResource (Code, "lproj"));
			}
		}

		/// <summary>
		/// Ending of the page names of the current language: "" for English, else "_" and the
		/// code, e.g. "_es".
		/// </summary>
		public static string Postfix {
			get {
				return Code == "en" ? "" : "_" + Code;
			}
		}

		public static string GetTranslation (string key)
		{
			return Bundle.LocalizedString (key, null);
		}
	}
}
