/*
 * Pairs a company name with its database name; plain data.
 */
namespace ContractOne.Domain.Security.Settings.CompanyDataBases;

public class CompanyDataBase
{
    public string cmpName { get; set; }
    public string dbName { get; set; }
}
