/*
 * Lookup-domain adapter for GuaranteedTypeEnum. The constructor subscribes a handler so that the
 * base class's OnBeforeLoadValues fills InicialValues with three rows, None, Customer and Owner,
 * each an instance with ID and Description set.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class GuaranteedType : TableAdapterDomain<GuaranteedTypeEnum>
{
    public GuaranteedType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += GuaranteedType_OnBeforeLoadValues;
    }

    private void GuaranteedType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Row order follows the list, with None first.
        InicialValues = new List<TableAdapter>()
        {
            new GuaranteedType() { ID = GuaranteedTypeEnum.None, Description = "Não Definido" },
            new GuaranteedType() { ID = GuaranteedTypeEnum.Customer, Description = "Garantido do Cliente" },
            new GuaranteedType() { ID = GuaranteedTypeEnum.Owner, Description = "Garantido do Proprietário" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("GuaranteedType");
    }
}
