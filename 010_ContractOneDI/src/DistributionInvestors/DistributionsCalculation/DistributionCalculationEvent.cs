/*
 * Maps one table row that links a distribution calculation release to a distribution event line,
 * with a reference date and a line value. The constructor creates its own DistributionEventService
 * and attaches handlers to three lifecycle events. After a row is added, SaveLines runs and the
 * linked event line is set to InCalculation. After an update, only SaveLines runs. Before a row is
 * removed, FillLines runs and the event line is set to Released. The copy constructor runs the
 * default constructor first, so a copy gets the same handlers.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationEvent : TableAdapter
    {
        /// <summary>
        /// Each record builds its own service in the constructor; it is not injected.
        /// </summary>
        private readonly IDistributionEventService _distributionEventService;

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationReleaseId = new TableAdapterField(FieldsName.DistributionCalculationReleaseId, FieldsDescription.DistributionCalculationReleaseId, DbType.Int32);
        private readonly TableAdapterField m_DistributionEventLineId = new TableAdapterField(FieldsName.DistributionEventLineId, FieldsDescription.DistributionEventLineId, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        /// <summary>
        /// Decimal column with precision 18 and scale 6, so it keeps up to six decimal places.
        /// </summary>
        private readonly TableAdapterField m_LineValue = new TableAdapterField(FieldsName.LineValue, FieldsDescription.LineValue, DbType.Decimal, 18, 6);

        public struct Definition
        {
            /// <summary>
            /// The physical table name comes from Prefix.DefaultTableName, not from the literal
            /// alone.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationEvent");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DistributionCalculationReleaseId = "DistributionCalculationReleaseId";
            public static readonly string DistributionEventLineId = "DistributionEventLineId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string LineValue = "LineValue";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string DistributionCalculationReleaseId = "Apuração Lançamento".i18n();
            public static readonly string DistributionEventLineId = "Evento Linha".i18n();
            public static readonly string ReferenceDate = "Data Referência".i18n();
            public static readonly string LineValue = "Valor".i18n();
        }

        /// <summary>
        /// Passes useCodeGeneratorType: false to the base adapter.
        /// </summary>
        public DistributionCalculationEvent() : base(Definition.TableName, useCodeGeneratorType: false)
        {
            _distributionEventService = new DistributionEventService();

            // The handlers are attached once per instance, in the constructor, so every object
            // created through this constructor or the copy constructor reacts to add, update and
            // remove.
            OnAfterAdd += DistributionCalculationEvent_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationEvent_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationEvent_OnBeforeRemove;
        }

        private void DistributionCalculationEvent_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();

            // Uses the DistributionEventLineId held on this record when the add completes; if that
            // value changes later, the event line marked here does not change with it.
            _distributionEventService.UpdateEventLine(DistributionEventLineId, DistributionEventStatusEnum.InCalculation);
        }

        private void DistributionCalculationEvent_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionCalculationEvent_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();

            // Sets the linked event line to Released before the row itself is removed.
            _distributionEventService.UpdateEventLine(DistributionEventLineId, DistributionEventStatusEnum.Released);
        }

        private void FillLines()
        {
        }

        private void SaveLines()
        {
        }

        /// <summary>
        /// this() runs first, so the fields and event handlers exist before CopyBy copies values
        /// from the source record.
        /// </summary>
        public DistributionCalculationEvent(DistributionCalculationEvent pDistributionCalculationEvent) : this() =>
            base.CopyBy(pDistributionCalculationEvent);

        #region [ Propriedades ]

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DistributionCalculationReleaseId
        {
            get => m_DistributionCalculationReleaseId.GetInt32();
            set => m_DistributionCalculationReleaseId.Value = value;
        }

        public int DistributionEventLineId
        {
            get => m_DistributionEventLineId.GetInt32();
            set => m_DistributionEventLineId.Value = value;
        }

        public DateTime ReferenceDate
        {
            get => m_ReferenceDate.GetDateTime();
            set => m_ReferenceDate.Value = value;
        }

        public decimal LineValue
        {
            get => m_LineValue.GetDecimal();
            set => m_LineValue.Value = value;
        }

        #endregion
    }
}
