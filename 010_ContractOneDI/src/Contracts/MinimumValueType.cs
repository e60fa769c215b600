/*
 * Lookup-domain adapter for MinimumValueTypeEnum. The handler wired in the constructor sets
 * InicialValues to None, Monthly and Global when the base class raises OnBeforeLoadValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class MinimumValueType : TableAdapterDomain<MinimumValueTypeEnum>
{
    public MinimumValueType() : base(Definition.TableName)
    {        
        OnBeforeLoadValues += MinimumValueType_OnBeforeLoadValues;
    }

    private void MinimumValueType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each row is a new MinimumValueType, whose own constructor also subscribes this handler.
        InicialValues = new List<TableAdapter>
        {
            new MinimumValueType() { ID = MinimumValueTypeEnum.None, Description = "Não Definido" },
            new MinimumValueType() { ID = MinimumValueTypeEnum.Monthly, Description = "Mensal" },
            new MinimumValueType() { ID = MinimumValueTypeEnum.Global, Description = "Global" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("MinimumValueType");
    }
}
