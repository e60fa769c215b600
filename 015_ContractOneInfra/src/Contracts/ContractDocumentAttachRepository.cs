/*
 * Loads, updates and records file history for document attachments. Each method hands off to
 * DBContractOne.GetByKey or to the entity's own Update or Add, and none of them resets the record
 * state afterwards.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.Contracts
{
    public class ContractDocumentAttachRepository : IContractDocumentAttachRepository
    {
        public ContractDocumentAttach Get(int id)
        {
            return DBContractOne.GetByKey<ContractDocumentAttach>(id, "anexo");
        }

        public void Update(ContractDocumentAttach documentAttach)
        {
            documentAttach.Update();
        }

        public void AddFileHist(ContractDocumentAttachFileHist fileHist)
        {
            fileHist.Add();
        }
    }
}
