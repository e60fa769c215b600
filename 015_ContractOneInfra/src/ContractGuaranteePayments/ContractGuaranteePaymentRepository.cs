/*
 * Loads a single guarantee payment by its id, and the approval sequence rows linked to a guarantee
 * payment id. Both methods create their table objects through DBContractOne and run one filtered
 * query each, so they can be called independently and in any order.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.ContractGuaranteePayments
{
    public class ContractGuaranteePaymentRepository : IContractGuaranteePaymentRepository
    {
        public ContractGuaranteePayment GetGuaranteePayment(int id)
        {
            var cgp = DBContractOne.CreateObject<ContractGuaranteePayment>();

            var tbQryGuaranteePaymentApproval = new TableQuery(cgp, false);
            tbQryGuaranteePaymentApproval.Where.Add(new QueryParam(cgp.Collumns[ContractGuaranteePayment.FieldsName.Id], id));

            // FillCollection can return several rows, and FirstOrDefault keeps the first; when no
            // row has this id, the caller gets the default value instead of an exception.
            return cgp
                .FillCollection<ContractGuaranteePayment>(tbQryGuaranteePaymentApproval)
                .FirstOrDefault();
        }

        public List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovalSeqs(int guaranteePaymentId)
        {
            return DBContractOne.GetAll<ContractGuaranteePaymentApprovalSequence>(new KeyValuePair<string, object>(ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId, guaranteePaymentId));
        }
    }
}
