/*
 * History record for a measurement import line. HistoricAbstract supplies the shared history
 * behaviour, and this class adds only MeasurementImportLineId, mapped to its own table through
 * Definition.TableName.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.DI.Historics;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public class MeasurementImportLineHist : HistoricAbstract
    {
        public MeasurementImportLineHist(): base(Definition.TableName) { }

        #region Validate
        /// <summary>
        /// Zero counts as not set. Any other id passes without checking that the line exists.
        /// </summary>
        public void Validate()
        {
            if (MeasurementImportLineId == 0) throw new Exception("Nº linha de importação não informado");
        }
        #endregion

        #region Fields
        /// <summary>
        /// Refers to the Id of a MeasurementImportLine.
        /// </summary>
        private TableAdapterField m_MeasurementImportLineId = new TableAdapterField(FieldsName.MeasurementImportLineId, FieldsDescription.MeasurementImportLineId, DbType.Int32);

        public int MeasurementImportLineId { get { return m_MeasurementImportLineId.GetInt32(); } set { m_MeasurementImportLineId.Value = value; } }
        #endregion Fields

        #region Header
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementImportLineHist");
        }

        public struct FieldsName
        {
            public static readonly string MeasurementImportLineId = "MeasurementImportLineId";
        }

        public struct FieldsDescription
        {
            public static readonly string MeasurementImportLineId = "Nº Linha de Importação";
        }
        #endregion Header
    }
}
