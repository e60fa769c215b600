/*
 * Lists every SalesPerson or fetches one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.SalesPersons
{
    public interface ISalesPersonRepository
    {
        List<SalesPerson> GetAll();
        SalesPerson GetById(int id);
    }
}
