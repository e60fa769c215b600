/*
 * Lookup-domain adapter for GuaranteedMinimumTypeEnum. Its constructor subscribes a handler that
 * sets InicialValues to two rows, None and MinimumValue, when the base class fires
 * OnBeforeLoadValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class GuaranteedMinimumType : TableAdapterDomain<GuaranteedMinimumTypeEnum>
{
    public GuaranteedMinimumType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += GuaranteedMinimumType_OnBeforeLoadValues;
    }

    private void GuaranteedMinimumType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // An enum member needs a matching row in this list to be part of the initial values.
        InicialValues = new List<TableAdapter>
        {
            new GuaranteedMinimumType() { ID = GuaranteedMinimumTypeEnum.None, Description = "Não Definido" },
            new GuaranteedMinimumType() { ID = GuaranteedMinimumTypeEnum.MinimumValue, Description = "Valor Mínimo" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("GuaranteedMinimumType");
    }
}
