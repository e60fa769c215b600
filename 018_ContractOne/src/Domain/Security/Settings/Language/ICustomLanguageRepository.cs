/*
 * Declares persistence for custom language entries, which can be read by key, all at once or per
 * locale, plus a count.
 */
namespace ContractOne.Domain.Security.Settings.Language;

public interface ICustomLanguageRepository
{
    void Add(CustomLanguage customLanguage);

    void Update(CustomLanguage customLanguage);

    void Remove(CustomLanguage customLanguage);

    public CustomLanguage Get(string key);

    public List<CustomLanguage> Get();

    public List<CustomLanguage> GetByLocale(string locale);

    public int Count();
}
