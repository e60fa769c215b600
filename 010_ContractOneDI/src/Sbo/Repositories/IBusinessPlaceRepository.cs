/*
 * Declares the same business place reads as IBusinessPlaceService, plus AddBusinessPlaceFields.
 * That method takes a caller's TableQuery, a CompanySource and a company database, and returns
 * nothing.
 */
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IBusinessPlaceRepository
    {
        BusinessPlace GetBusinessPlace(string companyDb, int bplId);
        List<BusinessPlace> GetBusinessPlaceActives();
        BusinessPlace GetBusinessPlaceByCompSourceId(string companyDb, int companySourceId);
        int GetBplIdByTaxIdNum(string companyDb, string taxIdNum);
        void AddBusinessPlaceFields(TableQuery mainTbQry, CompanySource companySrc, string companyDb);
    }
}
