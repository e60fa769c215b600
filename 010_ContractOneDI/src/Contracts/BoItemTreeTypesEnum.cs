/*
 * Item tree types with explicit values 0 through 5; iNotATree is zero and so the default.
 */
namespace ContractOne.DI.Contracts {

    public enum BoItemTreeTypesEnum {
        iNotATree = 0,
        iAssemblyTree = 1,
        iSalesTree = 2,
        iProductionTree = 3,
        iTemplateTree = 4,
        iIngredient = 5
    }
}
