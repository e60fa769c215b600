using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Settings;

/// <summary>
/// The add-on's settings, one row of the Setting table in the logged company's database; every
/// read takes the first row, and null when there is none yet.
/// </summary>
public class SettingRepository : BaseRepository<Setting>, ISettingRepository
{
    private static readonly string TableName = "Setting".DefaultTableName();

    private readonly ILoggedCompany _loggedCompany;

    public SettingRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public Setting Get()
    {
        return GetSimpleBy(_loggedCompany.CompanyDb);
    }

    /// <summary>
    /// Only the Service Layer settings the programs read at start.
    /// </summary>
    public SettingStartupDto GetSettingStartupDto()
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable<SettingRow>(db)
            .Select(x => new SettingStartupDto
            {
                UseServiceLayer = x.UseServiceLayer,
                ServiceLayerServer = x.ServiceLayerServer,
                SaveServiceLayerPayload = x.SaveServiceLayerPayload,
                ServiceLayerPayloadPath = x.ServiceLayerPayloadPath
            })
            .FirstOrDefault());
    }

    /// <summary>
    /// Only the setting the contract menu is built from.
    /// </summary>
    public SettingContractMenuDto GetSettingContractMenuDto()
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable<SettingRow>(db)
            .Select(x => new SettingContractMenuDto { UseBillingCalculation = x.UseBillingCalculation })
            .FirstOrDefault());
    }

    /// <summary>
    /// The Setting table's columns the DTOs read.
    /// </summary>
    private sealed class SettingRow
    {
        public bool UseServiceLayer { get; set; }
        public string ServiceLayerServer { get; set; }
        public bool SaveServiceLayerPayload { get; set; }
        public string ServiceLayerPayloadPath { get; set; }
        public bool UseBillingCalculation { get; set; }
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        // The display names and company flags are filled from other tables, as 015's mapping of the same entity says.
        fluentMappingBuilder.Entity<Setting>().HasTableName(TableName)
            .Ignore(x => x.CustomerUsageName, -1)
            .Ignore(x => x.GuaranteeTaxDefaultName, -1)
            .Ignore(x => x.UsageOfFreightName, -1)
            .Ignore(x => x.FreightItemName, -1)
            .Ignore(x => x.SupplierUsageName, -1)
            .Ignore(x => x.SapMultiBranchEnabled, -1)
            .Ignore(x => x.IsBrCompany, -1);
        fluentMappingBuilder.Entity<SettingRow>().HasTableName(TableName);
    }
}
