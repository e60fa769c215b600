/*
 * Lookup-domain adapter for SaleRepRangeTypeEnum. The constructor subscribes a handler that, on
 * OnBeforeLoadValues, sets InicialValues to None, OneValueRange and EachValueRange.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class SaleRepRangeType : TableAdapterDomain<SaleRepRangeTypeEnum>
{
    public SaleRepRangeType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += SaleRepRangeType_OnBeforeLoadValues;
    }

    private void SaleRepRangeType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each entry is a new SaleRepRangeType with only ID and Description, and the list replaces
        // any earlier value each time the event fires.
        InicialValues = new List<TableAdapter>
        {
            new SaleRepRangeType() { ID = SaleRepRangeTypeEnum.None, Description = "Não Definido" },
            new SaleRepRangeType() { ID = SaleRepRangeTypeEnum.OneValueRange, Description = "Um Intervalo de Valor" },
            new SaleRepRangeType() { ID = SaleRepRangeTypeEnum.EachValueRange, Description = "Cada Intervalo de Valor" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("SaleRepRangeType");
    }
}
