/*
 * Pairs an additive status identifier with a quantity.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives;

public class ContractAdditiveStatusViewModel
{
    public int Id { get; set; }
    public int Quantity { get; set; }
}
