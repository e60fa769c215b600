/*
 * Report types for product sales; None is 0, the default value.
 */
namespace ContractOne.Common.Enums;

public enum ProductSaleReportTypeEnum
{
	None,
	Contract,
	Item
}
