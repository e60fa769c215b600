using ContractOne.DI.Factory;
using ContractOne.DI.Migration;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// What 001's Program and Startup.StartContract do for the database, with the logon 001's start.sh hands the client:
/// the DI company connected through the DI API stand-in, DBContractOne.Start, and the migrations after an update.
/// </summary>
internal static class ProgramStart
{
    internal static ConnectionParameter Param() => new()
    {
        Server = "127.0.0.1:5432", DBUser = "SYSTEM", DBPassword = "Manager1", CompanyDb = "SBO_TEST_DEMO",
        UserName = "manager", Password = "manager", DbServerType = DbServerType.HANA
    };

    internal static DBContractOne Start(out bool updated)
    {
        System.Data.Common.DbProviderFactories.RegisterFactory("Sap.Data.Hana", Sap.Data.Hana.HanaFactory.Instance);
        var param = Param();
        Connection.Instance.ConnectionParameter = param;
        SboCompany.Initialize(SboCompany.GetDiCompany(new CompanySource { UserName = param.UserName, Password = param.Password, ServerType = (int)SAPbobsCOM.BoDataServerTypes.dst_HANADB }));

        var db = new DBContractOne();
        var wasUpdated = false;
        db.OnBeforeUpdate += (s, e) => ((DBContractOne)s).RenameSettingWsColumns();
        db.OnAfterUpdate += (s, e) =>
        {
            wasUpdated = true;
            new MigrationService(new ContractOne.Infra.Linq2Db.Databases.DbConnectionString
            {
                IsHana = true, Server = param.Server.Replace("13", "15"), DbUser = param.DBUser, DbPassword = param.DBPassword,
                CompanyDb = param.CompanyDb, UserName = param.UserName, SboLanguage = 29
            }).RunMigration();
        };
        db.Start(param, 29);
        updated = wasUpdated;
        return db;
    }
}
