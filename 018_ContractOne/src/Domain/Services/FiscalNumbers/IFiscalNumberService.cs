/*
 * Lists FiscalNumber records for an integer object code.
 */
using ContractOne.Domain.BusinessOne.FiscalNumbers;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.FiscalNumbers
{
    public interface IFiscalNumberService
    {
        List<FiscalNumber> GetAll(int objCode);
    }
}
