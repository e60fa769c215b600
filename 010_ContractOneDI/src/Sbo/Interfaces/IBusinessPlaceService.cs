/*
 * Declares business place lookups: by company database and id, all active ones, by company source
 * id, and an int id resolved from a tax id number.
 */
using Obberel.DI.B1.BusinessPlaces;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IBusinessPlaceService
    {
        BusinessPlace GetBusinessPlace(string companyDb, int bplId);
        List<BusinessPlace> GetBusinessPlaceActives();
        BusinessPlace GetBusinessPlaceByCompSourceId(string companyDb, int companySourceId);
        int GetBplIdByTaxIdNum(string companyDb, string taxIdNum);
    }
}
