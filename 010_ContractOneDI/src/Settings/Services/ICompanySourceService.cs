/*
 * Service over company sources that mirrors the repository reads. It adds AddList, which takes new
 * sources alongside the existing list, and ValidMultiFilial, which checks one source against a
 * company database.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.Services
{
    public interface ICompanySourceService
    {
        List<CompanySource> GetAll();
        void AddList(List<CompanySource> newCompanySources, List<CompanySource> companySources);
        CompanySourceInfo GetFirstCompanySourceInfo();
        CompanySourceInfo GetCompanySourceInfo(int companySourceId);
        CompanySourceInfo GetCompanySourceInfoByBplId(int bplId);
        int GetCompanySourceByTaxIdNum(string companyDb, string taxIdNum);
        void ValidMultiFilial(CompanySource companySource, string companyDb);
        CompanySource ExistCompanySource(int companyId);
    }
}
