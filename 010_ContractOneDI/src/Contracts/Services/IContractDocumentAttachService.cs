/*
 * Declares attachment operations: sending one to signature by company database, card code and
 * attachment id, validating it, marking it sent at a date, and building a
 * ContractDocumentAttachIntegrator from an envelope id.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractDocumentAttachService
    {
        void SendToSignature(string companyDb, string cardCode, int documentAttachId);

        void SetDocAttachSent(ContractDocumentAttach docAttach, DateTime currentDate);

        ContractDocumentAttachIntegrator CreateDocAttachIntegrator(string envelopId, int docAttachId, DateTime currentDate, string documentkey = "");
        
        void ValidDocAttachToSent(ContractDocumentAttach attach);
    }
}
