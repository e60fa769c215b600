/*
 * Records a history entry that links a source measurement to a destination measurement within a
 * contract, stored in the table named by Definition.TableName. The constructor hands that name to
 * HistoricAbstract and subscribes a handler to OnBeforeAdd, so Validate runs before each add
 * raised through that event. The three id columns follow the same TableAdapterField and property
 * pattern as the other adjustment classes.
 */
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Historics;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments
{
    public class MeasurementAdjustmentHist : HistoricAbstract
    {
        #region Definition
        /// <summary>
        /// The name is built by Prefix.DefaultTableName, so the stored table name includes whatever
        /// that helper adds around "MeasurementAdjustmentHist".
        /// </summary>
        public struct Definition
        {
            /* Tabela usada para armazenar os históricos da medição */
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementAdjustmentHist");
        }

        public struct FieldsName
        {
            public static readonly string MeasurementSourceId = nameof(MeasurementSourceId);
            public static readonly string MeasurementDestId = nameof(MeasurementDestId);
            public static readonly string ContractId = nameof(ContractId);
        }

        /// <summary>
        /// These labels are plain strings and are not passed through i18n(), unlike those in
        /// MeasurementAdjustment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string MeasurementSourceId = "Medição de Origem";
            public static readonly string MeasurementDestId = "Medição de Destino";
            public static readonly string ContractId = "Contrato";
        }
        #endregion Definition

        #region Constructors
        /// <summary>
        /// The subscription is made per instance, so each history object runs its own Validate when
        /// its add event fires.
        /// </summary>
        public MeasurementAdjustmentHist() : base(Definition.TableName)
        {
            OnBeforeAdd += MeasurementAdjustmentHist_OnBeforeAdd;
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Any exception thrown by Validate propagates out of this handler to whatever raised
        /// OnBeforeAdd.
        /// </summary>
        private void MeasurementAdjustmentHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #endregion Events

        #region Fields
        private readonly TableAdapterField m_MeasurementSourceId = new(FieldsName.MeasurementSourceId, FieldsDescription.MeasurementSourceId, DbType.Int32);
        public int MeasurementSourceId
        {
            get { return m_MeasurementSourceId.GetInt32(); }
            set { m_MeasurementSourceId.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementDestId = new(FieldsName.MeasurementDestId, FieldsDescription.MeasurementDestId, DbType.Int32);
        public int MeasurementDestId
        {
            get { return m_MeasurementDestId.GetInt32(); }
            set { m_MeasurementDestId.Value = value; }
        }

        private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }
        #endregion Fields

        /// <summary>
        /// Checks source, destination and contract ids in that order and throws at the first one
        /// that matches its condition, so at most one message is raised per call.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(MeasurementSourceId))
                throw new Exception("Nº medição de origem é obrigatória para geração de histórico");

            if (decimal.Zero.Equals(MeasurementDestId))
                throw new Exception("Nº medição de destino é obrigatória para geração de histórico");

            if (decimal.Zero.Equals(ContractId))
                throw new Exception("Nº do contrato é obrigatório para geração de histórico");
        }
    }
}
