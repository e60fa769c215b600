/*
 * Lookup table for MeasurementImportCardCodeSourceEnum, which records where an import line's
 * partner code came from. The constructor subscribes to OnBeforeLoadValues. The handler then
 * supplies three rows, None, Contract and Representative, as InicialValues, taking their labels
 * from EnumDescription.
 */
using System.Collections.Generic;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public class MeasurementImportCardCodeSource : TableAdapterDomain<MeasurementImportCardCodeSourceEnum>
    {
        public MeasurementImportCardCodeSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(MeasurementImportCardCodeSource_OnBeforeLoadValues);
        }

        /// <summary>
        /// Replaces InicialValues with a new list each time the event fires, so the rows come only
        /// from this code.
        /// </summary>
        void MeasurementImportCardCodeSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new MeasurementImportCardCodeSource {ID = MeasurementImportCardCodeSourceEnum.None, Description = EnumDescription.None },
                new MeasurementImportCardCodeSource {ID = MeasurementImportCardCodeSourceEnum.Contract, Description = EnumDescription.Contract },
                new MeasurementImportCardCodeSource {ID = MeasurementImportCardCodeSourceEnum.Representative, Description = EnumDescription.Representative },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementImportCardCodeSource");
        }

        /// <summary>
        /// Labels used by the rows in the handler above.
        /// </summary>
        public struct EnumDescription
        {
            public static readonly string None = "Não Definido";
            public static readonly string Contract = "Contrato";
            public static readonly string Representative = "Representante";
        }
    }
}
