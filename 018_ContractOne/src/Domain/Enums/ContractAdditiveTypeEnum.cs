/*
 * Kinds of contract additive numbered 0 to 6, with None as 0 and the default.
 */
namespace ContractOne.Domain.Enums
{
    public enum ContractAdditiveTypeEnum
    {
        None,
        DateConclusion,
        Readjust,
        Service,
        ReactivationAdditive,
        MultipleAdjustments,
        BusinessPartnerChange
    }
}
