/*
 * A history record for a measurement (medição), built on HistoricAbstract's common fields. The
 * static Add creates the record through DBContractOne, fills in the measurement id, line, text and
 * source, and calls the base Add. That call raises OnBeforeAdd, where this class rejects a
 * measurement id of 0. This happens after the base handler has stamped the audit fields and
 * required a source other than None.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;

namespace ContractOne.DI.Historics
{
    /// <summary>
    ///  Classe de Histórico de Medição
    /// </summary>
    public class MeasurementHist : HistoricAbstract
    {
        #region TableAdapterField
        TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        #endregion

        #region Methods
        public MeasurementHist() : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(MeasurementHist_OnBeforeAdd);
        }

        /// <summary>
        /// Only the measurement id is checked here. The line id may stay 0, which is the default of
        /// Add's lineId.
        /// </summary>
        void MeasurementHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (MeasurementId == 0) throw new Exception("Número da medição é obrigatório para geração de histórico");

        }
        #endregion

        #region Properties
        public int MeasurementId
        {
            get
            {
                return m_MeasurementId.GetInt32();
            }
            set
            {
                m_MeasurementId.Value = value;
            }
        }
        #endregion

        #region public Static Add
        /// <summary>
        /// Every call writes a new row; nothing here looks for an existing history with the same
        /// measurement and text.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, int measurementId, int lineId = 0)
        {
            MeasurementHist measturementHist = DBContractOne.CreateObject<MeasurementHist>();
            measturementHist.MeasurementId = measurementId;
            measturementHist.LineId = lineId;
            measturementHist.Hist = hist;
            measturementHist.SourceEnum = sourceEnum;
            measturementHist.Add();
        }
        #endregion

        #region Structs
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementHist");
        }

        public struct FieldsName
        {
            public static readonly string MeasurementId = "MeasurementId";
        }

        public struct FieldsDescription
        {
            public static readonly string MeasurementId = "Nº da medição";
        }
        #endregion
    }
}
