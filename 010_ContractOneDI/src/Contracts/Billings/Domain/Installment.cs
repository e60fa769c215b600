/*
 * Stores one billing installment of a contract line as a table row and turns open installments
 * into billing measurements. The AllowBilling overloads check the installment's status in the
 * database, build a measurement from one installment or from a group of them, save it, close each
 * installment with the new measurement's Id, and hand the measurement to ServiceBilling to create
 * apportionments. COM failures in the transactional paths go to NotifyExceptionOnAllowBill, which
 * reconnects and re-runs the same path, counting attempts on ServiceBillingToProcess. Installment
 * schedules start with FillByContractLine and continue through GetNextInstallment, which both
 * derive values and dates from the private base dates. Every Add and Update first passes the
 * due-date and discount checks wired up in the constructor.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    /// <summary>
    /// Each persisted value lives in a TableAdapterField whose column name comes from FieldsName.
    /// Properties read and write those fields, so the row state the base adapter saves is the same
    /// state this class's logic uses.
    /// </summary>
    public class Installment : TableAdapter, IAllowableToBilling, IDocumentTotal
    {
        /// <summary>
        /// TableName is built by Prefix.DefaultTableName from the class name. GetInstallmentBy puts
        /// it directly into its raw SQL text.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(Installment));
        }

        /// <summary>
        /// Column names equal the property names through nameof, so renaming a property here also
        /// renames the column key used by Collumns lookups and GetAll filters.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string Sequence = nameof(Sequence);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string InstallmentStatusId = nameof(InstallmentStatusId);
            public static readonly string DocEntry = nameof(DocEntry);
            public static readonly string DateAdd = nameof(DateAdd);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DueDate = nameof(DueDate);
            public static readonly string BillingTypeId = nameof(BillingTypeId);
            public static readonly string RecurrenceType = nameof(RecurrenceType);
            public static readonly string Comments = nameof(Comments);
            public static readonly string DateBilling = nameof(DateBilling);
            public static readonly string WhsCode = nameof(WhsCode);
            public static readonly string RepresentativeCode = nameof(RepresentativeCode);
            public static readonly string RepresentativeName = nameof(RepresentativeName);
            public static readonly string SourceId = nameof(SourceId);
            public static readonly string BaseValue = nameof(BaseValue);
            public static readonly string ParticipationValue = nameof(ParticipationValue);
            public static readonly string MinimumValue = nameof(MinimumValue);
            public static readonly string ConfirmsParticipation = nameof(ConfirmsParticipation);
            public static readonly string Currency = nameof(Currency);
            public static readonly string MeasuredValue = nameof(MeasuredValue);
            public static readonly string SlpCode = nameof(SlpCode);
            public static readonly string SlpName = nameof(SlpName);
            public static readonly string PaymentMethod = nameof(PaymentMethod);
            public static readonly string DateCompetence = nameof(DateCompetence);
            public static readonly string State1 = nameof(State1);
            public static readonly string ReferenceDateInitial = nameof(ReferenceDateInitial);
            public static readonly string ReferenceDateFinal = nameof(ReferenceDateFinal);
            public static readonly string DaysForProrated = nameof(DaysForProrated);
            public static readonly string PurchaseOrderId = nameof(PurchaseOrderId);
            public static readonly string DiscPercent = nameof(DiscPercent);
            public static readonly string Discount = nameof(Discount);
            public static readonly string DateStart = nameof(DateStart);
            public static readonly string DateEnd = nameof(DateEnd);
            public static readonly string DiscountContractInstallment = nameof(DiscountContractInstallment);
        }

        /// <summary>
        /// Labels are passed as column descriptions and reused by GetFieldsToReport. Discount and
        /// DiscountContractInstallment skip i18n, so they are shown exactly as written.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string Sequence = "Parcela".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string ContractLineId = "Linha do Contrato".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string InstallmentStatusId = "Status".i18n();
            public static readonly string DocEntry = "Nº da Nota".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string DocTotal = "Total da parcela".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string BillingTypeId = "Tipo do faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string DateBilling = "Data do Faturamento".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string RepresentativeCode = "Representante".i18n();
            public static readonly string RepresentativeName = "Nome Representante".i18n();
            public static readonly string SourceId = "Origem".i18n();
            public static readonly string BaseValue = "Valor Base".i18n();
            public static readonly string ParticipationValue = "Valor Participação".i18n();
            public static readonly string MinimumValue = "Valor Mínimo".i18n();
            public static readonly string ConfirmsParticipation = "Conf. Part.".i18n();
            public static readonly string Currency = "Moeda".i18n();
            public static readonly string MeasuredValue = "Valor Medido".i18n();
            public static readonly string SlpCode = "Vendedor".i18n();
            public static readonly string SlpName = "Nome Vendedor".i18n();
            public static readonly string PaymentMethod = "Forma de Pagamento".i18n();
            public static readonly string DateCompetence = "Competência".i18n();
            public static readonly string State1 = "Estado".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string DaysForProrated = "Dias para pro rata".i18n();
            public static readonly string PurchaseOrderId = "Nº Pedido de Compra".i18n();
            public static readonly string DiscPercent = "% Desconto".i18n();
            public static readonly string Discount = "Desconto";
            public static readonly string DateStart = "Início do Contrato".i18n();
            public static readonly string DateEnd = "Fim do Contrato".i18n();
            public static readonly string DiscountContractInstallment = "Motivo Padrão do Desconto";
        }

        private const int SIX_DECIMAL_PLACES = 6;

        public bool UpdateDiscPercent;
        /// <summary>
        /// Backing column for Id, the key that GetByKey, IsStatuOpenOnDb and
        /// GetInstallmentsToUpdateDocTotal look installments up by.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_InstallmentStatusId = new TableAdapterField(FieldsName.InstallmentStatusId, FieldsDescription.InstallmentStatusId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        /// <summary>
        /// DueDate is declared as a Date column while DateBilling is DateTime, but
        /// RefresInstallmentDate strips the time from both, so generated installments carry
        /// midnight values.
        /// </summary>
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_BillingTypeId = new TableAdapterField(FieldsName.BillingTypeId, FieldsDescription.BillingTypeId, DbType.Int32);
        private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private readonly TableAdapterField m_RepresentativeCode = new TableAdapterField(FieldsName.RepresentativeCode, FieldsDescription.RepresentativeCode, 15);
        private readonly TableAdapterField m_RepresentativeName = new TableAdapterField(FieldsName.RepresentativeName, FieldsDescription.RepresentativeName, 200);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ParticipationValue = new TableAdapterField(FieldsName.ParticipationValue, FieldsDescription.ParticipationValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_MinimumValue = new TableAdapterField(FieldsName.MinimumValue, FieldsDescription.MinimumValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ConfirmsParticipation = new TableAdapterField(FieldsName.ConfirmsParticipation, FieldsDescription.ConfirmsParticipation, DbType.Boolean);
        private readonly TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, FieldsDescription.Currency, 3);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DaysForProrated = new TableAdapterField(FieldsName.DaysForProrated, FieldsDescription.DaysForProrated, DbType.Int32);
        private readonly TableAdapterField m_DiscPercent = new TableAdapterField(FieldsName.DiscPercent, FieldsDescription.DiscPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Discount = new TableAdapterField(FieldsName.Discount, FieldsDescription.Discount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DiscountContractInstallment = new TableAdapterField(FieldsName.DiscountContractInstallment, FieldsDescription.DiscountContractInstallment, DbType.Int32);
        /// <summary>
        /// These two base dates are not columns. Only FillByContractLine and GetNextInstallment set
        /// them, right before RefresInstallmentDate reads them. On any other instance they stay at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _dueDateBase = DateTime.MinValue;
        private DateTime _dateBillingBase = DateTime.MinValue;

        /// <summary>
        /// The hooks make every Add and Update run the date and discount checks. Starting
        /// GuaranteedsMinimum as an empty list keeps the Any() call in
        /// AddGuaranteedFromGuaranteedMinimum from failing when no guarantees were set.
        /// </summary>
        public Installment() : base(Definition.TableName, true)
        {
            OnBeforeAdd += Installment_OnBeforeAdd;
            OnBeforeUpdate += Installment_OnBeforeUpdate;
            GuaranteedsMinimum = new List<MeasurementLineGuaranteed>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the copy gets its own hooks and list
        /// before CopyBy takes the source's values. GetNextInstallment builds each following
        /// installment this way.
        /// </summary>
        public Installment(Installment installment) : this()
        {
            CopyBy(installment);
        }

        /// <summary>
        /// Throwing here aborts the update, so ChangeDueDate, CloseInstalllment,
        /// ChangeInstallmentStatus and the cancel/reopen loops all fail on a missing due date or a
        /// negative discount.
        /// </summary>
        private void Installment_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            AssertInstallmentDateIsValid();
            AssertmDiscPercent();
        }

        /// <summary>
        /// DateAdd is stamped with the server's date before validation, so a new row records the
        /// database clock rather than the client's. A failed check still leaves DateAdd changed in
        /// memory.
        /// </summary>
        private void Installment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = ServerDate.GetServerDate();
            AssertInstallmentDateIsValid();
            AssertmDiscPercent();
        }

        /// <summary>
        /// When set, the single-installment CreateMeasurementAndSetValues puts the new measurement
        /// into the waiting-for-sales-order state.
        /// </summary>
        public bool ShouldWaitingAllowSalesOrder { get; set; }
        /// <summary>
        /// Guaranteed measurement lines held only in memory. For a minimum-value line they are
        /// attached to it and their values are subtracted from DocTotal.
        /// </summary>
        public List<MeasurementLineGuaranteed> GuaranteedsMinimum { get; set; }

        public DateTime InvoiceDueDate { get; set; }

        #region Properties

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int RecurrenceType
        {
            get { return m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = value; }
        }

        /// <summary>
        /// A typed view over the same column as RecurrenceType. Writing either one changes both.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum)m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = (int)value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public int Sequence
        {
            get { return m_Sequence.GetInt32(); }
            set { m_Sequence.Value = value; }
        }

        public int InstallmentStatusId
        {
            get { return m_InstallmentStatusId.GetInt32(); }
            set { m_InstallmentStatusId.Value = value; }
        }

        /// <summary>
        /// Typed view of InstallmentStatusId. IsOpen, IsCanceled, IsClosed and the
        /// SetOpen/SetClose/SetCanceled helpers all go through it.
        /// </summary>
        public InstallmentStatusEnum InstallmentStatusEnum
        {
            get { return (InstallmentStatusEnum)m_InstallmentStatusId.GetInt32(); }
            set { m_InstallmentStatusId.Value = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public int BillingTypeId
        {
            get { return m_BillingTypeId.GetInt32(); }
            set { m_BillingTypeId.Value = value; }
        }

        /// <summary>
        /// Goes through BillingTypeId rather than the field directly, so both always reflect one
        /// stored integer.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get { return (BillingTypeEnum)BillingTypeId; }
            set { BillingTypeId = (int)value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        public DateTime DateBilling
        {
            get { return m_DateBilling.GetDateTime(); }
            set { m_DateBilling.Value = value; }
        }

        public string RepresentativeCode
        {
            get { return m_RepresentativeCode.GetString(); }
            set { m_RepresentativeCode.Value = value; }
        }

        public string RepresentativeName
        {
            get { return m_RepresentativeName.GetString(); }
            set { m_RepresentativeName.Value = value; }
        }

        public int SourceId
        {
            get { return m_SourceId.GetInt32(); }
            set { m_SourceId.Value = value; }
        }

        /// <summary>
        /// Typed view of SourceId. FillByContractLine copies the raw id from the contract line.
        /// </summary>
        public LineSourceNum SourceEnum
        {
            get { return (LineSourceNum)m_SourceId.GetInt32(); }
            set { m_SourceId.Value = (int)value; }
        }

        public decimal BaseValue
        {
            get { return m_BaseValue.GetDecimal(); }
            set { m_BaseValue.Value = value; }
        }

        public decimal ParticipationValue
        {
            get { return m_ParticipationValue.GetDecimal(); }
            set { m_ParticipationValue.Value = value; }
        }

        public decimal MinimumValue
        {
            get { return m_MinimumValue.GetDecimal(); }
            set { m_MinimumValue.Value = value; }
        }

        public bool ConfirmsParticipation
        {
            get { return m_ConfirmsParticipation.GetBoolean(); }
            set { m_ConfirmsParticipation.Value = value; }
        }

        public string Currency
        {
            get { return m_Currency.GetString(); }
            set { m_Currency.Value = value; }
        }

        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }
        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }
        public int DaysForProrated
        {
            get { return m_DaysForProrated.GetInt32(); }
            set { m_DaysForProrated.Value = value; }
        }
        public decimal DiscPercent
        {
            get { return m_DiscPercent.GetDecimal(); }
            set { m_DiscPercent.Value = value; }
        }

        public decimal Discount
        {
            get { return m_Discount.GetDecimal(); }
            set { m_Discount.Value = value; }
        }

        public int DiscountContractInstallment
        {
            get { return m_DiscountContractInstallment.GetInt32(); }
            set { m_DiscountContractInstallment.Value = value; }
        }

        /// <summary>
        /// Typed view of the DiscountContractInstallment column as a default-reason place.
        /// </summary>
        public DefaultReasonPlaceEnum DiscountContractInstallmentEnum
        {
            get { return (DefaultReasonPlaceEnum)m_DiscountContractInstallment.GetInt32(); }
            set { m_DiscountContractInstallment.Value = (int)value; }
        }
        #endregion

        /// <summary>
        /// From here on, the auto-properties have no backing TableAdapterField, unlike the mapped
        /// region above.
        /// </summary>
        public decimal InvoiceDocTotal { get; set; }
        public DateTime? CancellationDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public InvoiceStatusEnum InvoiceStatus { get; set; }
        public bool InvoiceCanceled { get; set; }
        public bool InvoiceClosed { get; set; }
        public int MeasurementStatusId { get; set; }
        public string InstallmentStatusDisplay { get; set; }
        /// <summary>
        /// Computed on every read from the InvoiceStatus enum's description.
        /// </summary>
        public string InvoiceStatusDescription => InvoiceStatus.GetDescription();
        public bool IsClosed()
        {
            return InstallmentStatusEnum == InstallmentStatusEnum.Closed;
        }
        public decimal MeasuredValue { get; set; }
        public int PurchaseOrderId { get; set; }
        /// <summary>
        /// Carries the retry counters, BillCalcParams and progress reporting. It must be assigned
        /// before calling the transactional AllowBilling overloads, which dereference it without a
        /// null check.
        /// </summary>
        public ServiceBilling ServiceBillingToProcess { get; set; }
        /// <summary>
        /// An unset DueDate is DateTime.MinValue with year 1, and 1 &lt;= 1, so it throws naming
        /// the sequence and item. Any date in year 2 or later passes.
        /// </summary>
        private void AssertInstallmentDateIsValid()
        {
            if (DueDate.Year <= DateTime.MinValue.Year)
                throw new Exception($"{"A data da {0}º parcela do Item: {1} {2} é inválida".i18n()}".FormatStr(Sequence, ItemCode, ItemName));
        }
        /// <summary>
        /// Only negative percentages are rejected. Zero passes and so does any positive value,
        /// including above 100.
        /// </summary>
        public void AssertmDiscPercent()
        {
            if (DiscPercent < 0)
            {
                throw new Exception("Percentual de desconto inválido.".i18n());
            }
        }
        /// <summary>
        /// Status is read from the database, not from this object, so a stale in-memory Open still
        /// fails if the stored row changed. The transaction scope and ConnTrans are nested.
        /// ConnTrans is committed before the scope completes, and an exception before those calls
        /// reaches neither.
        /// </summary>
        public void AllowBilling(Settings.Setting setting, BillingCalculationProcess billCalcProcess)
        {
            if (!IsStatuOpenOnDb(Id))
                throw new Exception($"{"Parcela Nº [{0}] não está com status em aberto".i18n()}".FormatStr(Id));

            try
            {
                using (var trans = TransManager.GetTrans())
                {
                    using (var connTrans = new ConnTrans())
                    {
                        // Runs before anything is created, so any exception it raises stops the
                        // process with nothing written.
                        var cAdditive = new ContractAdditiveQueryService();
                        cAdditive.ValidAdditiveMultipleAdjustmentOrPartnerChange(ContractId);

                        // One server timestamp is reused for the measurement's dates and the
                        // apportionments, so all records of this release share it.
                        var serverDate = ServerDate.GetServerDate();
                        var contractQuery = new ContractQuery();
                        var contract = contractQuery.GetContractById(ContractId);
                        var contractLine = contractQuery.GetContractLineById(ContractLineId);
                        var measurement = CreateMeasurementAndSetValues(contract, contractLine, billCalcProcess, serverDate);
                        measurement.SetBillingAllowed();

                        // Closes this installment, clearing Comments, and stores the measurement's
                        // Id on it. SaveMeasurement then adds the measurement and marks its lines
                        // as new.
                        UpdateInstallment(measurement);
                        SaveMeasurement(measurement);

                        // When the measurement is not in this state, only the measurement and the
                        // closed installment are written.
                        if (measurement.IsSalesOrderAllowedOrNone())
                        {
                            var serviceBilling = new ServiceBilling { Setting = setting };
                            // BillCalcParams are taken from ServiceBillingToProcess, so the
                            // caller's ServiceBilling settings flow into the apportionments.
                            serviceBilling.BillCalcParams = ServiceBillingToProcess.BillCalcParams;
                            serviceBilling.CreateMeasurementApprortionments(measurement, contract, contractLine, serverDate, Sequence);
                        }

                        connTrans.Commit();
                    }
                    trans.Complete();
                }
            }
            catch (COMException ex)
            {
                // Only COMException is retried. Any other exception propagates out of the using
                // blocks without commit.
                NotifyExceptionOnAllowBill(ex, setting);
            }
        }

        
        /// <summary>
        /// Re-runs AllowBilling recursively, and a failing retry lands back here through its own
        /// catch. With CountError starting at 0, failures raise it 1, 2 … 15, and the next failure
        /// sees 15 and throws. That makes at most 16 attempts. CountErrorTotal grows alongside and
        /// is reported in the final message.
        /// </summary>
        public void NotifyExceptionOnAllowBill(COMException ex, Settings.Setting setting)
        {
            if (ServiceBillingToProcess.CountError >= 15)
                throw new COMException($"{"Erro ao inserir pedido de venda no SAP. Qtd. de tentativas: {0}. Total geral de tentativas: {1}. {2}.".i18n()}".FormatStr(ServiceBillingToProcess.CountError, ServiceBillingToProcess.CountErrorTotal, ex.Message));

            // A dropped UI company connection is reopened before the retry, so the next attempt
            // does not fail on the same lost connection.
            if (!SboCompany.SboCompanyFromUi.Connected)
                SboCompany.SboCompanyFromUi.Connect();

            ServiceBillingToProcess.IncrementCountError();
            ServiceBillingToProcess.IncrementCountErrorTotal();
            ServiceBillingToProcess.SetOnProcessDoc(0, true, $"Tentativa {ServiceBillingToProcess.CountError} de liberar parcela [{Id}].");

            // The retry gets a fresh BillingCalculationProcess rather than the caller's.
            AllowBilling(setting, new BillingCalculationProcess());
        }

        /// <summary>
        /// Group variant of the retry with the same 15-failure limit. It re-runs AllowBill for the
        /// whole group with a newly read server date, so the retried group's apportionments get
        /// that date.
        /// </summary>
        public void NotifyExceptionOnAllowBill(COMException ex, IGrouping<object, IAllowableToBilling> billingContractGroup, Settings.Setting setting)
        {
            if (ServiceBillingToProcess.CountError >= 15)
                throw new COMException($"{"Erro ao inserir pedido de venda agrupado no SAP. Qtd. de tentativas: {0}. Total geral de tentativas: {1}. {2}.".i18n()}".FormatStr(ServiceBillingToProcess.CountError, ServiceBillingToProcess.CountErrorTotal, ex.Message));

            if (!SboCompany.SboCompanyFromUi.Connected)
                SboCompany.SboCompanyFromUi.Connect();

            ServiceBillingToProcess.IncrementCountError();
            ServiceBillingToProcess.IncrementCountErrorTotal();
            ServiceBillingToProcess.SetOnProcessDoc(0, true, $"{"Tentativa {0} de liberar parcela agrupada.".i18n()}".FormatStr(ServiceBillingToProcess.CountError));
            
            AllowBill(billingContractGroup, setting, ServerDate.GetServerDate());
        }

        /// <summary>
        /// Works without a transaction scope and without the database status check. It saves the
        /// measurement first, then marks it billing-allowed and updates it, and only then closes
        /// this installment with the saved measurement's Id. Settings are loaded fresh through
        /// GetSetting.
        /// </summary>
        public void AllowBilling(bool cancelInstallmentsRemaining = false)
        {
            var serverDate = ServerDate.GetServerDate();
            var contract = new ContractQuery().GetContractByKey(ContractId);
            var line = contract.Lines.FirstOrDefault(c => c.Id == ContractLineId);
            var billCalcProcess = new BillingCalculationProcess();
            var measurement = CreateMeasurementAndSetValues(contract, line, billCalcProcess, serverDate);
            SaveMeasurement(measurement);

            measurement.SetBillingAllowed();
            measurement.SetModifyState();
            
            measurement.Update();
            UpdateInstallment(measurement);

            var serviceBilling = new ServiceBilling
            {
                Setting = Settings.Setting.GetSetting()
            };
            serviceBilling.CreateMeasurementApprortionments(measurement, contract, Sequence);

            // Cancelling the remaining installments is asked for only on participation lines, and
            // even then CancelInstallmentsOfTheLine does nothing unless the line's balance is
            // exactly zero.
            if (cancelInstallmentsRemaining && line.ByParticipation)
                CancelInstallmentsOfTheLine();
        }

        /// <summary>
        /// Validates every item is an Installment and open in the database before any group is
        /// touched, so one bad item stops the whole batch with nothing written. Each group then
        /// runs in its own transaction, and a later group's failure does not undo earlier groups.
        /// </summary>
        public void AllowBilling(IEnumerable<IAllowableToBilling> allowablesToBilling, Settings.Setting setting, bool usePartnerFromMeasurement)
        {
            IPercentageCalculator percentageCalculator = new PercentageCalculator();

            ValidInstallment(allowablesToBilling);
            ValidInstallmentOpen(allowablesToBilling);

            var groupedAllowableToBilling = GetGroupedAllowableToBilling(allowablesToBilling, setting);
            
            // GroupBy is deferred. Count() enumerates it once for the progress total, and the
            // foreach enumerates it again.
            var countItens = groupedAllowableToBilling.Count();

            var count = 0;
            var percent = 0;
            var currentDate = ServerDate.GetServerDate();
            foreach (var billingContractGroup in groupedAllowableToBilling)
            {
                // The per-group counter is reset so each group gets its own 15-failure budget.
                // CountErrorTotal is not reset and accumulates across the batch.
                ServiceBillingToProcess.RestartCountError();
                AllowBill(billingContractGroup, setting, currentDate);

                count++;

                // Progress is reported after each finished group, from completed and total group
                // counts.
                percent = percentageCalculator.CalcPercentageProcess(count, countItens);

                ServiceBillingToProcess.SetOnProcessDoc(percent, true, "");
            }
        }

        /// <summary>
        /// Anonymous-type keys compare by value. With the setting on, the key is contract plus due
        /// date cut to the day. Two installments of one contract due on the same day at 08:00 and
        /// 17:00 form one group, and one due the next day forms another. With it off, every
        /// installment of a contract shares one group and so one measurement.
        /// </summary>
        private IEnumerable<IGrouping<object, IAllowableToBilling>> GetGroupedAllowableToBilling(IEnumerable<IAllowableToBilling> allowableToBilling, Settings.Setting setting)
        {
            if (setting.ConsiderDueDateOnReleaseInstGroup)
                return allowableToBilling.GroupBy(c => new { c.ContractId, DueDate = new DateTime(c.DueDate.Year, c.DueDate.Month, c.DueDate.Day) });
            else
                return allowableToBilling.GroupBy(c => new { c.ContractId });
        }

        /// <summary>
        /// The first element only supplies the contract id. ValidInstallment has already ensured
        /// every element is an Installment. Installments are reloaded from the database so the
        /// measurement and the closes use stored values, not the caller's copies.
        /// </summary>
        private void AllowBill(IGrouping<object, IAllowableToBilling> billingContractGroup, Settings.Setting setting, DateTime currentDate)
        {
            try
            {
                using (var trans = TransManager.GetTrans())
                {
                    using (var connTrans = new ConnTrans())
                    {
                        var serviceBilling = new ServiceBilling { Setting = setting };
                        var billing = billingContractGroup.FirstOrDefault() as Installment;

                        var contract = new ContractQuery().GetContractById(billing.ContractId);

                        List<Installment> billings = GetInstallmentsFromDb(billingContractGroup);

                        // The measurement is saved before the installments are updated, so each
                        // one stores the Id the measurement got on Add.
                        var measurement = CreateMeasurementAndSetValues(billings, contract);
                        measurement.SetBillingAllowed();
                        SaveMeasurement(measurement);

                        billings.ForEach(c => c.UpdateInstallment(measurement));

                        // Sequence here is that of the instance running the batch, not of any
                        // installment in the group.
                        serviceBilling.CreateMeasurementApprortionmentsGroup(contract, measurement, currentDate, Sequence);

                        connTrans.Commit();
                    }
                    trans.Complete();
                }
            }
            catch (COMException ex)
            {
                NotifyExceptionOnAllowBill(ex, billingContractGroup, setting);
            }
        }

        /// <summary>
        /// Loads each grouped installment by Id with auto-logging off. The later close updates on
        /// these objects are therefore not auto-logged.
        /// </summary>
        private List<Installment> GetInstallmentsFromDb(IGrouping<object, IAllowableToBilling> billingContractGroup)
        {
            var installments = new List<Installment>();

            foreach (var installment in billingContractGroup)
            {
                var billing = DBContractOne.GetByKey<Installment>(installment.Id, "parcela de faturamento".i18n());
                billing.SetAutoLog(false);

                installments.Add(billing);
            }

            return installments;
        }

        /// <summary>
        /// Throws on the first element that is not an Installment, naming its contract. Elements
        /// after it are not checked.
        /// </summary>
        private void ValidInstallment(IEnumerable<IAllowableToBilling> billings)
        {
            foreach (var billing in billings)
            {
                if (!(billing is Installment))
                    throw new Exception($"{"O documento de faturamento não é uma parcela válida. Contrato: {0}".i18n()}".FormatStr(billing.ContractId));
            }
        }

        private bool CheckIfApportionmentContainValueBilled(Apportionment apportioment)
        {
            var dtInstallmentMeasurements = BillingQueryService.CheckIfApportionmentContainValueBilled(this, apportioment);
            return dtInstallmentMeasurements.Rows.Count > 0m;
        }

        private User GetUser()
        {
            var user = new User(Connection.Instance.ConnectionParameter.CompanyDb);
            user.GetByKey(Connection.Instance.ConnectionParameter.UserName);
            return user;
        }

        /// <summary>
        /// After Add, every line's StateRecord is set back to csNew.
        /// </summary>
        private void SaveMeasurement(ContractOne.DI.Measurements.Measurement measurement)
        {
            measurement.Add();
            measurement.Lines.ToList().ForEach(c => c.StateRecord = eState.csNew);
        }

        /// <summary>
        /// Links this installment to the measurement and closes it. Passing string.Empty to
        /// CloseInstalllment overwrites any existing Comments with an empty string.
        /// </summary>
        private void UpdateInstallment(ContractOne.DI.Measurements.Measurement meadurement)
        {
            SetAutoLog(false);
            MeasurementId = meadurement.Id;
            CloseInstalllment(string.Empty);
        }

        /// <summary>
        /// Writes msg into Comments, closes and saves. Update fires the before-update checks, so a
        /// missing due date or negative discount leaves the row unsaved while the in-memory status
        /// is already Closed.
        /// </summary>
        public void CloseInstalllment(string msg)
        {
            Comments = msg;
            SetClose();
            SetModifyState();
            Update();
        }

        /// <summary>
        /// For any billing calculation that is not by installment, the installment is left
        /// untouched.
        /// </summary>
        public void UpdateInstallment(ContractOne.DI.Measurements.Measurement measurement, BillingCalculation billCalc)
        {
            if (billCalc.IsBillingByInstallment())
                UpdateInstallment(measurement);
        }

        /// <summary>
        /// Changes only the in-memory status. Persisting it needs a later Update, as
        /// CloseInstalllment does.
        /// </summary>
        public void SetClose()
        {
            InstallmentStatusEnum = InstallmentStatusEnum.Closed;
        }

        private void SetCanceled()
        {
            InstallmentStatusEnum = InstallmentStatusEnum.Canceled;
        }

        /// <summary>
        /// Used by GetInstallmentValue: both non-recurring kinds bill the whole line balance in a
        /// single installment.
        /// </summary>
        private bool IsUniqueRecurrence()
        {
            return RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence || RecurrenceTypeEnum == RecurrenceTypeEnum.None;
        }

        private bool IsAllowedToBill()
        {
            return InstallmentStatusEnum == InstallmentStatusEnum.Closed;
        }

        public void SetOpen()
        {
            InstallmentStatusEnum = InstallmentStatusEnum.Open;
        }

        /// <summary>
        /// Builds a measurement with one line for this installment. The order matters. The
        /// guaranteed-minimum step may lower MeasurementValue before AddDiscountInMeasurement
        /// computes the discount from it, and gross-up runs after the discount. Example: DocTotal
        /// 1000 on a minimum-value line with guarantees summing 300 gives 700, and DiscPercent 10
        /// then gives a discount of 70.
        /// </summary>
        private Measurement CreateMeasurementAndSetValues(Contract contract, ContractLine contractLine, BillingCalculationProcess billCalcProcess, DateTime serverDate)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            measurement.SetAutoLog(false);
            measurementLine.SetAutoLog(false);

            measurementLine.FillByContractLine(contractLine);
            measurementLine.FillOcrCode(contract, contractLine);

            // No approval sequence is generated, the source is billing, and the
            // pending-or-preliminary-invoice state is set before the line is added.
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.Faturamento;
            measurement.SetPendingOrPreliminaryInvoice();
            measurement.Lines.Add(measurementLine);

            measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            // Measured by value, rounded to six decimals, the same scale used by the other
            // monetary calculations here.
            measurementLine.MeasurementValue = Math.Round(DocTotal, 6);
            measurementLine.InstallmentId = Id;
            measurementLine.DiscPercentInstallment = DiscPercent;

            measurement.DueDate = DueDate;
            measurement.InstallmetId = Id;
            measurement.FillByContractHeaderInfo(contract);
            measurement.Comments = "Medição gerada automaticamente para Faturamento".i18n();
            // CreateDate and DateAdd get the same server date passed in by the caller.
            measurement.CreateDate = measurement.DateAdd = serverDate;
            AddGuaranteedFromGuaranteedMinimum(measurementLine);

            // User-field validation is switched off on both the line and the measurement.
            measurementLine.NotValiUserField = true;
            measurement.NotValiUserField = true;
            measurement.SetReferenceInitialAndFinal(ReferenceDateInitial, ReferenceDateFinal);

            AddDiscountInMeasurement(measurement, measurementLine);
            measurementLine.SetGrossUpFields(billCalcProcess);
            measurementLine.SetReferenceInitialAndFinal(ReferenceDateInitial, ReferenceDateFinal);
            
            if(this.ShouldWaitingAllowSalesOrder)
                measurement.SetWaitingAllowSalesOrder();

            return measurement;
        }

        /// <summary>
        /// Builds one measurement with a line per installment. Unlike the single version, it
        /// applies no guaranteed minimum, no gross-up, no reference dates and no waiting state. Its
        /// due date is the earliest one in the group: installments due on the 5th and the 20th give
        /// the 5th.
        /// </summary>
        private Measurement CreateMeasurementAndSetValues(IEnumerable<Installment> billings, Contract contract)
        {
            var query = new ContractQuery();
            var measurement = DBContractOne.CreateObject<Measurement>();
            measurement.SetAutoLog(false);

            measurement.NotGenerateApprovalSequence = true;
            measurement.NotValiUserField = true;
            measurement.SourceEnum = MeasurementSourceEnum.Faturamento;
            measurement.SetPendingOrPreliminaryInvoice();

            measurement.DueDate = billings.Min(c => c.DueDate);
            // The header's InstallmetId takes the Id of the instance the method runs on, while
            // each line below carries its own installment's Id.
            measurement.InstallmetId = Id;
            measurement.FillByContractHeaderInfo(contract);
            measurement.Comments = "Medição gerada automaticamente para Faturamento".i18n();
            measurement.CreateDate = measurement.DateAdd = ServerDate.GetServerDate();
            foreach (var billing in billings)
            {
                // One contract-line query per installment.
                var contractLine = query.GetContractLineById(billing.ContractLineId);
                var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
                measurementLine.SetAutoLog(false);

                // A single line with zero value balance or zero quantity balance throws and aborts
                // the whole group's transaction.
                if (contractLine.LineTotalBalance == 0 || contractLine.QuantityBalance == 0)
                    throw new Exception(string.Format("Não há saldo para o item {0} - {1}".i18n(), contractLine.ItemCode, contractLine.ItemName));

                measurementLine.FillByContractLine(contractLine);
                measurementLine.FillOcrCode(contract, contractLine);

                measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
                measurementLine.MeasurementValue = Math.Round(billing.DocTotal, 6);
                measurementLine.InstallmentId = billing.Id;
                // Set after FillByContractLine, so the installment's warehouse replaces whatever
                // the contract line supplied.
                measurementLine.WhsCode = billing.WhsCode;
                measurementLine.NotValiUserField = true;
                measurementLine.DiscPercentInstallment = billing.DiscPercent;

                measurement.Lines.Add(measurementLine);
                // AddDiscountInMeasurement reads the DiscPercent of the object it is called on,
                // which here is the instance running the group. DiscPercentInstallment above comes
                // from each installment.
                AddDiscountInMeasurement(measurement, measurementLine);
            }

            return measurement;
        }

        /// <summary>
        /// Zero or negative percentages add no discount and leave UseDiscountLine unchanged.
        /// Otherwise discount = value × percent / 100. For example, 1500 at 12.5 gives 187.5. The
        /// measurement argument is not read.
        /// </summary>
        public void AddDiscountInMeasurement(Measurement measurement, MeasurementLine measurementLine)
        {
            if (DiscPercent <= 0)
                return;

            var discount = measurementLine.MeasurementValue * (DiscPercent / 100);
            measurementLine.UseDiscountLine = true;
            measurementLine.Discount = discount;
        }

        private void AddGuaranteedFromGuaranteedMinimum(MeasurementLine measurementLine)
        {
            // A minimum-value line keeps the installment's value, guaranteed lines or none (its
            // Garantido Mínimo shows it); only guaranteed lines attached to this installment are deducted.
            if (measurementLine.IsInstallmentMinValue()) measurementLine.InstallmentDocTotal = DocTotal;
            if (measurementLine.IsInstallmentMinValue() && GuaranteedsMinimum.Any())
            {
                // The guarantees are attached to the line before their values are subtracted, so
                // the line keeps a reference to what was deducted.
                measurementLine.Guaranteeds.AddRange(GuaranteedsMinimum);
                var sumGuanranteedMinimumValue = GuaranteedsMinimum.Sum(c => c.MeasurementValue);
                measurementLine.MeasurementValue = Math.Round(DocTotal - sumGuanranteedMinimumValue, 6);

                // Marks the line's guaranteed-minimum references as linked at the minimum-value
                // calculation.
                measurementLine.SetMeasurementLineRefGuaranteedMinimumStatus(GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue);
            }
        }

        /// <summary>
        /// Satisfies IDocumentTotal with the stored installment value.
        /// </summary>
        public decimal GetDocumentTotal()
        {
            return DocTotal;
        }

        /// <summary>
        /// Update fires the before-update checks, so a date in year 1 is rejected instead of saved.
        /// </summary>
        public void ChangeDueDate(DateTime newDueDate)
        {
            DueDate = newDueDate;
            DueDate = newDueDate;
            Update();
        }

        /// <summary>
        /// Despite the parameter's name, only DateBilling is changed. Update then runs the
        /// before-update checks.
        /// </summary>
        public void ChangeDateBilling(DateTime newDueDate)
        {
            DateBilling = newDueDate;
            DateBilling = newDueDate;
            Update();
        }

        /// <summary>
        /// The copy takes this installment's values, gets the line's base dates (the billing base
        /// falls back to the due base when invalid), and is moved to the next sequence. Its dates
        /// are then recomputed from the base. Because the dates come from the base and not from the
        /// previous due date, a monthly base on the 31st gives the 31st again whenever the month
        /// has one. Measurement and document links are cleared so the new installment starts
        /// unbilled.
        /// </summary>
        public Installment GetNextInstallment(ContractLineAbstract line)
        {
            var nextInstallment = new Installment(this)
            {
                _dueDateBase = line.DueDateBase,
                _dateBillingBase = line.DateBillingBase.IsValidDate() ? line.DateBillingBase : line.DueDateBase
            };
            nextInstallment.SetNextInstallmentSequence();
            nextInstallment.RefresInstallmentDate();
            nextInstallment.RefreshInstallmentDateTerms(line.ReferenceDate);
            nextInstallment.CleanDocEntryAndMeasurementId();

            return nextInstallment;
        }

        /// <summary>
        /// The last installment absorbs the rounding remainder, and MinimumValue follows so a later
        /// participation recalculation cannot drop below it.
        /// </summary>
        public void SetDocTotalOfLastInstallment(ContractLineAbstract line)
        {
            DocTotal = CalcDocTotalOfLastInstallment(line, DocTotal);
            MinimumValue = DocTotal;
        }

        /// <summary>
        /// Assumes every earlier installment equals docTotal. With a balance of 1000, sequence 3
        /// and a regular value of 333.333333, it returns 1000 − 666.666666 = 333.333334.
        /// </summary>
        private decimal CalcDocTotalOfLastInstallment(ContractLineAbstract line, decimal docTotal)
        {
            return (Math.Round(line.LineTotalBalance, 6) - (docTotal * (Sequence - 1)));
        }

        /// <summary>
        /// Resets both links together whenever either is set.
        /// </summary>
        private void CleanDocEntryAndMeasurementId()
        {
            if (this.DocEntry != 0 || this.MeasurementId != 0)
            {
                DocEntry = 0;
                MeasurementId = 0;
            }
        }

        private void SetNextInstallmentSequence()
        {
            Sequence = Sequence + 1;
        }

        /// <summary>
        /// An invalid term leaves both reference dates unchanged. Otherwise the final reference
        /// starts one month after the term and both advance by the same recurrence step. Monthly,
        /// sequence 3, term on the 1st gives an initial reference two months later and a final one
        /// three months later.
        /// </summary>
        public void RefreshInstallmentDateTerms(DateTime dateTerm)
        {
            if (!dateTerm.IsValidDate())
                return;

            ReferenceDateInitial = GetNextInstallmentDueDate(dateTerm, Sequence, RecurrenceTypeEnum);
            ReferenceDateFinal = GetNextInstallmentDueDate(dateTerm.AddMonths(1), Sequence, RecurrenceTypeEnum);
        }

        /// <summary>
        /// Both dates come from their private base, not from the current value, and the time of day
        /// is dropped.
        /// </summary>
        private void RefresInstallmentDate()
        {
            DueDate = GetNextInstallmentDueDate(_dueDateBase, Sequence, RecurrenceTypeEnum).Date;
            DateBilling = GetNextInstallmentDueDate(_dateBillingBase, Sequence, RecurrenceTypeEnum).Date;
        }

        /// <summary>
        /// Sequence 1 always returns the base. After that the step grows with sequence − 1:
        /// Trimester sequence 4 adds 9 months and Yearly sequence 3 adds 2 years. NoRecurrence
        /// steps monthly like Monthly, while None and unknown values never move. AddMonths clamps
        /// the day, so the 31st moved into a 30-day month lands on the 30th.
        /// </summary>
        public DateTime GetNextInstallmentDueDate(DateTime baseDate, int sequence, RecurrenceTypeEnum recurrenceTypeEnum)
        {
            switch (recurrenceTypeEnum)
            {
                case RecurrenceTypeEnum.None:
                    return baseDate;
                case RecurrenceTypeEnum.NoRecurrence:
                    return baseDate.AddMonths(sequence - 1);
                case RecurrenceTypeEnum.Monthly:
                    return baseDate.AddMonths(sequence - 1);
                case RecurrenceTypeEnum.Yearly:
                    return baseDate.AddYears(sequence - 1);
                case RecurrenceTypeEnum.Bimonthly:
                    return baseDate.AddMonths((sequence - 1) * 2);
                case RecurrenceTypeEnum.Trimester:
                    return baseDate.AddMonths((sequence - 1) * 3);
                case RecurrenceTypeEnum.Semester:
                    return baseDate.AddMonths((sequence - 1) * 6);
                default:
                    return baseDate;
            }
        }

        private bool IsFirstInstallmet() => Sequence == 1;

        /// <summary>
        /// Order matters. Billing type, recurrence and Sequence = 1 must be set before
        /// GetInstallmentValue reads them, and the base dates before RefresInstallmentDate. The
        /// result is an open first installment whose minimum value equals its total.
        /// </summary>
        public void FillByContractLine(ContractLineAbstract line)
        {
            ItemCode = line.ItemCode;
            ItemName = line.ItemName;
            WhsCode = line.WhsCode;
            SetOpen();
            BillingTypeEnum = line.BillingTypeEnum;
            RecurrenceTypeEnum = line.RecurrenceTypeEnum;
            _dueDateBase = line.DueDateBase;
            _dateBillingBase = line.DateBillingBase.IsValidDate() ? line.DateBillingBase : line.DueDateBase;
            Sequence = 1;
            SourceId = line.SourceId;
            DocTotal = GetInstallmentValue(line);
            MinimumValue = DocTotal;
            RefresInstallmentDate();
            RefreshInstallmentDateTerms(line.ReferenceDate);
        }

        /// <summary>
        /// Recurrence and measured-installment billing charge the full LineTotal in every
        /// installment. Other recurring lines with a positive installment count split the balance:
        /// 1000 over 3 gives 333.333333 for sequences 1–2 and 333.333334 for sequence 3. Everything
        /// else, including non-recurring lines and a zero count, gets the whole LineTotalBalance.
        /// </summary>
        public decimal GetInstallmentValue(ContractLineAbstract line)
        {
            if (IsBillingByLineValue())
            {
                return line.LineTotal;
            }
            else if (!IsUniqueRecurrence() && (decimal)line.InstallmentsTotal > 0)
            {
                decimal installmentValue = Math.Round(line.LineTotalBalance / (decimal)line.InstallmentsTotal, 6);

                if (Sequence.Equals(line.InstallmentsTotal))
                    return CalcDocTotalOfLastInstallment(line, installmentValue);
                else
                    return installmentValue;
            }

            return line.LineTotalBalance;
        }

        /// <summary>
        /// Status, contract and line always filter. The due-date filter depends on which bounds are
        /// set: both gives Between, only start gives &gt;=, only end gives &lt;=, and neither adds
        /// no date filter.
        /// </summary>
        public List<Installment> GetInstallmentsBy(InstallmentStatusEnum status, DateTime startDate, DateTime endDate, int contractId, int contractLineId)
        {
            var billing = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(billing, false);
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.InstallmentStatusId], status));
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.ContractLineId], contractLineId));

            if (startDate > DateTime.MinValue && endDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.Between, startDate, endDate));
            if (startDate > DateTime.MinValue && endDate == DateTime.MinValue)
                query.Where.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.GreaterOrEqual, startDate));
            if (startDate == DateTime.MinValue && endDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.LessOrEqual, endDate));

            return billing.FillCollection<Installment>(query);
        }

        /// <summary>
        /// The first collection lists three status/measurement pairs, with Or set on the status
        /// parameter that starts the second and third pair. It matches open rows with no
        /// measurement id (null or 0), or closed rows linked to the given measurement. Contract,
        /// line and the optional date range sit in a separate collection, built the same way as in
        /// GetInstallmentsBy.
        /// </summary>
        public List<Installment> GetInstallmentsByToCorrection(int measurementId, DateTime startDate, DateTime endDate, int contractId, int contractLineId)
        {
            var billing = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(billing, false);

            var whereFirst = new WhereCollection();
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.InstallmentStatusId], InstallmentStatusEnum.Open));
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.MeasurementId], eCondition.IsNull));
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.InstallmentStatusId], InstallmentStatusEnum.Open) { Relationship = eRelationship.Or });
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.MeasurementId], eCondition.Equal, 0));
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.InstallmentStatusId], InstallmentStatusEnum.Closed) { Relationship = eRelationship.Or });
            whereFirst.Add(new QueryParam(billing.Collumns[FieldsName.MeasurementId], measurementId));
            query.Wheres.Add(whereFirst);

            var whereSecond = new WhereCollection();
            whereSecond.Add(new QueryParam(billing.Collumns[FieldsName.ContractId], contractId));
            whereSecond.Add(new QueryParam(billing.Collumns[FieldsName.ContractLineId], contractLineId));

            if (startDate > DateTime.MinValue && endDate > DateTime.MinValue)
                whereSecond.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.Between, startDate, endDate));
            if (startDate > DateTime.MinValue && endDate == DateTime.MinValue)
                whereSecond.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.GreaterOrEqual, startDate));
            if (startDate == DateTime.MinValue && endDate > DateTime.MinValue)
                whereSecond.Add(new QueryParam(billing.Collumns[FieldsName.DueDate], eCondition.LessOrEqual, endDate));
            query.Wheres.Add(whereSecond);

            return billing.FillCollection<Installment>(query);
        }

        public Installment GetInstallmentBy(RecurrenceTypeEnum recurrenceType, DateTime dueDate, int contractId, int contractLineId)
        {
            // Overwrites this instance's recurrence, because IsInstallmentsPerMonth below reads it
            // to pick the format.
            RecurrenceTypeEnum = recurrenceType;

            // Monthly-style recurrences compare year and month, and all others compare only the
            // year. A monthly lookup matches any open installment due in the same month of the
            // same year.
            var fomart = IsInstallmentsPerMonth() ? "yyyy-MM" : "yyyy";

            // Written for SQL Server. FunctionFormat swaps dbo.GetFormatDate for TO_VARCHAR so the
            // same text works on the other database dialect.
            var query = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($@"SELECT [Id] 
                        FROM [{Definition.TableName}] 
                        WHERE dbo.GetFormatDate([DueDate], '{fomart}') = '{dueDate.ToString(fomart)}' 
                        AND [ContractId] = {contractId} 
                        AND [ContractLineId] = {contractLineId} 
                        AND [InstallmentStatusId] = {(int)InstallmentStatusEnum.Open}"), "dbo.GetFormatDate", "TO_VARCHAR");

            var dtInstallment = Connection.Instance.SqlServerQuery(query);

            // No match returns null. With several matches only the first row's Id is loaded.
            if (dtInstallment.Rows.Count == 0)
                return null;

            int installmentId = dtInstallment.Rows[0][0].To<int>();

            return DBContractOne.GetByKey<Installment>(installmentId, "Parcela".i18n());
        }

        public bool IsOpen
        {
            get { return InstallmentStatusEnum == InstallmentStatusEnum.Open; }
        }

        public bool IsCanceled
        {
            get { return InstallmentStatusEnum == InstallmentStatusEnum.Canceled; }
        }

        /// <summary>
        /// Selects open installments of the same line at or after this one by sequence and Id,
        /// including this one while it is still open.
        /// </summary>
        public List<Installment> GetInstallmentsToUpdateDocTotal()
        {
            var billing = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(billing, false);
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.ContractLineId], ContractLineId));
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.InstallmentStatusId], eCondition.Equal, InstallmentStatusEnum.Open));
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.Sequence], eCondition.GreaterOrEqual, Sequence));
            query.Where.Add(new QueryParam(billing.Collumns[FieldsName.Id], eCondition.GreaterOrEqual, Id));
            return billing.FillCollection<Installment>(query);
        }

        /// <summary>
        /// The value checks run before the billing-type check, so a zero value reports zero even on
        /// a line whose type would also be rejected. Only installment and measured-installment
        /// billing allow editing.
        /// </summary>
        public void ValidateDocTotal()
        {
            if (DocTotal == 0)
                throw new Exception("Valor da parcela não pode ser zero[0]".i18n());
            if (DocTotal < 0)
                throw new Exception("Valor da parcela não pode ser negativo".i18n());
            if (!BillingInstallment() && !IsBillingByMeasuredInstallment())
                throw new Exception("Só é possível alterar valor de parcelas de itens com faturamento parcelado ou parcelado medido".i18n());
        }

        /// <summary>
        /// Uses the in-memory status, unlike IsStatuOpenOnDb, which queries the stored row.
        /// </summary>
        public void ValidStatuToBill(string errorMessage = "")
        {
            if (!IsOpen)
                throw new Exception($"{"Parcela Nº [{0}] não está com status em aberto.{1}Somente parcelas com status em aberto podem ser faturadas".i18n()}".FormatStr(Id, Environment.NewLine));
        }

        public bool BillingInstallment()
        {
            return BillingTypeEnum == BillingTypeEnum.Installment;
        }

        /// <summary>
        /// Line-value billing covers recurrence and measured installment. GetInstallmentValue then
        /// returns the full LineTotal for them.
        /// </summary>
        public bool IsBillingByLineValue()
        {
            return IsBillingByRecurrence() || IsBillingByMeasuredInstallment();
        }

        public bool IsBillingByRecurrence()
        {
            return BillingTypeEnum.Recurrence.Equals(BillingTypeEnum);
        }

        public bool IsBillingByMeasuredInstallment()
        {
            return BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        }

        /// <summary>
        /// Canceled rows and rows with no base value are skipped. A zero percent keeps the existing
        /// ParticipationValue, and only DocTotal is recalculated. Base 2000 at 5% gives 100, and
        /// with minimum 150 the DocTotal becomes 150. At 10% it is 200. Nothing is saved here.
        /// </summary>
        public void SetParticipationValue(decimal participationPercent)
        {

            if (InstallmentStatusEnum == InstallmentStatusEnum.Canceled || BaseValue == 0)
                return;

            ParticipationValue = participationPercent != 0 ? BaseValue * (participationPercent / 100) : ParticipationValue;
            SetDocTotal();
        }

        private void SetDocTotal()
        {
            // The larger of participation and minimum wins, rounded to six decimals. When they are
            // equal the minimum is used, which is the same amount.
            DocTotal = ParticipationValue > MinimumValue ? Math.Round(ParticipationValue, 6) : Math.Round(MinimumValue, 6);
        }

        /// <summary>
        /// Does nothing unless the line's balance is exactly zero. Each open installment is then
        /// canceled and saved one by one, so a failing before-update check stops the loop with
        /// earlier rows already canceled.
        /// </summary>
        public void CancelInstallmentsOfTheLine()
        {
            var line = DBContractOne.GetByKey<ContractLine>(ContractLineId, "Linha do contrato".i18n());

            if (line.LineTotalBalance != 0)
                return;

            var installmentsToCancel = DBContractOne.GetAll<Installment>(
                new KeyValuePair<string, object>(FieldsName.ContractLineId, ContractLineId),
                new KeyValuePair<string, object>(FieldsName.InstallmentStatusId, InstallmentStatusEnum.Open));

            foreach (var installment in installmentsToCancel)
            {
                installment.SetCanceled();
                installment.Update();
            }
        }

        /// <summary>
        /// Only canceled installments without a confirmed participation are reopened. Their invoice
        /// and measurement links are cleared so they can be billed again.
        /// </summary>
        public void ReOpenInstallmentsOfTheLine()
        {
            var installmentsToCancel = DBContractOne.GetAll<Installment>(
                new KeyValuePair<string, object>(FieldsName.ContractLineId, ContractLineId),
                new KeyValuePair<string, object>(FieldsName.InstallmentStatusId, InstallmentStatusEnum.Canceled),
                new KeyValuePair<string, object>(FieldsName.ConfirmsParticipation, false));

            foreach (var installment in installmentsToCancel)
            {
                installment.SetOpen();
                installment.DocEntry = 0;
                installment.MeasurementId = 0;
                installment.SetModifyState();
                installment.Update();
            }
        }

        public List<Installment> GetByContractLine(int contractLineId)
        {
            return DBContractOne.GetAll<Installment>(
                new KeyValuePair<string, object>(FieldsName.ContractLineId, contractLineId));
        }

        /// <summary>
        /// Equivalent to ConfirmsParticipation || Closed || Canceled. It is false only for
        /// unconfirmed installments that are open or in any other non-closed, non-canceled status.
        /// </summary>
        public bool NotEditParticipation()
        {
            return (!(!ConfirmsParticipation && InstallmentStatusEnum != InstallmentStatusEnum.Closed)
                || InstallmentStatusEnum == InstallmentStatusEnum.Canceled);
        }

        /// <summary>
        /// Only Open and Canceled are acted on and saved. Any other status passed in changes
        /// nothing and writes nothing.
        /// </summary>
        public void ChangeInstallmentStatus(InstallmentStatusEnum status)
        {
            switch (status)
            {
                case InstallmentStatusEnum.Open:
                    SetOpen();
                    Update();
                    break;
                case InstallmentStatusEnum.Canceled:
                    SetCanceled();
                    Update();
                    break;
            }
        }

        /// <summary>
        /// Pairs each report column's name with its localized label.
        /// </summary>
        public List<KeyValuePair<string, string>> GetFieldsToReport()
        {
            var fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(FieldsName.Id, FieldsDescription.Id),
                new KeyValuePair<string, string>(FieldsName.Sequence, FieldsDescription.Sequence),
                new KeyValuePair<string, string>(FieldsName.ContractId, FieldsDescription.ContractId),
                new KeyValuePair<string, string>(FieldsName.ContractLineId, FieldsDescription.ContractLineId),
                new KeyValuePair<string, string>(FieldsName.CardCode, FieldsDescription.CardCode),
                new KeyValuePair<string, string>(FieldsName.CardName, FieldsDescription.CardName),
                new KeyValuePair<string, string>(FieldsName.DateAdd, FieldsDescription.DateAdd),
                new KeyValuePair<string, string>(FieldsName.DueDate, FieldsDescription.DueDate),
                new KeyValuePair<string, string>(FieldsName.DateBilling, FieldsDescription.DateBilling),
                new KeyValuePair<string, string>(FieldsName.DocTotal, FieldsDescription.DocTotal),
                new KeyValuePair<string, string>(FieldsName.MeasurementId, FieldsDescription.MeasurementId),
                new KeyValuePair<string, string>(FieldsName.Currency, FieldsDescription.Currency),
            };
            return fields;
        }

        /// <summary>
        /// Yearly, None and NoRecurrence return false, so GetInstallmentBy matches those by year
        /// only.
        /// </summary>
        public bool IsInstallmentsPerMonth()
        {
            return RecurrenceTypeEnum == RecurrenceTypeEnum.Monthly || RecurrenceTypeEnum == RecurrenceTypeEnum.Bimonthly
                || RecurrenceTypeEnum == RecurrenceTypeEnum.Trimester || RecurrenceTypeEnum == RecurrenceTypeEnum.Semester;
        }

        public void FillPurchaseOrderIdByDataRow(DataRow row, string fieldName)
        {
            // A null cell yields 0. A fieldName missing from the row's table makes the DataRow
            // indexer throw.
            PurchaseOrderId = row[fieldName]?.To<int>() ?? 0;
        }

        /// <summary>
        /// Keeps the due date's year and month and clamps the day to the month's length. Day 31 in
        /// a 30-day month gives the 30th, and in a non-leap February the 28th. The time is reset to
        /// midnight. The row is only marked modified, not saved.
        /// </summary>
        public void SetDueDateDay(int baseDay)
        {
            var lastDayOfMonth = DateTime.DaysInMonth(DueDate.Year, DueDate.Month);
            var newDay = baseDay > lastDayOfMonth ? lastDayOfMonth : baseDay;
            DueDate = new DateTime(DueDate.Year, DueDate.Month, newDay);
            SetModifyState();
        }

        /// <summary>
        /// Same clamping as SetDueDateDay, applied to DateBilling.
        /// </summary>
        public void SetBillingDateDay(int baseDay)
        {
            var lastDayOfMonth = DateTime.DaysInMonth(DateBilling.Year, DateBilling.Month);
            var newDay = baseDay > lastDayOfMonth ? lastDayOfMonth : baseDay;
            DateBilling = new DateTime(DateBilling.Year, DateBilling.Month, newDay);
            SetModifyState();
        }

        /// <summary>
        /// MinimumValue is left as it was, so a later SetParticipationValue can raise DocTotal back
        /// to it.
        /// </summary>
        public void SetProratedValues(InstallmentProrated prorated)
        {
            DocTotal = prorated.DocTotal;
            DaysForProrated = prorated.DaysForProrated;
        }

        /// <summary>
        /// Closed installments keep their billing date. For the rest, the date is derived from
        /// DueDate by InstallmentService.
        /// </summary>
        public void SetDateBillingByBillingMonth(BillingMonthEnum billMonthEnum, int dayOfMonth)
        {
            if (IsClosed())
                return;

            IInstallmentService _service = new InstallmentService();
            DateBilling = _service.GetDateByBillingMonth(DueDate, billMonthEnum, dayOfMonth);
        }

        /// <summary>
        /// One database query per item. It throws on the first installment whose stored status
        /// fails the check.
        /// </summary>
        public void ValidInstallmentOpen(IEnumerable<IAllowableToBilling> billings)
        {
            foreach (var billing in billings)
            {
                var installment = billing as Installment;
                if (!IsStatuOpenOnDb(installment.Id))
                    throw new Exception($"{"Parcela Nº [{0}] não está com status em aberto".i18n()}".FormatStr(installment.Id));
            }
        }

        /// <summary>
        /// Only the status column is read, aliased to TableAdapterInt's IntColumn so FillCollection
        /// can map it. A missing row throws rather than returning false. The result is true only
        /// when the stored status integer equals 1.
        /// </summary>
        public bool IsStatuOpenOnDb(int installmentId)
        {
            var installment = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(installment, false, "T0");
            query.Fields.Add(installment.Collumns[FieldsName.InstallmentStatusId]);
            query.Where.Add(new QueryParam(installment.Collumns[FieldsName.Id], installmentId));
            installment.Collumns[FieldsName.InstallmentStatusId].Alias = TableAdapterInt.FieldsName.IntColumn;

            var intTA = installment.FillCollection<TableAdapterInt>(query).FirstOrDefault();
            if (intTA == null)
                throw new Exception($"{"Não encontrada parcela com código [{0}]".i18n()}".FormatStr(installmentId));

            return 1 == intTA.IntColumn;
        }
    }
}
