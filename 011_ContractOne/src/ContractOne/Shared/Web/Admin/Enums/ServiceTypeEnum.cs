/*
 * Kind of registered service; its only member is sent by name.
 */
namespace ContractOne.Shared.Web.Admin.Enums;

public enum ServiceTypeEnum
{
    CONTRACTONE
}
