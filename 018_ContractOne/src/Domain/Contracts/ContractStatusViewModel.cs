/*
 * Pairs a status code and its description with a quantity, as a view-model row.
 */
namespace ContractOne.Domain.Contracts
{
    public class ContractStatusViewModel
    {
        public string Description { get; set; }
        public int Code { get; set; }
        public int Quantity { get; set; }
    }
}
