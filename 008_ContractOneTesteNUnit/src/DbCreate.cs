/*
 * Runs once before any test in this namespace. It registers the HANA provider factory and fills
 * the shared Connection.Instance parameters from TestBase's static settings. Then it connects the
 * company through TestBase.ConnectSap, starts the database layer and empties the AppVersion table.
 * Later tests reuse this singleton connection.
 */
using System;
using ContractOne.DI.Factory;
using Obberel.DI;
using NUnit.Framework;
using static ContractOneTesteNUnit.TestBase;

namespace ContractOneTesteNUnit;

[SetUpFixture]
public class DbCreate
{
    [OneTimeSetUp]
    public void RunBeforeAnyTests()
    {
        Console.WriteLine("Inicio");
        // linq2db finds the HANA client by its provider name, which .NET does not register by itself
        System.Data.Common.DbProviderFactories.RegisterFactory("Sap.Data.Hana", Sap.Data.Hana.HanaFactory.Instance);
        Connection.Instance.ConnectionParameter.Server = DbServer;
        Connection.Instance.ConnectionParameter.DBUser = "SYSTEM";
        Connection.Instance.ConnectionParameter.DBPassword = "Manager1";
        Connection.Instance.ConnectionParameter.CompanyDb = DatabaseName;
        Connection.Instance.ConnectionParameter.UserName = "manager";
        Connection.Instance.ConnectionParameter.Password = "manager";
        Connection.Instance.ConnectionParameter.DbServerType = DbServerType.Hana;

        // ConnectSap reads CompanyDb, UserName and Password from these parameters, so it must run
        // after they are set.
        ConnectSap();

        var ci = new DBContractOne();
        ci.Start(Connection.Instance.ConnectionParameter, 29);
        try
        {
            // A failure here is only printed, so the run still goes on to the tests.
            Connection.Instance.SqlServerExecute(string.Format("DELETE FROM [{0}]..[AppVersion]", new DBContractOne().DataBaseName), null);
        }
        catch (Exception e)
        {

            Console.WriteLine("Exceção ao deletar versões das tabelas: {0}", e.Message);
        }


    }



    [OneTimeTearDown]
    public void RunAfterAnyTests()
    {
        Console.WriteLine("Término");
    }
}
