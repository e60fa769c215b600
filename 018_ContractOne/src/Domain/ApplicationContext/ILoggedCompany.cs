/*
 * Describes the logged company: its database, name and branch code, with a read-only branch flag.
 */
namespace ContractOne.Domain.ApplicationContext
{
    public interface ILoggedCompany
    {
        string CompanyDb { get; set; }

        string CompanyName { get; set; }

        bool HasBranch { get; }

        int BranchCode { get; set; }
    }
}
