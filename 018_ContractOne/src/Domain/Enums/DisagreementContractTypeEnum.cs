/*
 * Kinds of disagreement contract numbered 0 to 3, with None as 0.
 */
namespace ContractOne.Domain.Enums
{
    public enum DisagreementContractTypeEnum
    {
        None,
        Conclusion,
        Parcial,
        Total
    }
}
