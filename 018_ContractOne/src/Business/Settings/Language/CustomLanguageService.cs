/*
 * Stores custom UI strings as key/value entries per locale and serves one locale's entries as a
 * single JSON-style object string.
 */
using ContractOne.Domain.Security.Settings.Language;
using ContractOne.Domain.Services.Settings.Language;
using System.Text.Json;
using System.Collections.Generic;

namespace ContractOne.Business.Settings.Language
{
    public class CustomLanguageService : ICustomLanguageService
    {
        private ICustomLanguageRepository _customLanguageRepository;

        /// <summary>
        /// Locale names are compared case-sensitively, so "en-us" is not in this list and falls
        /// back like any other unknown locale.
        /// </summary>
        private List<string> _suportedLangs = new List<string>() { "en-US", "pt-BR" };

        public CustomLanguageService(ICustomLanguageRepository customLanguageRepository)
        {
            _customLanguageRepository = customLanguageRepository;
        }

        /// <summary>
        /// Works as an upsert by Key: an unknown key is inserted as given, while a known key keeps
        /// its stored record and takes only the new Value.
        /// </summary>
        public void Add(CustomLanguage customLanguage)
        {
            var customLanguageInDb = _customLanguageRepository.Get(customLanguage.Key);

            if (customLanguageInDb == null)
            {
                _customLanguageRepository.Add(customLanguage);
                return;
            }

            customLanguageInDb.Value = customLanguage.Value;

            Update(customLanguageInDb);
            
        }

        public int Count()
        {
            return _customLanguageRepository.Count();
        }

        public List<CustomLanguage> GetAll()
        {
            return _customLanguageRepository.Get();
        }

        /// <summary>
        /// Unsupported locales use pt-BR. Entries (a,1) and (b,2) yield {  "a":"1", "b":"2" } with
        /// keys and values inserted as stored, and no entries yield {  }.
        /// </summary>
        public string GetAllFormated(string locale)
        {
            List<string> allStrObject = new List<string>();
            if (!_suportedLangs.Contains(locale)) {
                locale = "pt-BR";
            }
            
            _customLanguageRepository.GetByLocale(locale).ForEach(custom =>
            {
                string custStr = $" \"{custom.Key}\":\"{custom.Value}\"";

                allStrObject.Add(custStr);
            });

            string stringified = "{ " + string.Join(",", allStrObject) + " }";

            return stringified;
        }

        public void Remove(CustomLanguage customLanguage)
        {
            _customLanguageRepository.Remove(customLanguage);
        }

        public void Update(CustomLanguage customLamguage)
        {
            _customLanguageRepository.Update(customLamguage);
        }
    }
}
