/*
 * Locates the SLD license server for a connection, either from the LSRV value in the common
 * database's SLIC table or from the SLD LicenseServers table. A replaceable static Instance serves
 * callers. GetSldLicenseServer first asks QueryService whether the ACCESSURL column exists and
 * only then reads the table. It maps the first row and falls back to an empty object.
 */
using LicenseControlLib.ApiRequests.Interfaces;
using LicenseControlLib.Models;
using LicenseControlLib.Repositorio;
using System.Linq;

namespace LicenseControlLib
{
    public class SLDLicenseServers : ISLDLicenseServers
    {
        private static ISLDLicenseServers _instance { get; set; }
        /// <summary>
        /// The getter creates a default instance on first use. The setter lets another
        /// ISLDLicenseServers implementation replace it.
        /// </summary>
        public static ISLDLicenseServers Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SLDLicenseServers();
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public SLDLicenseServersData ValueSldFromCommon(DbConnectionString connectionString)
        {
            string query = connectionString.IsHana() ? "SELECT \"LSRV\" FROM \"SBOCOMMON\".\"SLIC\";" : "SELECT LSRV from [SBO-COMMON]..[SLIC];";
            // Only AccessUrl is filled. The result is the first row, or null when SLIC has no
            // rows.
            return SqlDialectSingleton.Instance.Get<SLDLicenseServersData>(query, connectionString, reader => new SLDLicenseServersData
            {
                AccessUrl = reader["LSRV"] as string,
            }).FirstOrDefault();
        }

        public SLDLicenseServersData GetSldLicenseServer(DbConnectionString connectionString)
        {
            var count = ExistsColumnAccessUrl(connectionString);
            // A zero count means ACCESSURL is missing, so an empty object is returned before
            // querying a table that lacks the column.
            if (count <= 0)
                return new SLDLicenseServersData();

            string query = connectionString.IsHana() ? "SELECT \"NAME\", \"PORT\", \"ACCESSURL\" FROM \"SLDDATA\".\"LICENSESERVERS\";" : "SELECT NAME, PORT, ACCESSURL from [SLDModel.SLDData].[dbo].[LicenseServers];";
            return SqlDialectSingleton.Instance.Get<SLDLicenseServersData>(query, connectionString, reader =>
            {
                return DataReaderToSLDLicenseServers(reader);
            }).FirstOrDefault() ?? new SLDLicenseServersData();
        }

        public int ExistsColumnAccessUrl(DbConnectionString connectionString)
        {
            var isHana = connectionString.IsHana();
            var dataBaseSld = isHana ? "SLDDATA" : "SLDModel.SLDData";
            var tableName = isHana ? "LICENSESERVERS" : "LicenseServers";
            var column = "ACCESSURL";
            return QueryService.ExistsColumn(connectionString,dataBaseSld,column, tableName);
        }
        /// <summary>
        /// Port starts at 40000 and is overwritten only when PORT's text parses as an int. A DBNull
        /// PORT gives empty text, fails to parse, and keeps 40000.
        /// </summary>
        private static SLDLicenseServersData DataReaderToSLDLicenseServers(System.Data.IDataReader reader)
        {
            var licenseServer = new SLDLicenseServersData()
            {
                AccessUrl = reader["ACCESSURL"] as string,
                Name = reader["NAME"] as string,
                Port = 40000,
            };
            if (int.TryParse((reader["PORT"] ?? string.Empty).ToString(), out var port))
            {
                licenseServer.Port = port;
            }

            return licenseServer;
        }
    }
}
