/*
 * Maintains tax model users, with a ContractOneResultResponse result for each write and for
 * AddFromList.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.TaxModelUsers
{
    public interface ITaxModelUserService
    {
        ContractOneResultResponse Add(TaxModelUser taxModelUser);
        ContractOneResultResponse Remove(TaxModelUser taxModelUser);
        ContractOneResultResponse Update(TaxModelUser taxModelUser);
        TaxModelUser? GetById(int id);
        List<TaxModelUser> GetAll();
        ContractOneResultResponse AddFromList(List<TaxModelUser> taxModelUsers);
        TaxModelUser? GetByCompanySourceIdAndUsageId(int companySouceId, int usageId, bool isBrCompany);
        /// <summary>
        /// Its TaxModelUser? parameter matches the return type of GetByCompanySourceIdAndUsageId,
        /// and it takes the same company id and isBrCompany flag as that lookup.
        /// </summary>
        void AsserUsageIsNotEmpty(TaxModelUser? modelByUsage, int companyId, bool isBrCompany);
    }
}
