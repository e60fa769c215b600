/*
 * Passes a salesperson lookup by SlpCode to the injected repository and returns its result
 * unchanged, including whatever the repository returns when nothing matches.
 */
using Obberel.DI.B1.SalesPersons;
using ContractOne.DI.SalesPersons.Exceptions;

namespace ContractOne.DI.SalesPersons;

public class SalesPersonService : ISalesPersonService
{
    private readonly ISalesPersonRepository _salesPersonRepository;

    public SalesPersonService(ISalesPersonRepository salesPersonRepository)
    {
        _salesPersonRepository = salesPersonRepository;
    }

    public SalesPerson ExistSalesPerson(int slpCode)
    {
        return _salesPersonRepository.ExistSalesPerson(slpCode);
    }
}
