/*
 * Holds a weight for one item code, tied to a contract line and an account definition item, with
 * no behaviour of its own.
 */
namespace ContractOne.Domain.Contracts
{
    public class ContractLineWeightDef
    {
        public ContractLineWeightDef()
        {
        }

        public int Id { get; set; }
        public int ContractLineId { get; set; }
        public int AccountDefinitionItemId { get; set; }
        public decimal Weight { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
    }
}
