/*
 * Database server kinds; the numbers aren't grouped by family, Hana's 9 sitting between SQL Server
 * values.
 */
namespace ContractOne.Domain.Enums
{
    public enum ServerType
    {
        SqlServer2014 = 8,
        SqlServer2016 = 10,
        SqlServer2017 = 11,
        Hana = 9
    }
}
