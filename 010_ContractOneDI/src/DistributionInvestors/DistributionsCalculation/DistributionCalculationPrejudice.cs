/*
 * Maps one row of the DistributionCalculationPrejudice table, which ties a release, a distribution
 * event and a release type to an undertaking, contract and contract line, with a reference date
 * and a decimal value. The constructor creates a distribution event service and subscribes three
 * handlers to the base TableAdapter lifecycle events. Adding a row calls SaveLines and then the
 * service's IntegrationEvent, updating calls SaveLines, and removal calls FillLines and then
 * RemoveEvent. Each column is a TableAdapterField whose name and label come from the nested
 * structs, and the typed properties read and write those field objects.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationPrejudice : TableAdapter
    {
        /// <summary>
        /// Created in the constructor and handed this adapter on add and before remove, so the
        /// service works from the adapter's current field values.
        /// </summary>
        private readonly IDistributionEventService _distributionEventService;

        public DistributionCalculationPrejudice() : base(Definition.TableName, false)
        {
            // Assigned before any handler is subscribed, so no handler can run while the service
            // is still null.
            _distributionEventService = new DistributionEventService();

            base.OnAfterAdd += new TableAdapterEventHandler(DistributionCalculationEvent_OnAfterAdd);
            base.OnAfterUpdate += new TableAdapterEventHandler(DistributionCalculationEvent_OnAfterUpdate);

            base.OnBeforeRemove += new TableAdapterEventHandler(DistributionCalculationEvent_OnBeforeRemove);

        }

        #region Field declarations

        /// <summary>
        /// Id is the only field built with extra numeric and boolean arguments; the other integer
        /// columns pass just name, label and DbType.Int32.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationReleaseId = new TableAdapterField(FieldsName.DistributionCalculationReleaseId, FieldsDescription.DistributionCalculationReleaseId, DbType.Int32);
        private readonly TableAdapterField m_DistributionEventId = new TableAdapterField(FieldsName.DistributionEventId, FieldsDescription.DistributionEventId, DbType.Int32);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        /// <summary>
        /// Description uses an overload without a DbType, with 500 as its only extra argument.
        /// </summary>
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 500);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private readonly TableAdapterField m_PrejudiceValue = new TableAdapterField(FieldsName.PrejudiceValue, FieldsDescription.PrejudiceValue, DbType.Decimal, 18, 6);

        #endregion

        #region Events

        /// <summary>
        /// SaveLines runs before IntegrationEvent, so the service is called only after the lines
        /// step has finished for the new row.
        /// </summary>
        private void DistributionCalculationEvent_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
            _distributionEventService.IntegrationEvent(this);
        }
        
        /// <summary>
        /// Updates only run the lines step; unlike add and remove, they make no call to the event
        /// service.
        /// </summary>
        private void DistributionCalculationEvent_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }
        
        /// <summary>
        /// Subscribed to OnBeforeRemove, so FillLines and then RemoveEvent run ahead of the
        /// removal, while this adapter still holds the row's values.
        /// </summary>
        private void DistributionCalculationEvent_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
            _distributionEventService.RemoveEvent(this);
        }

        #endregion
        
        #region Métodos

        private void FillLines()
        {
        }

        private void SaveLines()
        {
        }

        #endregion

        #region Clone and CopyFrom

        // Construtor de cópia
        public DistributionCalculationPrejudice(DistributionCalculationPrejudice pDistributionCalculationPrejudice)
            : this()
        {
            // Chaining to this() first creates the service and registers the three handlers before
            // CopyBy runs, so a copy has the same event wiring as a new instance.
            CopyBy(pDistributionCalculationPrejudice);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every property below keeps its value in the matching TableAdapterField rather than in a
        /// backing variable, and reads it back through that field's typed getter: GetInt32,
        /// GetString, GetDateTime or GetDecimal.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DistributionCalculationReleaseId
        {
            get { return m_DistributionCalculationReleaseId.GetInt32(); }
            set { m_DistributionCalculationReleaseId.Value = value; }
        }

        public int DistributionEventId
        {
            get { return m_DistributionEventId.GetInt32(); }
            set { m_DistributionEventId.Value = value; }
        }

        public int DistributionReleaseTypeId
        {
            get { return m_DistributionReleaseTypeId.GetInt32(); }
            set { m_DistributionReleaseTypeId.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
        
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        /// <summary>
        /// Backed by m_ReferenceDate, the only DbType.DateTime column in this adapter.
        /// </summary>
        public DateTime ReferenceDate
        {
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }

        /// <summary>
        /// Backed by m_PrejudiceValue, the only decimal column, which is declared with 18 and 6 as
        /// its extra arguments.
        /// </summary>
        public decimal PrejudiceValue
        {
            get { return m_PrejudiceValue.GetDecimal(); }
            set { m_PrejudiceValue.Value = value; }
        }

        #endregion

        #region Structs

        public struct Definition
        {
            /// <summary>
            /// Computed once, when the struct's static fields are first used, and passed to the
            /// base TableAdapter by the parameterless constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationPrejudice");
        }

        /// <summary>
        /// These names are the first argument to each TableAdapterField above, so editing one
        /// changes the name that field is created with.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DistributionCalculationReleaseId = "DistributionCalculationReleaseId";
            public static readonly string DistributionEventId = "DistributionEventId";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string Description = "Description";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string PrejudiceValue = "PrejudiceValue";
        }

        /// <summary>
        /// Each label is passed through i18n once, during static initialisation; the resulting text
        /// is stored in a static readonly field and reused for every instance.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string DistributionCalculationReleaseId = "Apuração Lançamento".i18n();
            public static readonly string DistributionEventId = "Evento".i18n();
            public static readonly string DistributionReleaseTypeId = "Tipo de Lançamento".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string ContractId = "Nº Contrato".i18n();
            public static readonly string ContractLineId = "Linha Contrato".i18n();
            public static readonly string ReferenceDate = "Data Referência".i18n();
            public static readonly string PrejudiceValue = "Valor".i18n();
        }

        #endregion

    }
}
