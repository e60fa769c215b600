/*
 * A history record for a contract termination (distrato), built on HistoricAbstract's common
 * fields. The static Add creates the record through DBContractOne, sets the termination id, line,
 * text and source, and calls the base Add. The OnBeforeAdd handler then rejects a termination id
 * of 0. The base handler has already stamped the date, user and machine and checked the source.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;

namespace ContractOne.DI.Historics
{
    /// <summary>
    ///  Classe de Histórico de Distrato
    /// </summary>
    public class DisagreementContractHist : HistoricAbstract
    {
        #region TableAdapterField
        TableAdapterField m_DisagreementId = new TableAdapterField(FieldsName.DisagreementId, FieldsDescription.DisagreementId, System.Data.DbType.Int32);
        #endregion

        #region Methods
        public DisagreementContractHist() : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(MeasurementHist_OnBeforeAdd);
        }

        /// <summary>
        /// This check applies on insert only; updating an existing row does not repeat it.
        /// </summary>
        void MeasurementHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (DisagreementId == 0) throw new Exception("Número do distrato é obrigatório para geração de histórico");

        }
        #endregion

        #region Properties
        public int DisagreementId
        {
            get
            {
                return m_DisagreementId.GetInt32();
            }
            set
            {
                m_DisagreementId.Value = value;
            }
        }
        #endregion

        #region public Static Add
        /// <summary>
        /// lineId is optional and defaults to 0. Pass a line id when the history concerns one line
        /// of the termination rather than the whole document.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, int disagreementId, int lineId = 0)
        {
            DisagreementContractHist disagreementContractHist = DBContractOne.CreateObject<DisagreementContractHist>();
            disagreementContractHist.DisagreementId = disagreementId;
            disagreementContractHist.LineId = lineId;
            disagreementContractHist.Hist = hist;
            disagreementContractHist.SourceEnum = sourceEnum;
            disagreementContractHist.Add();
        }
        #endregion

        #region Structs
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractHist");
        }

        public struct FieldsName
        {
            public static readonly string DisagreementId = "DisagreementId";
        }

        public struct FieldsDescription
        {
            public static readonly string DisagreementId = "Nº do distrato";
        }
        #endregion
    }
}
