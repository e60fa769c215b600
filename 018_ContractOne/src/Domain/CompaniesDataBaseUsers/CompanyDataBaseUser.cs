/*
 * Pairs a database name with a company name.
 */
namespace ContractOne.Domain.CompaniesDataBaseUsers;

public class CompanyDataBaseUser
{
    public string dbName { get; set; }
    public string cmpName { get; set; }
}
