/*
 * Document kind: items is 0 and service is 1, by declaration order.
 */
namespace ContractOne.Domain.Enums
{
    public enum BoDocumentTypesEnum
    {
        dDocument_Items, dDocument_Service
    }
}
