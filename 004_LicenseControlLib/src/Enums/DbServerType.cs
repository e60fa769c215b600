/*
 * Database server kinds; HANA is an alias of Hana, and both equal 7.
 */
namespace LicenseControlLib.Enums
{
    public enum DbServerType
    {
        None = 0,
        MSSQL = 1,
        SqlServer2005 = 4,
        SqlServer2008 = 6,
        Hana = 7,
        HANA = Hana
    }
}
