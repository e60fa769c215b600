/*
 * Service counterpart with the same signature as ISalesPersonRepository.ExistSalesPerson.
 */
using Obberel.DI.B1.SalesPersons;

namespace ContractOne.DI.SalesPersons
{
    public interface ISalesPersonService
    {
        SalesPerson ExistSalesPerson(int slpCode);
    }
}
