/*
 * Maps one distribution event row onto a table adapter. Each column is a TableAdapterField, and
 * the public properties read and write those fields through typed getters. An event also owns a
 * list of DistributionEventLine objects. FillEventLines loads that list by the event's Id. After
 * the event itself is added or updated, SaveLines stamps that Id on every line in the list, hands
 * the list to the base SaveLines and then marks each line with eState.None. FieldsName,
 * FieldsDescription and the field declarations share the same constants, so a column is renamed or
 * relabelled in one place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// Persistence goes through the TableAdapter base. The handlers wired in the constructor are
    /// what tie the child lines to a save of the header.
    /// </summary>
    public class DistributionEvent : TableAdapter
    {
        #region Bases

        public struct Definition
        {
            /// <summary>
            /// Built by passing the bare name to Prefix.DefaultTableName and handed to the base
            /// constructor, so changing it changes which table every DistributionEvent instance
            /// reads and writes.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionEvent");
        }

        /// <summary>
        /// Column names used by the field declarations below; each one is spelled the same as the
        /// property it backs.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string Status = "Status";
            public static readonly string Origin = "Origin";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Installments = "Installments";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string TransId = "TransId";
            public static readonly string LineId = "LineId";
            public static readonly string ShortName = "ShortName";
            public static readonly string LongName = "LongName";
            public static readonly string EventValue = "EventValue";
            public static readonly string EventDate = "EventDate";
            public static readonly string EventUser = "EventUser";
        }

        /// <summary>
        /// Display labels for the same columns. Each i18n call runs once, when these static fields
        /// are first initialized, so a label keeps whatever text i18n returned at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string Origin = "Origem".i18n();
            public static readonly string DistributionReleaseTypeId = "Tipo de Lançamento".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string Installments = "Parcelas".i18n();
            public static readonly string ReferenceDate = "Data Referência".i18n();
            public static readonly string TransId = "Lançamento".i18n();
            public static readonly string LineId = "Linha".i18n();
            public static readonly string ShortName = "Nº Conta / Nº PN".i18n();
            public static readonly string LongName = "Nome Conta / Nome PN".i18n();
            public static readonly string EventValue = "Valor Total".i18n();
            public static readonly string EventDate = "Data Evento".i18n();
            public static readonly string EventUser = "Usuário".i18n();
        }

        #endregion

        /// <summary>
        /// Id is the only field declared with the extra arguments 11, 0 and two true flags. The
        /// other fields pass either a DbType, a DbType with two numbers, or a single number for
        /// text columns.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 500);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_Origin = new TableAdapterField(FieldsName.Origin, FieldsDescription.Origin, DbType.Int32);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_Installments = new TableAdapterField(FieldsName.Installments, FieldsDescription.Installments, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.Date);
        private readonly TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, FieldsDescription.TransId, DbType.Int32);
        private readonly TableAdapterField m_LineId = new TableAdapterField(FieldsName.LineId, FieldsDescription.LineId, DbType.Int32);
        private readonly TableAdapterField m_ShortName = new TableAdapterField(FieldsName.ShortName, FieldsDescription.ShortName, 30);
        private readonly TableAdapterField m_LongName = new TableAdapterField(FieldsName.LongName, FieldsDescription.LongName, 100);
        /// <summary>
        /// EventValue is the only decimal in this class and is declared with 13 and 6, while the
        /// calculation unit declares its amounts with 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_EventValue = new TableAdapterField(FieldsName.EventValue, FieldsDescription.EventValue, DbType.Decimal,13,6);
        private readonly TableAdapterField m_EventDate = new TableAdapterField(FieldsName.EventDate, FieldsDescription.EventDate, DbType.DateTime);
        private readonly TableAdapterField m_EventUser = new TableAdapterField(FieldsName.EventUser, FieldsDescription.EventUser, 50);

        /// <summary>
        /// The line list starts empty, so saving a new event with no lines runs SaveLines over
        /// nothing instead of failing on null. Add and update share the same before-save handler
        /// and the same line saving, so a header saved either way also saves its lines.
        /// </summary>
        public DistributionEvent() : base(Definition.TableName, false)
        {
            DistributionEventLines = new List<DistributionEventLine>();

            OnBeforeAdd += DistributionEvent_OnBeforeSave;
            OnBeforeUpdate += DistributionEvent_OnBeforeSave;

            OnAfterAdd += OnOnAfterAdd;
            OnAfterUpdate += OnOnAfterUpdate;
        }

        /// <summary>
        /// Reached through OnAfterUpdate, so the line save follows the header's own update.
        /// </summary>
        private void OnOnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Reached through OnAfterAdd, so lines are saved only after the header's add.
        /// </summary>
        private void OnOnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionEvent_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
   
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the empty line list and all four handlers
        /// exist before CopyBy fills the fields from the source event.
        /// </summary>
        public DistributionEvent(DistributionEvent pDistributionEvent) : this()
        {
            CopyBy(pDistributionEvent);
        }

        /// <summary>
        /// Must not be null when the event is added or updated, because SaveLines iterates it.
        /// FillEventLines replaces the whole list rather than merging into it.
        /// </summary>
        public List<DistributionEventLine> DistributionEventLines { get; set; }

        /// <summary>
        /// Example: an event with Id 42 and three lines sets DistributionEventId to 42 on all
        /// three, passes the list to the base SaveLines, then sets each line's StateRecord to
        /// eState.None.
        /// </summary>
        private void SaveLines()
        {
            DistributionEventLines.ForEach(c =>
            {
                c.DistributionEventId = Id;
            });

            // The Id stamp above has to happen before this call; otherwise the lines would be
            // saved with whatever event id they carried before.
            base.SaveLines(DistributionEventLines);

            // Reached only if the base call returns normally. If it throws, the lines keep the
            // states they had before the save.
            DistributionEventLines.ForEach(c => c.StateRecord = eState.None);
        }
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public string Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }

        public int Status { get { return m_Status.GetInt32(); } set { m_Status.Value = value; } }

        /// <summary>
        /// Shares m_Status with Status, so the two views always agree. For example, setting Status
        /// = 2 makes StatusEnum return (DistributionEventStatusEnum)2. The cast also accepts
        /// numbers that name no enum member.
        /// </summary>
        public DistributionEventStatusEnum StatusEnum { get { return (DistributionEventStatusEnum)m_Status.GetInt32(); } set { m_Status.Value = (int)value; } }

        public int Origin { get { return m_Origin.GetInt32(); } set { m_Origin.Value = value; } }

        /// <summary>
        /// Same pairing as StatusEnum, but over m_Origin, so Origin and OriginEnum always read the
        /// same stored number.
        /// </summary>
        public DistributionEventOriginEnum OriginEnum { get { return (DistributionEventOriginEnum)m_Origin.GetInt32(); } set { m_Origin.Value = (int)value; } }

        public int DistributionReleaseTypeId { get { return m_DistributionReleaseTypeId.GetInt32(); } set { m_DistributionReleaseTypeId.Value = value; } }

        public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

        public int Installments { get { return m_Installments.GetInt32(); } set { m_Installments.Value = value; } }

        public DateTime ReferenceDate { get { return m_ReferenceDate.GetDateTime(); } set { m_ReferenceDate.Value = value; } }

        public int TransId { get { return m_TransId.GetInt32(); } set { m_TransId.Value = value; } }

        public int LineId { get { return m_LineId.GetInt32(); } set { m_LineId.Value = value; } }

        public string ShortName { get { return m_ShortName.GetString(); } set { m_ShortName.Value = value; } }

        public string LongName { get { return m_LongName.GetString(); } set { m_LongName.Value = value; } }

        public decimal EventValue { get { return m_EventValue.GetDecimal(); } set { m_EventValue.Value = value; } }

        public DateTime EventDate { get { return m_EventDate.GetDateTime(); } set { m_EventDate.Value = value; } }

        public string EventUser { get { return m_EventUser.GetString(); } set { m_EventUser.Value = value; } }

        #region metodos

        /// <summary>
        /// Replaces the list reference with every DistributionEventLine whose DistributionEventId
        /// equals this Id. Lines that were added to the old list but never saved are no longer
        /// reachable from this event. Id must be set before calling.
        /// </summary>
        public void FillEventLines()
        {
            DistributionEventLines = Factory.DBContractOne.GetAll<DistributionEventLine>
            (
                new KeyValuePair<string, object>(DistributionEventLine.FieldsName.DistributionEventId, Id)
            );
        }
        #endregion
    }
}
