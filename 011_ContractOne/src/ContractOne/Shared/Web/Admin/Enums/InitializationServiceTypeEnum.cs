/*
 * How a registered service is started; the tests send "MANUAL".
 */
namespace ContractOne.Shared.Web.Admin.Enums;

public enum InitializationServiceTypeEnum
{
    MANUAL,
    AUTOMATIC
}
