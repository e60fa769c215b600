/*
 * Enumerates database server types with explicit numeric values, None being 0.
 */
namespace LicenseControl.DI.Enums
{
    public enum DbServerType
    {
        None = 0,
        SqlServer2005 = 4,
        SqlServer2008 = 6,
        Hana = 7,
        SQL2012 = 8,
        SQL2017 = 9
    }

}
