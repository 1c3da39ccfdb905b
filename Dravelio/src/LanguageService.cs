using System;
using System.Linq;
using Foundation;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Services;

namespace Dravelio
{
	/// <summary>
	/// The current language is the one of LanguageHelper: the first of AppleLanguages in the user
	/// defaults.
	/// </summary>
	public class LanguageService : BaseLanguageService
	{
		public override LanguageModel SetCurrentLanguage (int id)
		{
			var language = GetLanguageList ().First (l => l.Id == id);
			NSUserDefaults.StandardUserDefaults.SetValueForKey (NSArray.FromStrings (language.Code), new NSString ("AppleLanguages"));
			return language;
		}

		public override int GetCurrentLanguageId ()
		{
			return GetCurrentLanguage ().Id;
		}

		public override LanguageModel GetCurrentLanguage ()
		{
			return GetLanguage (LanguageHelper.Code);
		}

		public override LanguageModel GetLanguage (string code)
		{
			return GetLanguageList ().FirstOrDefault (l => l.Code == code);
		}
	}
}
