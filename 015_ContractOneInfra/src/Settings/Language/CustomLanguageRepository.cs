/*
 * Stores custom language entries in a table whose name AddonHelper.AddonPrefix builds from the
 * entity name. That one name feeds both the fluent mapping and the raw count query, so both work
 * on the same table. Lookups go by Key or Locale, and writes delegate to the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.Language;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.Language;

public class CustomLanguageRepository(IConnectionControl connectionControl) : BaseRepository<CustomLanguage>(connectionControl), ICustomLanguageRepository
{
    /// <summary>
    /// The prefixed table name is computed once per instance and shared by Count and
    /// DefineMappingScheme.
    /// </summary>
    private string _tableName = AddonHelper.AddonPrefix(nameof(CustomLanguage));

    public void Add(CustomLanguage customLanguage) => Add(customLanguage, null);
    public int Count() =>
        Get(db =>
        {
            var query = ContractOne.Domain.Common.Count.CreateQuery(_tableName);
            // Takes Quantity from the first row the Count query returns.
            return db.Query<ContractOne.Domain.Common.Count>(query).FirstOrDefault()!.Quantity;
        });
    public CustomLanguage? Get(string key) => GetRecordBy(x => x.Key == key);
    public List<CustomLanguage> Get() => GetAll(null);
    public List<CustomLanguage> GetByLocale(string locale) => GetListBy(x => x.Locale == locale, null);
    public void Remove(CustomLanguage customLanguage) => Remove(null, customLanguage);
    public void Update(CustomLanguage customLanguage) => Update(customLanguage, null);
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // Maps Id as both primary key and identity column, so inserts leave Id to the database.
        fluentMappingBuilder
            .Entity<CustomLanguage>()
            .HasTableName(_tableName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);

        return;
    }
}
