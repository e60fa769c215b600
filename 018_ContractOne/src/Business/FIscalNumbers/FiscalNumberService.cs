/*
 * Returns the fiscal number sequences for an object code, with two fixed entries appended at the
 * end.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.FiscalNumbers;
using ContractOne.Domain.Services.FiscalNumbers;
using System.Collections.Generic;

namespace ContractOne.Business.FIscalNumbers
{
    public class FiscalNumberService : IFiscalNumberService
    {
        private IFiscalNumberRepository _fiscalNumberRepository;

        public FiscalNumberService(IFiscalNumberRepository fiscalNumberRepository)
        {
            _fiscalNumberRepository = fiscalNumberRepository;
        }

        public List<FiscalNumber> GetAll(int objCode)
        {
            var list = _fiscalNumberRepository.GetAll(objCode);
            // The two fixed entries are added to the list the repository returned, after its rows,
            // with ObjectCode 1 and 2 and names from MessageService.
            list.Add(new FiscalNumber { SeqName = MessageService.Message(MessageSystem.External), ObjectCode = 1 });
            list.Add(new FiscalNumber { SeqName = MessageService.Message(MessageSystem.Manual), ObjectCode = 2 });
            return list;
        }
    }
}
