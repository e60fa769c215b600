/*
 * Lookup-domain adapter over BoItemTreeTypesEnum that seeds six item tree types as InicialValues
 * from an OnBeforeLoadValues handler.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class TreeType : TableAdapterDomain<BoItemTreeTypesEnum>
{
    /// <summary>
    /// The table name is built inline with Prefix.DefaultTableName instead of through a Definition
    /// struct, so there is no TableName constant for other code to reference.
    /// </summary>
    public TreeType() : base(Prefix.DefaultTableName("TreeType"))
    {

        OnBeforeLoadValues += TreeType_OnBeforeLoadValues;
    }

    private void TreeType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Six rows, from iNotATree through iIngredient, each a new TreeType with ID and
        // Description.
        InicialValues = new List<TableAdapter>()
        {
            new TreeType() { ID = BoItemTreeTypesEnum.iNotATree, Description = "Item" },
            new TreeType() { ID = BoItemTreeTypesEnum.iAssemblyTree, Description = "Montagem" },
            new TreeType() { ID = BoItemTreeTypesEnum.iSalesTree, Description = "Vendas" },
            new TreeType() { ID = BoItemTreeTypesEnum.iProductionTree, Description = "Produção" },
            new TreeType() { ID = BoItemTreeTypesEnum.iTemplateTree, Description = "Modelo" },
            new TreeType() { ID = BoItemTreeTypesEnum.iIngredient, Description = "Ingrediente" }
        };
    }
}
