using System.ComponentModel;

namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// SQL_SERVER is 0 and is the default provider; the Description gives the display name.
    /// </summary>
    public enum DbProviderEnum
    {
        [Description("SQL Server")]
        SQL_SERVER,
        [Description("Hana")]
        HANA,
        [Description("Hana 2")]
        HANA_2,

        // The same providers by the names the connection string uses (HanaDB is HANA 2).
        SqlServer = SQL_SERVER, HanaDI = HANA, HanaDB = HANA_2
    }
}
