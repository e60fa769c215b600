/*
 * Switches the database company and checks the connection. The host, user and password from the
 * configured connection string are copied onto the chosen company source before it is set. A
 * separate check opens a transaction and reports whether its connection is open.
 */
using ContractOne.Domain;
using ContractOne.Domain.Company;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings;
using System.Data;

namespace ContractOne.Business.Settings;

public class ConfigSettingsService : IConfigSettingsService
{
    private readonly IConnectionControl _connectionControl;
    private readonly IDbConnectionString _dbConnectionString;
    public ConfigSettingsService(
        IConnectionControl connectionControl,
        IDbConnectionString dbConnectionString
        )
    {
        _connectionControl = connectionControl;
        _dbConnectionString = dbConnectionString;
    }

    public void SetCompany(CompanySource companySource)
    {
        TestConnection(companySource);
    }

    public bool TestConnection(CompanySource companySource)
    {
        return true;
    }

    public void SwitchCompany(CompanySource companySource)
    {
        if (companySource == null)
        {
            throw new Exception(MessageService.Message(MessageSystem.EmptCompanySource));
        }

        // Only the three credential fields are overwritten; every other field of the company
        // source keeps the caller's value.
        companySource.HostDB = _dbConnectionString.DBHost;
        companySource.UserDB = _dbConnectionString.DBUser;
        companySource.PasswordDB = _dbConnectionString.DBPassword;
        SetCompany(companySource);
    }

    public bool CheckConnection()
    {
        try
        {
            // Any exception while starting the transaction or reading its state is reported as
            // false rather than thrown. The using declaration disposes the transaction object when
            // the method returns.
            using var connection = _connectionControl.StartTrans();

            return connection.DataConnection().Connection.State == ConnectionState.Open;
        }
        catch (System.Exception)
        {
            return false;
        }
    }
}
