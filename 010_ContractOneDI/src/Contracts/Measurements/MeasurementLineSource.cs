/*
 * Supplies the fixed set of measurement line sources as a TableAdapterDomain keyed by
 * MeasurementLineSourceEnum. The constructor hooks OnBeforeLoadValues, whose handler fills
 * InicialValues with two entries, each pairing an enum member with its description.
 */
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements;

public class MeasurementLineSource : TableAdapterDomain<MeasurementLineSourceEnum>
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineSource");
    }
    public MeasurementLineSource() : base(Definition.TableName)
    {
        OnBeforeLoadValues += MeasurementLineSource_OnBeforeLoadValues;
    }

    private void MeasurementLineSource_OnBeforeLoadValues(object? sender, TableAdapterEventArgs e)
    {
        base.InicialValues = new List<TableAdapter>()
        {
            new MeasurementLineSource(){ ID = MeasurementLineSourceEnum.ContractLine, Description = "Linha do Contrato" },
            new MeasurementLineSource(){ ID = MeasurementLineSourceEnum.MeasurementLineLinked, Description = "Linha de Medição" }
        };
    }
}
