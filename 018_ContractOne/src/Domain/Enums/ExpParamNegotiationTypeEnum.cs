/*
 * Chooses between a negotiated limit and a fixed value, with None as zero.
 */
namespace ContractOne.Domain.Enums
{
    public enum ExpParamNegotiationTypeEnum
    {
        None = 0,
        NegotiatedLimit = 1,
        FixedValue = 2
    }
}
