/*
 * Lookup table for MeasurementImportStatusEnum, the states that MeasurementImportLine reads and
 * sets. The OnBeforeLoadValues handler, subscribed in the constructor, supplies four rows: None,
 * WaintingImportation, Imported and Error.
 */
using System.Collections.Generic;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public class MeasurementImportStatus : TableAdapterDomain<MeasurementImportStatusEnum>
    {
        public MeasurementImportStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(MeasurementImportStatus_OnBeforeLoadValues);
        }

        /// <summary>
        /// Builds a fresh list each time the event fires. The labels are written inline here, not
        /// kept in an EnumDescription struct as in MeasurementImportCardCodeSource.
        /// </summary>
        void MeasurementImportStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new MeasurementImportStatus {ID = MeasurementImportStatusEnum.None, Description = "Não Definido" },
                new MeasurementImportStatus {ID = MeasurementImportStatusEnum.WaintingImportation, Description = "Aguardando Importação" },
                new MeasurementImportStatus {ID = MeasurementImportStatusEnum.Imported, Description = "Importado" },
                new MeasurementImportStatus {ID = MeasurementImportStatusEnum.Error, Description = "Erro na Importação" },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementImportStatus");
        }
    }
}
