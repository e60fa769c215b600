/*
 * A service contract for Classification records. Add returns an int and Update returns a
 * Classification. Lookups run by id, by an optional name and by contract id.
 */
using ContractOne.Domain.Classifications;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Classifications
{
    public interface IClassificationService
    {
        int Add(Classification classification);
        Classification Update(Classification classification);
        void Remove(Classification classification);
        /// <summary>
        /// name defaults to null, so callers may omit it.
        /// </summary>
        List<Classification> GetAll(string name = null);
        Classification GetById(int id);
        ClassificationUserRestrictAccess GetClassificationUserRestrictAccess();
        int GetClassificationIdByContractId(int contractId);
        /// <summary>
        /// This call has no return value, so a failed check can only be signalled by throwing.
        /// </summary>
        void ValidateClassificationUser(int classificationId, string userCode, string moduleName);
        ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId);
        List<KeyValuePair<string, object>> GetClassificationAccountTemplateFields();
        bool ExistContractLinkedAtClassification(int classificationId);
    }
}
