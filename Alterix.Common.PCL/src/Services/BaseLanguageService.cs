/*
 * Leaves language selection and lookup to subclasses and gives them an overridable default list of
 * the supported languages.
 */
#region

using System.Collections.Generic;
using Alterix.Common.PCL.Models;

#endregion

namespace Alterix.Common.PCL.Services
{
    public abstract class BaseLanguageService : ILanguageService
    {
        public abstract LanguageModel SetCurrentLanguage(int id);
        public abstract int GetCurrentLanguageId();
        public abstract LanguageModel GetCurrentLanguage();
        public abstract LanguageModel GetLanguage(string code);

        /// <summary>
        /// Ids come from the counter in the order the languages are added, so English is 1,
        /// Portuguese 2 and Spanish 3. Only English has IsActive set, and a new list is built on
        /// each call.
        /// </summary>
        public virtual IList<LanguageModel> GetLanguageList()
        {
            var id = 1;
            var languages = new List<LanguageModel>();
            languages.Add(new LanguageModel { Id = id++, Name = "English", Culture = "en-US", IsActive = true, Code = "en" });
            languages.Add(new LanguageModel { Id = id++, Name = "Português", Culture = "pt-BR", Code = "pt" });
            languages.Add(new LanguageModel { Id = id++, Name = "Español", Culture = "es-ES", Code = "es" });

            return languages;
        }
    }
}
