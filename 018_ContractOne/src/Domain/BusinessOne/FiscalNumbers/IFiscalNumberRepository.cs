/*
 * Returns a default FiscalNumber, or lists the numbers for an int object code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.FiscalNumbers
{
    public interface IFiscalNumberRepository
    {
        public FiscalNumber GetDefaultNumber();

        List<FiscalNumber> GetAll(int objCode);
    }
}
