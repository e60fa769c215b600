/*
 * Stores a contract id and a contract status value, both given to the constructor, in private
 * fields.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    internal class GetAdditiveLinesByContract
    {
        private int contractId;
        private ContractOne.Domain.Enums.ContractStatusEnum approved;

        public GetAdditiveLinesByContract(int contractId, ContractOne.Domain.Enums.ContractStatusEnum approved)
        {
            this.contractId = contractId;
            this.approved = approved;
        }
    }
}
