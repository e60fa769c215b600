/*
 * Lookup-domain adapter for MeasurementByEnum. Its OnBeforeLoadValues handler seeds three rows,
 * ByValue, ByPercent and ByQuantity, and it has a copy constructor built on CopyBy.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class MeasurementBy : TableAdapterDomain<MeasurementByEnum>
{
    public MeasurementBy() : base(Definition.TableName)
    {
        OnBeforeLoadValues += MeasurementBy_OnBeforeLoadValues;
    }

    private void MeasurementBy_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
        // There is no None row here, so ByValue is the first seeded entry.
        InicialValues = new List<TableAdapter>()
        {
            new MeasurementBy() { ID = MeasurementByEnum.ByValue, Description = "Valor"},
            new MeasurementBy() { ID = MeasurementByEnum.ByPercent, Description = "Percentual"},
            new MeasurementBy() { ID = MeasurementByEnum.ByQuantity, Description = "Quantidade"},
        };
    }

    /// <summary>
    /// this() runs first, wiring the handler and table name, then CopyBy copies the given instance.
    /// </summary>
    public MeasurementBy(MeasurementBy pMeasurementByEnum) : this()
    {
        CopyBy(pMeasurementByEnum);
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("MeasurementBy");
    }
}
