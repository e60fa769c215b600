/*
 * Item tree kinds numbered 0 to 5, with not-a-tree as 0.
 */
namespace ContractOne.Domain.Enums
{
    public enum BoItemTreeTypesEnum
    {
        iNotATree,
        iAssemblyTree,
        iSalesTree,
        iProductionTree,
        iTemplateTree,
        iIngredient
    }
}
