/*
 * Reads company sources: the full list, info for the first one, info by id or by bplId, an integer
 * id found from a database and tax id, and an existence lookup.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.Repositories
{
    public interface ICompanySourceRepository
    {
        List<CompanySource> GetAll();
        CompanySourceInfo GetFirstCompanySourceInfo();
        CompanySourceInfo GetCompanySourceInfo(int companySourceId);
        CompanySourceInfo GetCompanySourceInfoByBplId(int bplId);
        int GetCompanySourceByTaxIdNum(string companyDb, string taxIdNum);
        CompanySource ExistCompanySource(int companyId);
    }
}
