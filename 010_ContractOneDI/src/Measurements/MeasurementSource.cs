/*
 * Seeds the measurement-source lookup table with four fixed rows, in the same pattern as the other
 * TableAdapterDomain lookups here: the constructor passes the table name from Definition to the
 * base class and subscribes to OnBeforeLoadValues, whose handler assigns InicialValues.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Measurements
{

    public class MeasurementSource : TableAdapterDomain<MeasurementSourceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementSource");
        }
                
        public MeasurementSource() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += MeasurementSource_OnBeforeLoadValues;
        }

        private void MeasurementSource_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // The list is rebuilt on every raise of the event. Because ID is typed as
            // MeasurementSourceEnum, a new source needs an enum member as well as a row here.
            this.InicialValues = new List<TableAdapter>()
            {
                new MeasurementSource(){ID = MeasurementSourceEnum.Medicao, Description = "Medição"},
                new MeasurementSource(){ID = MeasurementSourceEnum.Faturamento, Description = "Faturamento"},
                new MeasurementSource(){ID = MeasurementSourceEnum.RentDistribution, Description = "Distribuição de Aluguel"},
                new MeasurementSource(){ID = MeasurementSourceEnum.CondominiumDistribution, Description = "Distribuição de Condomínio"}
            };
        }        
    }
}
