/*
 * Contract for testing SQL Server and HANA connections and for building their connection strings
 * from a ConnectionSetting.
 */
namespace ContractOne.DI.Helpers.ConnectionHelper
{
    public interface IConnectionDatabase
    {
        bool IsConnectedMsSql(ConnectionSetting settings);

        bool IsConnectedHana(ConnectionSetting settings);

        string GetConnStringMsSql(ConnectionSetting settings);

        string GetConnStringHana(ConnectionSetting settings);
    }
}
