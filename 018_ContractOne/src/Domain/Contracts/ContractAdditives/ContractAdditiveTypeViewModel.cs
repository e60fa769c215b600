/*
 * Pairs an additive type identifier with a quantity.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives;

public class ContractAdditiveTypeViewModel
{
    public int Id { get; set; }
    public int Quantity { get; set; }
}
