/*
 * Plain identifier and description pair for a billing type.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.Billings.BillingTypes;

public class BillingType
{
    public int ID { get; set; }
    public string Description { get; set; }
}
