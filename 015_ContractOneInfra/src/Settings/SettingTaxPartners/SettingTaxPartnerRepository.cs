/*
 * Keeps tax settings per business partner. Writes and the single-key read go through the base
 * repository. The full list comes from a hand-written query that adds a model name and a tax name
 * from two joined tables.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.SettingTaxPartners;

public class SettingTaxPartnerRepository(IConnectionControl connectionControl) : BaseRepository<SettingTaxPartner>(connectionControl), ISettingTaxPartnerRepository
{
    /// <summary>
    /// The LEFT JOINs keep every setting row even when ModelId or TaxCode has no match in ONFM or
    /// OSTC; in that case ModelName and TaxName come back null. The aliases let the columns map
    /// onto SettingTaxPartner properties by name.
    /// </summary>
    private string GetAllQuery => @$"SELECT T0.[Id],
                     T0.[WtCode],
                     T0.[WtName],
                     T0.[CardCode],
                     T0.[CardName],
                     T0.[UseState],
                     T0.[State],
                     T0.[CfopCode],
                     T0.[ModelId],
                     T1.[NfmCode] AS [ModelName],
                     T0.[TaxCode],
                     T2.[Name] AS [TaxName],
                     T0.[NotEnabledTaxBase]
              FROM [IV_C1_SettingTaxPartner] T0
              LEFT JOIN [ONFM] T1 ON T0.[ModelId] = T1.[AbsEntry]
              LEFT JOIN [OSTC] T2 ON T0.[TaxCode] = T2.[Code]".ToSQLAnsi();
    public void Add(SettingTaxPartner settingTaxPartner) => Add(settingTaxPartner, null);
    public void Delete(SettingTaxPartner settingTaxPartner) => Remove(null, settingTaxPartner);
    public void Update(SettingTaxPartner settingTaxPartner) => Update(settingTaxPartner, null);
    public List<SettingTaxPartner> GetAll() =>
        Get(db => db.Query<SettingTaxPartner>(GetAllQuery).ToList());

    /// <summary>
    /// Looks the row up by Id through the base repository rather than through the joined list
    /// query.
    /// </summary>
    public SettingTaxPartner? GetByKey(int key) => GetRecordBy(x => x.Id == key);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
