/*
 * Provides CRUD and a count for CustomLanguage entries, plus GetAllFormated, which returns a
 * single string for a given locale.
 */
using ContractOne.Domain.Security.Settings.Language;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.Language
{
    public interface ICustomLanguageService
    {
        string GetAllFormated(string locale);
        void Update(CustomLanguage customLamguage);
        void Remove(CustomLanguage customLanguage);
        void Add(CustomLanguage customLanguage);
        int Count();
        List<CustomLanguage> GetAll();
    }
}
