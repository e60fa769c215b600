/*
 * Domain service over the withholding tax repository. GetAll passes the name filter straight
 * through. GetByCode turns a missing code into a WithholdingTaxNotFoundException, so it never
 * returns null.
 */
using ContractOne.Domain.BusinessOne.WithholdingTaxs;
using ContractOne.Domain.Services.WithholdingTaxs;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_WithholdingTax;

public class WithholdingTaxService : IWithholdingTaxService
{
    private readonly IWithholdingTaxRepository _withholdingTaxRepository;

    public WithholdingTaxService(IWithholdingTaxRepository repository)
    {
        _withholdingTaxRepository = repository;
    }


    public List<WithholdingTax> GetAll(string name)
    {
        return _withholdingTaxRepository.GetAll(name);
    }

    public WithholdingTax GetByCode(string wtCode)
    {
        var wt = _withholdingTaxRepository.GetByCode(wtCode);
        return wt ?? throw new ContractOne.Domain.BusinessOne.ProcessExceptions.WithholdingTaxNotFoundException();
    }
}
