/*
 * Marks a line for special processing; PriceGuarantee is the only kind beyond None.
 */
namespace ContractOne.Domain.Enums
{
    public enum LineProcessTypeEnum
    {
        None = 0,
        PriceGuarantee = 1
    }
}
