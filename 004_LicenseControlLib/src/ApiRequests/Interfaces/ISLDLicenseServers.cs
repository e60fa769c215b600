/*
 * Contract for reading SLDLicenseServersData from the database chosen by a DbConnectionString;
 * ExistsColumnAccessUrl returns an int rather than a bool.
 */
using LicenseControlLib.Repositorio;

namespace LicenseControlLib.ApiRequests.Interfaces
{
    public interface ISLDLicenseServers
    {
        SLDLicenseServersData ValueSldFromCommon(DbConnectionString connectionString);

        int ExistsColumnAccessUrl(DbConnectionString connectionString);


        SLDLicenseServersData GetSldLicenseServer(DbConnectionString connectionString);
    }
}
