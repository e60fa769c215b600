/*
 * Document statuses 0 to 3; CONFIRMADO is an alias of Open, sharing value 1.
 */
namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public enum BeneficiaryProvisionDocStatusEnum
    {
        None = 0,
        Open = 1,
        Canceled = 2,
        Closed = 3,
        CONFIRMADO = Open
    }
}
