/*
 * Holds the logged company's database name, display name and branch code as plain properties
 * behind ILoggedCompany.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases;

public class LoggedCompany : ILoggedCompany
{
    public string CompanyDb { get; set; }
    public string CompanyName { get; set; }
    public bool HasBranch { get; }
    public int BranchCode { get; set; }
}
