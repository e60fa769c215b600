/*
 * Loads, stores and submits disagreement contracts. Reads go through DBContractOne, either as a
 * table query or as a key lookup. Add and Update hand the work to the entity's own Add and Update
 * methods. Approval submission goes through an approval service from ApprovalServiceFactory and
 * passes the current connection's user name.
 */
using System.Linq;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1;

namespace ContractOne.Infra.DisagreementContracts
{
    public class DisagreementContractRepository : IDisagreementContractRepository
    {
        private IContractService _contractService;
        
        public DisagreementContractRepository(IContractService contractService)
        {
            _contractService = contractService;
        }
        
        /// <summary>
        /// Builds a TableQuery with an equality filter on the Id column and returns the first
        /// match, or null when no row matches.
        /// </summary>
        public DisagreementContract Get(int id)
        {
            var table = DBContractOne.CreateObject<DisagreementContract>();
            var query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[DisagreementContract.FieldsName.Id], id));

            return table.FillCollection<DisagreementContract>(query).FirstOrDefault();
        }

        /// <summary>
        /// Looks up by key through DBContractOne.GetByKey, passing the literal "distrato" with the
        /// id.
        /// </summary>
        public DisagreementContract GetByKey(int id)
        {
            return DBContractOne.GetByKey<DisagreementContract>(id, "distrato");
        }

        public void Add(DisagreementContract disagreement)
        {
            disagreement.Add();
        }

        public void Update(DisagreementContract disagreement)
        {
            disagreement.Update();
        }

        public void SendToApprovalFlowProcess(DisagreementContract disagreement)
        {
            // A new approval service is created on each call. The document id, 0, the connection
            // user name and the contract type are passed to SendDocToApproval.
            var approvalService = ApprovalServiceFactory.CreateApprovalForDisagreementContract();
            
            approvalService.SendDocToApproval(disagreement.Id, 0, Connection.Instance.ConnectionParameter.UserName, disagreement.ContractTypeEnum);
        }
    }
}
