/*
 * Defines the lookup table for CondominiumMeasurementLineSourceEnum. Its constructor registers a
 * handler that runs before values are loaded and sets InicialValues to three rows, None,
 * ContractLine and ExtraCost. Each row is labelled with its Portuguese text from EnumDescription.
 * CondominiumMeasurementLine reads these values through SourceEnum and rejects None in Validate.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementLineSource : TableAdapterDomain<CondominiumMeasurementLineSourceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementLineSource");
        }

        public struct EnumDescription
        {
            public static readonly string None = "Não Definido";
            public static readonly string ContractLine = "Linha do Contrato";
            public static readonly string ExtraCost = "Cobrança Extra";
        }

        public CondominiumMeasurementLineSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += CondominiumMeasurementLineSource_OnBeforeLoadValues;
        }

        private void CondominiumMeasurementLineSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The handler rebuilds this list on every load event. A new enum member gets a row
            // here only if one is added to this list along with its EnumDescription text.
            InicialValues = new List<TableAdapter>
            {
                new CondominiumMeasurementLineSource
                {
                    ID = CondominiumMeasurementLineSourceEnum.None,
                    Description = EnumDescription.None
                },
                new CondominiumMeasurementLineSource
                {
                    ID = CondominiumMeasurementLineSourceEnum.ContractLine,
                    Description = EnumDescription.ContractLine
                },
                new CondominiumMeasurementLineSource
                {
                    ID = CondominiumMeasurementLineSourceEnum.ExtraCost,
                    Description = EnumDescription.ExtraCost
                }
            };
        }
    }
}
