/*
 * Data holder for one text Key with its Value under a given Locale.
 */
namespace ContractOne.Domain.Security.Settings.Language
{
    public class CustomLanguage
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Locale { get; set; }
    }
}
