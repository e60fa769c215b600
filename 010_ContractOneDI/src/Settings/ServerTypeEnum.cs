/*
 * Values are explicit and not sequential, with Hana at 9 between the SQL Server entries; no member
 * is 0.
 */
namespace ContractOne.DI.Settings
{
    public enum ServerTypeEnum
    {
        SqlServer2008 = 6,
        SqlServer2012 = 7,
        SqlServer2014 = 8,
        SqlServer2016 = 10,
        SqlServer2017 = 11,
        SqlServer2019 = 15,
        Hana = 9
    }
}
