/*
 * Contract for listing languages and for getting or setting the current one; setting takes a
 * numeric id, while lookup takes a code.
 */
using Alterix.Common.PCL.Models;
using System.Collections.Generic;

namespace Alterix.Common.PCL.Services
{
    public interface ILanguageService
    {
        IList<LanguageModel> GetLanguageList();

        LanguageModel SetCurrentLanguage(int id);

        int GetCurrentLanguageId();

        LanguageModel GetCurrentLanguage();

        LanguageModel GetLanguage(string code);
    }
}
