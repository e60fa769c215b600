/*
 * Names the system a product sale report came from, with None as zero.
 */
namespace ContractOne.Domain.Enums
{
    public enum ProductSaleReportSourceEnum
    {
        None = 0,
        ContractOne = 1,
        ControlShop = 2
    }
}
