/*
 * Keeps one contract measurement as a TableAdapter record, with header columns held in the m_
 * fields and child collections (lines, discounts, taxes, documents, down payments, products, extra
 * costs, additional expenses) saved after the header. RefreshTotal recomputes DocTotal, DiscTotal,
 * TaxTotal, GuaranteeTotal and PayTotal whenever lines, line taxes or discounts change, so those
 * totals are derived. Status methods move StatusEnum through preliminary, pending approval,
 * correction, approval, billing, provisioning, disapproval and cancellation, deducting contract
 * line and discount balances when a measurement counts and appending them back when it is
 * withdrawn. Provisioning and cancellation also write to the SAP Business One company inside a
 * TransManager transaction.
 */
using ContractOne.Common;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Contracts.Measurements.MeasurementExceptions;
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Text;
using ContractOne.DI.Accountings;
using ContractOne.DI.Supply.Quotations;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.DI.Measurements
{
    /// <summary>
    /// Persisted measurement header plus its children. IDocumentTotal is answered by
    /// GetDocumentTotal with DocTotal, and the billing overloads of AllowBilling cast each
    /// IAllowableToBilling back to Measurement, so only instances of this class can be passed
    /// there.
    /// </summary>
    public class Measurement : TableAdapter, IAllowableToBilling, ICancelable, IDocumentTotal
    {

        #region FIELDS

        /// <summary>
        /// Created anew by AddAdditiveFromPriceGuarantee each time a line needs readjusting to its
        /// price guarantee; the field only keeps the most recent instance.
        /// </summary>
        private IContractAdditivePriceGuarantee _additivePriceGuarantee;

        /// <summary>
        /// Shared helper for header user fields: it loads their definitions, validates the values
        /// in UserFieldItems and copies values between that expando and the columns.
        /// SetDefaultUserFields builds its own helper instead.
        /// </summary>
        private readonly UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Backing column for both Id and MeasurementId, which read and write the same value.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_SequenceNumber = new TableAdapterField(FieldsName.SequenceNumber, FieldsDescription.SequenceNumber, DbType.Int32);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        /// <summary>
        /// Sized 200, matching the length check in Measurement_OnBeforeAdd and the truncation in
        /// GetComments.
        /// </summary>
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        /// <summary>
        /// DocTotal has a private setter, and RefreshTotal is where it is written, as the sum of
        /// non-deleted line totals.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// Holds the sum of the lines' TaxCalcBase values, written by RefreshValueProvision with
        /// precision 18 and scale 6.
        /// </summary>
        private readonly TableAdapterField m_ValueProvison = new TableAdapterField(FieldsName.ValueProvision, FieldsDescription.ValueProvision, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, DbType.Decimal);
        private readonly TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
        /// <summary>
        /// Sum of the discounts flagged NotDeduce. RefreshApportionmentDiscountLine subtracts it
        /// from DiscTotal before spreading the discount over the lines.
        /// </summary>
        private readonly TableAdapterField m_DiscTotalNotDeduced = new TableAdapterField(FieldsName.DiscTotalNotDeduced, FieldsDescription.DiscTotalNotDeduced, DbType.Decimal);
        private readonly TableAdapterField m_TaxTotal = new TableAdapterField(FieldsName.TaxTotal, FieldsDescription.TaxTotal, DbType.Decimal);
        private readonly TableAdapterField m_GuaranteeTotal = new TableAdapterField(FieldsName.GuaranteeTotal, FieldsDescription.GuaranteeTotal, DbType.Decimal);
        /// <summary>
        /// Written at the end of RefreshTotal as the measured total minus discounts, taxes,
        /// guarantees and down payments, rounded to two decimals. Measurement_OnBeforeAdd rejects a
        /// negative value.
        /// </summary>
        private readonly TableAdapterField m_PayTotal = new TableAdapterField(FieldsName.PayTotal, FieldsDescription.PayTotal, DbType.Decimal);
        /// <summary>
        /// Its property setter calls RefreshTotal, so assigning a down payment total immediately
        /// recalculates PayTotal.
        /// </summary>
        private readonly TableAdapterField m_DownPaymentTotal = new TableAdapterField(FieldsName.DownPaymentTotal, FieldsDescription.DownPaymentTotal, DbType.Decimal);
        private readonly TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, FieldsDescription.Incoterms, DbType.Int32);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        /// <summary>
        /// Header-level installment, used by ReOpenInstallment as a fallback when the lines carry
        /// no positive InstallmentId.
        /// </summary>
        private readonly TableAdapterField m_InstallmetId = new TableAdapterField(FieldsName.InstallmetId, FieldsDescription.InstallmetId, DbType.Int32);
        private readonly TableAdapterField m_RepresentativeCode = new TableAdapterField(FieldsName.RepresentativeCode, FieldsDescription.RepresentativeCode, 15);
        private readonly TableAdapterField m_RepresentativeName = new TableAdapterField(FieldsName.RepresentativeName, FieldsDescription.RepresentativeName, 200);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_StatusInvoiceId = new TableAdapterField(FieldsName.StatusInvoiceId, FieldsDescription.StatusInvoiceId, DbType.Int32);
        private readonly TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, FieldsDescription.Currency, 3);
        /// <summary>
        /// Filled in the constructor through ObjetcTypeDocumentEnum with the Measurement document
        /// type; both properties share this column.
        /// </summary>
        private readonly TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private readonly TableAdapterField m_PurchaseOrderId = new TableAdapterField(FieldsName.PurchaseOrderId, FieldsDescription.PurchaseOrderId, DbType.Int32);
        /// <summary>
        /// AssertImpeditiveValidationForProvision refuses to provision while this status reads
        /// Pending or Disapproved and a purchase order is attached.
        /// </summary>
        private readonly TableAdapterField m_StatusPurchaseOrderId = new TableAdapterField(FieldsName.StatusPurchaseOrderId, FieldsDescription.StatusPurchaseOrderId, DbType.Int32);
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_RmvCalculationTypeId = new TableAdapterField(FieldsName.RmvCalculationTypeId, FieldsDescription.RmvCalculationTypeId, DbType.Int32);
        private readonly TableAdapterField m_GuaranteedType = new TableAdapterField(FieldsName.GuaranteedType, FieldsDescription.GuaranteedType, DbType.Int32);
        private readonly TableAdapterField m_PartnerSource = new TableAdapterField(FieldsName.PartnerSource, FieldsDescription.PartnerSource, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_GuaranteedNegativeStatus = new TableAdapterField(FieldsName.GuaranteedNegativeStatus, FieldsDescription.GuaranteedNegativeStatus, DbType.Int32);
        private readonly TableAdapterField m_Adjusted = new TableAdapterField(FieldsName.Adjusted, FieldsDescription.Adjusted, DbType.Boolean);
        /// <summary>
        /// When positive, CancelationAccountEntryIfNeed cancels that accounting entry and then
        /// resets this to 0 and Account to empty.
        /// </summary>
        private readonly TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, FieldsDescription.TransId, DbType.Int32);
        private readonly TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsDescription.Account, 30);
        private readonly TableAdapterField m_PaymentMethod = new TableAdapterField(FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, 15);
        /// <summary>
        /// When it equals SourceApplicationEnum.ServiceMeasurement, Approve does not send the
        /// measurement to approval and Measurement_OnBeforeAdd does not overwrite it with
        /// ContractPlus.
        /// </summary>
        private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
        private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);
        private readonly TableAdapterField m_TX_CodCei = new TableAdapterField(FieldsName.TX_CodCei, FieldsDescription.TX_CodCei, 30);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_DefaultReasonToCancel = new TableAdapterField(FieldsName.DefaultReasonToCancel, FieldsDescription.DefaultReasonToCancel, DbType.Int32);
        private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
        private readonly TableAdapterField m_EmpId = new TableAdapterField(FieldsName.EmpId, FieldsDescription.EmpId, DbType.Int32);
        /// <summary>
        /// Rounded to six decimals, away from zero, by CalcAdditionalExpenses from the non-deleted
        /// additional expenses.
        /// </summary>
        private readonly TableAdapterField m_AdditionalExpenseTotal = new TableAdapterField(FieldsName.AdditionalExpenseTotal, FieldsDescription.AdditionalExpenseTotal, DbType.Decimal, 18, 6);

        /// <summary>
        /// Readonly backing list for Lines. The Lines setter copies items into this same instance,
        /// so the CollectionChanged handler attached in the constructor stays attached.
        /// </summary>
        private readonly ObservableCollection<MeasurementLine> measurLines = new ObservableCollection<MeasurementLine>();
        /// <summary>
        /// Readonly backing list for Discounts, kept for the same reason as measurLines so
        /// Discounts_CollectionChanged keeps firing after the Discounts setter runs.
        /// </summary>
        private readonly ObservableCollection<MeasurementDiscount> _discLines = new ObservableCollection<MeasurementDiscount>();

        #endregion FIELDS



        public struct Definition
        {
            /// <summary>
            /// Computed once when the struct is first used and passed to the base TableAdapter
            /// constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Measurement");

        }

        /// <summary>
        /// Column names used to build the TableAdapterField columns and as keys in query filters
        /// such as the ContractId lookup in SetSequenceNumber and the filters in GetBy.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string SequenceNumber = "SequenceNumber";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string Comments = "Comments";
            public static readonly string ValueProvision = "ValueProvision";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DiscTotalNotDeduced = "DiscTotalNotDeduced";
            public static readonly string TaxTotal = "TaxTotal";
            public static readonly string DownPaymentTotal = "DownPaymentTotal";
            public static readonly string GuaranteeTotal = "GuaranteeTotal";
            public static readonly string PayTotal = "PayTotal";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string Incoterms = "Incoterms";
            public static readonly string DueDate = "DueDate";
            public static readonly string InstallmetId = "InstallmetId";
            public static readonly string RepresentativeCode = "RepresentativeCode";
            public static readonly string RepresentativeName = "RepresentativeName";
            public static readonly string SourceId = "SourceId";
            public static readonly string StatusInvoiceId = "StatusInvoiceId";
            public static readonly string Currency = "Currency";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string PurchaseOrderId = "PurchaseOrderId";
            public static readonly string StatusPurchaseOrderId = "StatusPurchaseOrderId";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string RmvCalculationTypeId = "RmvCalculationTypeId";
            public static readonly string GuaranteedType = "GuaranteedType";
            public static readonly string PartnerSource = "PartnerSource";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string GuaranteedNegativeStatus = "GuaranteedNegativeStatus";
            public static readonly string Adjusted = "Adjusted";
            public static readonly string Account = "Account";
            public static readonly string TransId = "TransId";
            public static readonly string PaymentMethod = "PaymentMethod";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
            public static readonly string TX_CodCei = "TX_CodCei";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string DefaultReasonToCancel = "DefaultReasonToCancel";
            public static readonly string ContractTypeId = "ContractTypeId";
            public static readonly string EmpId = "EmpId";
            public static readonly string AdditionalExpenseTotal = "AdditionalExpenseTotal";
        }

        /// <summary>
        /// Display descriptions for the columns. Being static readonly, each i18n call runs once at
        /// type initialization, so later language changes do not affect them.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string CardCode = "Código do Parceiro".i18n();
            public static readonly string CardName = "Parceiro de Negócios".i18n();
            public static readonly string SequenceNumber = "Nº da Medição".i18n();
            public static readonly string DocEntry = "Nº da Nota".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string ValueProvision = "Valor a Provisionar".i18n();
            public static readonly string DocTotal = "Total Medido".i18n();
            public static readonly string DiscTotal = "Descontos".i18n();
            public static readonly string DiscPrcnt = "% Desconto".i18n();
            public static readonly string DiscTotalNotDeduced = "Total medido não deduzido na base de cálculo".i18n();
            public static readonly string DownPaymentTotal = "Total adiantamentos".i18n();
            public static readonly string TaxTotal = "Impostos".i18n();
            public static readonly string GuaranteeTotal = "Saldo".i18n();
            public static readonly string PayTotal = "Total Pagamento".i18n();
            public static readonly string Incoterms = "Frete".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string InstallmetId = "Parcela de Origem".i18n();
            public static readonly string RepresentativeCode = "Representante".i18n();
            public static readonly string RepresentativeName = "Nome Representante".i18n();
            public static readonly string SourceId = "Origem da Medição".i18n();
            public static readonly string StatusInvoiceId = "Status Provisão".i18n();
            public static readonly string Currency = "Moeda".i18n();
            public static readonly string TypeDocumentId = "Tipo de Documento".i18n();
            public static readonly string PurchaseOrderId = "Nº Pedido de Compra".i18n();
            public static readonly string StatusPurchaseOrderId = "Status Pedido".i18n();
            public static readonly string GroupNum = "Cond. Pagamento".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string RmvCalculationTypeId = "Tipo de Cálculo RMV".i18n();
            public static readonly string GuaranteedType = "Tipo de Garantido".i18n();
            public static readonly string PartnerSource = "Origem do Parceiro".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string GuaranteedNegativeStatus = "Status Garantido Negativo".i18n();
            public static readonly string Adjusted = "Adjusted".i18n();
            public static readonly string TransId = "Nº Lançamento Contábil".i18n();
            public static readonly string Account = "Conta Contábil".i18n();
            public static readonly string PaymentMethod = "Forma de Pagamento".i18n();
            public static readonly string CreatedBy = "Criado por".i18n();
            public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
            public static readonly string TX_CodCei = "Código CEI".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string DefaultReasonToCancel = "Motivo Padrão".i18n();
            public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
            public static readonly string EmpId = "Id do Colaborador".i18n();
            public static readonly string AdditionalExpenseTotal = "AdditionalExpenseTotal";
        }


        #region CONSTRUCTORS

        /// <summary>
        /// Sets the document type, creates every child collection and wires the change handlers so
        /// totals follow edits. It also subscribes the select/add/update hooks, and the order of
        /// these steps matters: collections must exist before handlers are attached.
        /// </summary>
        public Measurement()
            : base(Definition.TableName, true)
        {
            this.ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.Measurement;
            this.measurLines = new ObservableCollection<MeasurementLine>();
            this._discLines = new ObservableCollection<MeasurementDiscount>();
            this.Documents = new List<MeasurementDocument>();
            this.Taxes = new ObservableCollection<MeasurementTax>();
            this.MsrDownPayments = new List<MeasurementDownPayment>();
            this.Products = new List<MeasurementProduct>();
            this.ExtraCosts = new List<MeasurementExtraCost>();
            this.AdditionalExpenses = new List<MeasurementAdditionalExpense>();

            // Any line add or discount add from here on triggers RefreshTotal, which keeps the
            // header totals in step with the children.
            this.measurLines.CollectionChanged += MeasurLinesCollectionChanged;
            this.Discounts.CollectionChanged += Discounts_CollectionChanged;

            this._userFieldHelper = new UserFieldHelper();
            this.UserFieldItems = new ExpandoObject();

            this.OriginalMsrLines = new List<MeasurementLine>();

            // Measurement_OnAfterSave also runs after an update, stamping child foreign keys and
            // saving all child collections.
            this.OnAfterUpdate += Measurement_OnAfterSave;
            // Both after-add handlers are subscribed in sequence, so with a standard multicast
            // event Measurement_OnAfterAdd (save children, send to approval, run user validations)
            // precedes the balance deduction handler.
            this.OnAfterAdd += Measurement_OnAfterAdd;
            this.OnAfterSelect += Measurement_OnAfterSelect;
            this.OnAfterAdd += Measurement_OnAfterAddForDeducedValue;

            // Before-add runs the validations and sequence numbering. Before-update and
            // before-select prepare attachments and user field columns.
            this.OnBeforeAdd += Measurement_OnBeforeAdd;
            this.OnBeforeUpdate += Measurement_OnBeforeUpdate;
            this.OnBeforeSelect += Measurement_OnBeforeSelect;

            // Records the user name of the current connection as the measurement's author at
            // construction time.
            this.UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        private void Measurement_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            ValidDocumentAttach();
        }

        /// <summary>
        /// Adds the user field columns before the select, so the row that is read can fill them and
        /// Measurement_OnAfterSelect can copy them into UserFieldItems.
        /// </summary>
        private void Measurement_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            this.AddUserFieldsToColumns();
        }

        /// <summary>
        /// Deducts contract balances right after insertion when the measurement already counts:
        /// when it is pending approval, when no approval sequence exists for measurements, or when
        /// NotGenerateApprovalSequence is set. A preliminary measurement that does have approval
        /// sequences skips this until DeduceIfPendingCorrection runs.
        /// </summary>
        private void Measurement_OnAfterAddForDeducedValue(object sender, TableAdapterEventArgs e)
        {
            if (StatusEnum == MeasurementStatusEnum.PendingApproved || !ExistApprovalSequenceToMeasurement() || NotGenerateApprovalSequence)
            {
                AddAdditiveFromPriceGuarantee();
                DeduceValue();
            }
        }

        /// <summary>
        /// Chooses the status from the measured total: a DocTotal of 0 means preliminary, anything
        /// else, including a negative total, means pending approval. It then validates the result,
        /// so a wrong combination throws after the status has already been changed.
        /// </summary>
        public void SetPendingOrPreliminaryInvoice()
        {
            if (DocTotal == decimal.Zero)
                StatusEnum = MeasurementStatusEnum.PreliminaryMeasurment;
            else
                StatusEnum = MeasurementStatusEnum.PendingApproved;

            ValidPreliminaryMeasurement();
        }

        /// <summary>
        /// With a positive total, any line whose MeasurementValue is 0 is rejected. A preliminary
        /// measurement is only accepted when every line is billed by measurement.
        /// </summary>
        private void ValidPreliminaryMeasurement()
        {
            if (measurLines.Any(x => x.MeasurementValue == 0) && DocTotal > 0)
                throw new Exception("Valor da medição inválido".i18n());

            if (StatusEnum == MeasurementStatusEnum.PreliminaryMeasurment && Lines.Any(x => x.BillingTypeEnum != BillingTypeEnum.Measurement))
                throw new Exception("A pré-medição só é possível para serviços com faturamento por medição.".i18n());
        }

        /// <summary>
        /// Runs only for preliminary measurements. Each line must have both preliminary value and
        /// quantity filled or both zero, and at least one line must carry a nonzero pair. If all
        /// lines are zero, the exception lists every line as item code and name.
        /// </summary>
        public void ValidLinesOfPreliminaryMeasurment()
        {
            if (!IsPendingPreliminaryMeasurment()) return;

            ValidLinesWithOnlyOnePreliminaryFieldFilled();

            bool allLinesHasNotPreliminaryValue = Lines.All(line => line.PreliminaryMeasurementValue == 0 && line.PreliminaryQuantity == 0);

            if (!allLinesHasNotPreliminaryValue) return;

            List<string> invalidLines = Lines
                .Select(line => "Item: [{0}]-[{1}]".i18n(line.ItemCode, line.ItemName))
                .ToList();

            string invalidLinesString = string.Join(Environment.NewLine, invalidLines);

            throw new Exception("Valor da pré-medição deverá ser maior que zero ao editar pré-medição. Itens inválidos:{0}{1}".i18n(Environment.NewLine, invalidLinesString));
        }

        /// <summary>
        /// The condition is an exclusive-or of the two zero tests. For example, a value of 10 with
        /// a quantity of 0 gives true != false, so the line is reported, while 10 with 5, or 0 with
        /// 0, pass.
        /// </summary>
        private void ValidLinesWithOnlyOnePreliminaryFieldFilled()
        {
            List<string> invalidLines = Lines
               .Where(line => line.PreliminaryMeasurementValue == 0 != (line.PreliminaryQuantity == 0))
                .Select(line => "Item: [{0}]-[{1}]".i18n(line.ItemCode, line.ItemName))
                .ToList();

            if (invalidLines.Count == 0) return;

            string invalidLinesString = string.Join(Environment.NewLine, invalidLines);

            throw new Exception("Informe valor e quantidade de pré-medição para os itens abaixo, ambos preenchidos ou ambos zerados. Itens inválidos:{0}{1}".i18n(Environment.NewLine, invalidLinesString));
        }

        /// <summary>
        /// Validates and completes a new measurement before insert. It corrects line values and
        /// prorates the discount first, then checks comment length, lines, dates, payment total and
        /// contract type. Next it loads the contract for document, partner and due-date checks and
        /// assigns the next sequence number. Finally it validates user fields and copies them into
        /// columns.
        /// </summary>
        private void Measurement_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            CorrectMeasurementLines();
            CalcDiscProratedMsrInLine();

            if (this.Comments.Length > 200)
                throw new Exception("Campo Observações não pode conter mais que 200 caracteres. Total atual: [{0}]".i18n(this.Comments.Length));

            ValidIfHasLines();

            if (this.DateAdd == DateTime.MinValue)
                throw new Exception("Data de adição/lançamento não informada".i18n());

            if (this.CreateDate == DateTime.MinValue)
                throw new Exception("Data de criação não informada".i18n());

            if (PayTotal < decimal.Zero)
                throw new Exception("Total do pagamento não pode ser negativo.".i18n());

            // A measurement must carry a contract type; ContractTypeEnum.None is refused with
            // NotContractTypeException before the contract is loaded.
            if (IsContractTypeNone()) throw new NotContractTypeException();

            Contract ctr = new ContractQuery().GetContractById(this.ContractId);
            CheckIfNeedDocument(ctr);
            CheckIfIsAllowChangePartner(ctr);
            // The sequence number is assigned here, after the partner check but before the
            // due-date check, so a measurement rejected later in this handler has already advanced
            // its in-memory SequenceNumber.
            this.SetSequenceNumber();
            CheckContractDueDate(ctr);

            ValidDocumentDocument(ctr);
            ValidDocumentAttach();
            ValidUserFields();
            FillColumnsbyUserFields();
            // Measurements created by the service measurement application keep that origin; all
            // others are marked as created by ContractPlus.
            if (!CreatedByEnum.Equals(SourceApplicationEnum.ServiceMeasurement))
                SetCreateByContractPlus();
        }

        private void ValidDocumentAttach()
        {
        }

        private void CheckHasSequenceApproval()
        {
            var sequences = ApprovalSequence.GetAllBy(ApprovalPlaceEnum.Measurement);
            if (sequences.Count == 0)
                throw new Exception("Sequência de aprovação não definida para processo de medição".i18n());
        }

        /// <summary>
        /// Compares dates only, so a measurement added at any time on the conclusion day itself is
        /// still accepted, while one added the next day throws
        /// UnableToRegisterNewMeasurementException.
        /// </summary>
        private void CheckContractDueDate(Contract contract)
        {
            if (DateAdd.Date > contract.DateConclusion.Date)
                throw new UnableToRegisterNewMeasurementException(contract.Id);
        }

        /// <summary>
        /// Throws only when all three hold: the partner differs from the contract's, the contract
        /// disallows partner changes, and it is not a customer contract. Customer contracts may
        /// always change partner here.
        /// </summary>
        private void CheckIfIsAllowChangePartner(Contract contract)
        {
            if (contract.CardCode != CardCode && !contract.AllowChangePartner && !contract.IsConstumerContract())
                throw new Exception("Este contrato não permite que o parceiro seja alterado.".i18n());
        }

        /// <summary>
        /// Runs Measurement_OnAfterSave first so the children are written with the new Id, then
        /// sends the measurement to approval and runs the user-defined validations for an add.
        /// </summary>
        private void Measurement_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            this.Measurement_OnAfterSave(Sender, e);
            Approve();
            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, this.Id, UserValidation.TransactionType.Add);

        }

        /// <summary>
        /// Copy constructor. It copies header values through CopyBy and then builds new child
        /// objects through their copy constructors for lines, discounts, documents, taxes, down
        /// payments and additional expenses. Products and ExtraCosts are not copied and stay empty.
        /// Adding the copied lines and discounts fires the change handlers and RefreshTotal.
        /// </summary>
        public Measurement(Measurement pMeasurement)
            : this()
        {
            this.CopyBy(pMeasurement);
            pMeasurement.Lines.ToList().ForEach(c => this.Lines.Add(new MeasurementLine(c)));
            pMeasurement.Discounts.ToList().ForEach(c => this.Discounts.Add(new MeasurementDiscount(c)));
            pMeasurement.Documents.ToList().ForEach(c => this.Documents.Add(new MeasurementDocument(c)));
            pMeasurement.Taxes.ToList().ForEach(c => this.Taxes.Add(new MeasurementTax(c)));
            pMeasurement.MsrDownPayments.ToList().ForEach(c => this.MsrDownPayments.Add(new MeasurementDownPayment(c)));
            pMeasurement.AdditionalExpenses.ToList().ForEach(c => AdditionalExpenses.Add(new MeasurementAdditionalExpense(c)));
        }


        /// <summary>
        /// For a measurement returned for correction or still preliminary, re-applies the line
        /// corrections, price-guarantee additive and balance deduction, then re-derives the status
        /// from DocTotal. So a corrected measurement with a nonzero total becomes pending approval
        /// again.
        /// </summary>
        public void DeduceIfPendingCorrection()
        {
            if (this.IsPendingCorrection() || IsPendingPreliminaryMeasurment())
            {
                CorrectMeasurementLines();
                AddAdditiveFromPriceGuarantee();
                DeduceValue();
                SetPendingOrPreliminaryInvoice();
            }
        }

        /// <summary>
        /// Reloads every child collection by this measurement's Id after the header row is read.
        /// Taxes is replaced by a new collection, while Discounts and Lines go through setters that
        /// refill the existing instances. Down payments are filtered by both Id and SequenceNumber.
        /// User field values are copied from columns last.
        /// </summary>
        private void Measurement_OnAfterSelect(object Sender, TableAdapterEventArgs e)
        {
            Taxes = new ObservableCollection<MeasurementTax>(
                DBContractOne.GetAll<MeasurementTax>(
                    new KeyValuePair<string, object>(MeasurementTax.FieldsName.MeasurementId, Id)));

            Discounts = new ObservableCollection<MeasurementDiscount>(
                DBContractOne.GetAll<MeasurementDiscount>(
                    new KeyValuePair<string, object>(MeasurementDiscount.FieldsName.MeasurementId, Id)));

            Lines = new ObservableCollection<MeasurementLine>(
                DBContractOne.GetAll<MeasurementLine>(
                    new KeyValuePair<string, object>(MeasurementLine.FieldsName.MeasurementId, Id)));

            // Each line loads its own details after the bulk read, because the query above only
            // returns the line rows.
            Lines.ToList().ForEach(c => c.GetByKey());

            Documents =
                DBContractOne.GetAll<MeasurementDocument>(
                    new KeyValuePair<string, object>(MeasurementDocument.FieldsName.MeasurementId, Id));

            MsrDownPayments =
                DBContractOne.GetAll<MeasurementDownPayment>(
                    new KeyValuePair<string, object>(MeasurementDownPayment.FieldsName.MeasurId, Id),
                    new KeyValuePair<string, object>(MeasurementDownPayment.FieldsName.SequenceNumberMeasur, SequenceNumber)
                    );
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// Stamps the header's Id on every child before saving so each child row points at this
        /// measurement. Down payments also get the contract id and sequence number. Runs after both
        /// updates and adds.
        /// </summary>
        private void Measurement_OnAfterSave(object Sender, TableAdapterEventArgs e)
        {
            Lines.ToList().ForEach(c => c.MeasurementId = Id);
            Discounts.ToList().ForEach(c => c.MeasurementId = Id);
            Documents.ForEach(c => c.MeasurementId = Id);
            Taxes.ToList().ForEach(c => c.MeasurementId = Id);
            Products.ToList().ForEach(c => c.MeasurementId = Id);
            ExtraCosts.ToList().ForEach(c => c.MeasurementId = Id);
            AdditionalExpenses.ToList().ForEach(c => c.MeasurementId = Id);
            MsrDownPayments.ForEach(c =>
            {
                c.ContractId = ContractId;
                c.MeasurId = Id;
                c.SequenceNumberMeasur = SequenceNumber;
            });

            SaveLines(Lines);
            SaveLines(Discounts);
            SaveLines(Documents);
            // Find returns only the first tax with an unset effective date, so at most one such
            // tax is dropped before saving. Remove is given null when none matches.
            Taxes.Remove(Taxes.ToList().Find(c => c.EffecDate == DateTime.MinValue));
            SaveLines(Taxes);
            SaveLines(MsrDownPayments);
            SaveLines(Products);
            SaveLines(ExtraCosts);
            SaveLines(AdditionalExpenses);
        }
        #endregion


        #region PROPERTIES

        public bool UseDiscountLine { get; set; }// Somente para verificação do tipo de calculo entre o total da linha - desconto.

        /// <summary>
        /// Billing service reused by the AllowBilling overloads. The single-measurement overload
        /// reads its BillCalcParams without a null check, and the list overload reports progress to
        /// it when set.
        /// </summary>
        public ServiceBilling ServiceBillingToProcess { get; set; }

        public bool AvailableProduct { get; set; }

        /// <summary>
        /// Dynamic bag of header user field values keyed by the user field column name. Values move
        /// between it and Collumns through the helper methods below.
        /// </summary>
        public ExpandoObject UserFieldItems { get; set; }

        /// <summary>
        /// Loads the header user field definitions on first read. The setter lets SetUserFields
        /// store the list before AddUserFieldsToColumns reads it back, which avoids re-entering the
        /// loader.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null)
                    SetUserFields();
                return _userFields;
            }
            set { _userFields = value; }
        }

        /// <summary>
        /// Lazy list of line-level user field definitions for measurements, loaded on first access
        /// and cached.
        /// </summary>
        public List<UserFieldD> LinesUserFields
        {
            get
            {
                if (_linesUserFields == null)
                    SetLinesUserFields();
                return _linesUserFields;
            }
            set { _linesUserFields = value; }
        }

        private List<UserFieldD> _userFields;
        private List<UserFieldD> _linesUserFields;

        /// <summary>
        /// The assignment must come before AddUserFieldsToColumns, because that method reads
        /// UserFields and would otherwise see a null backing field and load again.
        /// </summary>
        private void SetUserFields()
        {
            UserFields = _userFieldHelper
                .GetUserFieldsDBy(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header);
            AddUserFieldsToColumns();
        }

        private void SetLinesUserFields()
        {
            LinesUserFields = _userFieldHelper
                .GetUserFieldsDBy(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line);
        }

        /// <summary>
        /// Mirrors a user field column's new value into UserFieldItems under the same name. Columns
        /// that are not user fields are ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => c.FieldName.UserFieldName() == e.PropertyName))
                ((IDictionary<String, Object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
        }

        /// <summary>
        /// Skipped entirely when NotValiUserField is set; otherwise the helper validates
        /// UserFieldItems against the header definitions.
        /// </summary>
        private void ValidUserFields()
        {
            if (NotValiUserField) return;
            this._userFieldHelper.ValidUserFields(UserFieldItems, UserFields);
        }

        /// <summary>
        /// Idempotent: for each header user field it adds a missing key to UserFieldItems with the
        /// definition's default value and a missing column to Collumns. Repeated calls add nothing.
        /// New columns are registered with the table log and hooked to
        /// TableAdapterField_PropertyChanged so later edits reach the expando.
        /// </summary>
        public void AddUserFieldsToColumns()
        {
            foreach (var field in UserFields)
            {
                if (UserFieldItems.All(c => c.Key != field.FieldName.UserFieldName()))
                    ((IDictionary<String, Object>)UserFieldItems).Add(field.FieldName.UserFieldName(), field.Value);
                if (!Collumns.Exists(c => c.Name == field.FieldName.UserFieldName()))
                {
                    // Columns are built with size 19 and scale 6 and then resized to the field's
                    // EditSize.
                    var newColumn = new TableAdapterField(field.FieldName.UserFieldName(), field.FieldDescription, field.Type, 19, 6, this);
                    newColumn.Size = field.EditSize;
                    Collumns.Add(newColumn);
                    this.TableAdapterLog?.AddColumn(newColumn);
                    newColumn.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Copies the expando values into the columns; Measurement_OnBeforeAdd calls it just before
        /// insert so the values are stored.
        /// </summary>
        private void FillColumnsbyUserFields()
        {
            this._userFieldHelper.UserValuesToColumns(UserFieldItems, UserFields, this.Collumns);
        }

        /// <summary>
        /// Reverse of FillColumnsbyUserFields, used after select to expose stored column values
        /// through UserFieldItems.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            this._userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
        }

        /// <summary>
        /// Validates header user fields and then each line's user fields, for callers about to
        /// update.
        /// </summary>
        public void ValidUserFieldsOnBeforeUpdate()
        {
            ValidUserFields();
            foreach (var line in Lines)
                line.ValidUserFields();
        }

        /// <summary>
        /// Only header user fields marked CopyToMeasurement take their values from the contract's
        /// columns; the rest keep their current values.
        /// </summary>
        public void FillUserFieldsByContract(Contract contract)
        {
            List<UserFieldD> contractUserFields = UserFields.Where(c => c.CopyToMeasurement).ToList();
            this._userFieldHelper.FillUserFieldsByColumns(contractUserFields, contract.Collumns, UserFieldItems);
        }

        /// <summary>
        /// Applies default user field values only to a record in the New state, so a saved
        /// measurement keeps its stored values.
        /// </summary>
        public void SetDefaultUserFields()
        {
            if (!Verify.IsEqualStateRecord(this, eState.New)) return;
            UserFieldHelper userFieldHelper = new UserFieldHelper();
            userFieldHelper.SetDefaultValue(UserFields, UserFieldItems);
        }

        #endregion

        /// <summary>
        /// Justification text given to each measurement apportionment before it is canceled in a
        /// full CancelBilling.
        /// </summary>
        public string U_TX_Just { get; set; }

        /// <summary>
        /// When nonzero, CancelMeasurementAndDocsLinkeds copies it into DefaultReasonToCancel while
        /// canceling.
        /// </summary>
        public int DefaultReasonIdToCancelInMemory { get; set; }

        /// <summary>
        /// Set to true on each measurement handled by the list overload of AllowBilling.
        /// </summary>
        public bool SetUserFieldsByMeasurement { get; set; }

        public bool UsePartnerFromMeasurement { get; set; }
        /// <summary>
        /// Filled by CorrectToAccount and CorrectToAccountParticipation with the header total that
        /// the per-line rounded values were balanced against.
        /// </summary>
        public decimal TotalAfterDiscMsrTwoDecimalTemp { get; set; }


        #region PROPERTIES GET/SET

        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return this.m_ContractId.GetInt32(); }
            set { this.m_ContractId.Value = value; }
        }

        public string AlternateNumber { get; set; }

        public int CompanyId
        {
            get { return this.m_CompanyId.GetInt32(); }
            set { this.m_CompanyId.Value = value; }
        }

        public TypeFreightEnum Incoterms
        {
            get { return m_Incoterms.GetInt32().To<TypeFreightEnum>(); }
            set { m_Incoterms.Value = value.To<int>(); }
        }

        public int InstallmetId
        {
            get { return this.m_InstallmetId.GetInt32(); }
            set { this.m_InstallmetId.Value = value; }
        }

        public string CardCode
        {
            get { return this.m_CardCode.GetString(); }
            set { this.m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return this.m_CardName.GetString(); }
            set { this.m_CardName.Value = value; }
        }

        public int SequenceNumber
        {
            get { return this.m_SequenceNumber.GetInt32(); }
            set { this.m_SequenceNumber.Value = value; }
        }

        public int StatusId
        {
            get { return this.m_StatusId.GetInt32(); }
            set { this.m_StatusId.Value = value; }
        }

        /// <summary>
        /// Setting a down payment total recalculates all totals immediately, including PayTotal.
        /// </summary>
        public decimal DownPaymentTotal
        {
            get { return m_DownPaymentTotal.GetDecimal(); }
            set
            {
                m_DownPaymentTotal.Value = value;
                RefreshTotal();
            }
        }

        /// <summary>
        /// Alias of Id backed by the same column.
        /// </summary>
        public int MeasurementId
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public decimal ValueProvision
        {
            get { return this.m_ValueProvison.GetDecimal(); }
            private set { this.m_ValueProvison.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer status; any integer that is not a declared member still
        /// round-trips as a raw enum value.
        /// </summary>
        public MeasurementStatusEnum StatusEnum
        {
            get { return (MeasurementStatusEnum)this.StatusId; }
            set { this.StatusId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return this.m_DateAdd.GetDateTime(); }
            set { this.m_DateAdd.Value = value; }
        }

        public string UserName
        {
            get { return this.m_UserName.GetString(); }
            set { this.m_UserName.Value = value; }
        }

        public string Comments
        {
            get { return this.m_Comments.GetString(); }
            set { this.m_Comments.Value = value; }
        }

        public decimal DocTotal
        {
            get { return this.m_DocTotal.GetDecimal(); }
            private set { this.m_DocTotal.Value = value; }
        }

        public decimal DiscTotal
        {
            get { return this.m_DiscTotal.GetDecimal(); }
            set { this.m_DiscTotal.Value = value; }
        }

        public decimal DiscPrcnt
        {
            get { return this.m_DiscPrcnt.GetDecimal(); }
            set { this.m_DiscPrcnt.Value = value; }
        }

        public decimal DiscTotalNotDeduced
        {
            get { return this.m_DiscTotalNotDeduced.GetDecimal(); }
            set { this.m_DiscTotalNotDeduced.Value = value; }
        }

        public decimal TaxTotal
        {
            get { return this.m_TaxTotal.GetDecimal(); }
            private set { this.m_TaxTotal.Value = value; }
        }

        public decimal GuaranteeTotal
        {
            get { return this.m_GuaranteeTotal.GetDecimal(); }
            private set { this.m_GuaranteeTotal.Value = value; }
        }

        public decimal PayTotal
        {
            get { return this.m_PayTotal.GetDecimal(); }
            set { this.m_PayTotal.Value = value; }
        }

        public int DocEntry
        {
            get { return this.m_DocEntry.GetInt32(); }
            set { this.m_DocEntry.Value = value; }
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
            get { return this.m_SourceId.GetInt32(); }
            set { this.m_SourceId.Value = value; }
        }

        public MeasurementSourceEnum SourceEnum
        {
            get { return (MeasurementSourceEnum)this.SourceId; }
            set { this.SourceId = value.To<int>(); }
        }

        public int StatusInvoiceId
        {
            get { return this.m_StatusInvoiceId.GetInt32(); }
            set { this.m_StatusInvoiceId.Value = value; }
        }

        public string Currency
        {
            get { return this.m_Currency.GetString(); }
            set { this.m_Currency.Value = value; }
        }

        public int TypeDocumentId
        {
            get { return this.m_TypeDocumentId.GetInt32(); }
            private set { this.m_TypeDocumentId.Value = value; }
        }

        /// <summary>
        /// Shares the TypeDocumentId column; the private setter is used only by the constructor.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)this.m_TypeDocumentId.GetInt32(); }
            private set { this.m_TypeDocumentId.Value = value.To<int>(); }
        }

        public MeasurementStatusInvoiceEnum StatusInvoiceEnum
        {
            get { return (MeasurementStatusInvoiceEnum)this.StatusInvoiceId; }
            set { this.StatusInvoiceId = value.To<int>(); }
        }

        public int PurchaseOrderId
        {
            get { return this.m_PurchaseOrderId.GetInt32(); }
            set { this.m_PurchaseOrderId.Value = value; }
        }

        public int StatusPurchaseOrderId
        {
            get { return this.m_StatusPurchaseOrderId.GetInt32(); }
            set { this.m_StatusPurchaseOrderId.Value = value; }
        }

        public MeasurementStatusInvoiceEnum StatusPurchaseOrderEnum
        {
            get { return (MeasurementStatusInvoiceEnum)this.StatusPurchaseOrderId; }
            set { this.StatusPurchaseOrderId = value.To<int>(); }
        }

        /// <summary>
        /// Reads the integer column as a 16-bit value, matching the short stored in the contract's
        /// MeasurementGroupNum pair.
        /// </summary>
        public short GroupNum
        {
            get { return this.m_GroupNum.GetInt16(); }
            set { this.m_GroupNum.Value = value; }
        }

        public DateTime ReferenceDateInitial
        {
            get { return this.m_ReferenceDateInitial.GetDateTime(); }
            set { this.m_ReferenceDateInitial.Value = value; }
        }

        public DateTime ReferenceDateFinal
        {
            get { return this.m_ReferenceDateFinal.GetDateTime(); }
            set { this.m_ReferenceDateFinal.Value = value; }
        }

        public int RmvCalculationTypeId
        {
            get { return this.m_RmvCalculationTypeId.GetInt32(); }
            set { this.m_RmvCalculationTypeId.Value = value; }
        }

        public RmvCalculationTypeEnum RmvCalculationTypeEnum
        {
            get { return (RmvCalculationTypeEnum)RmvCalculationTypeId; }
            set { RmvCalculationTypeId = (int)value; }
        }

        public int GuaranteedType
        {
            get { return m_GuaranteedType.GetInt32(); }
            set { m_GuaranteedType.Value = value; }
        }

        public GuaranteedTypeEnum GuaranteedTypeEnum
        {
            get { return (GuaranteedTypeEnum)GuaranteedType; }
            set { GuaranteedType = (int)value; }
        }

        public int PartnerSource
        {
            get { return m_PartnerSource.GetInt32(); }
            set { m_PartnerSource.Value = value; }
        }

        public PartnerSourceEnum PartnerSourceEnum
        {
            get { return (PartnerSourceEnum)PartnerSource; }
            set { PartnerSource = (int)value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public int GuaranteedNegativeStatus
        {
            get { return m_GuaranteedNegativeStatus.GetInt32(); }
            set { m_GuaranteedNegativeStatus.Value = value; }
        }

        public GuaranteedNegativeStatusEnum GuaranteedNegativeStatusEnum
        {
            get { return (GuaranteedNegativeStatusEnum)GuaranteedNegativeStatus; }
            set { GuaranteedNegativeStatus = (int)value; }
        }

        public bool Adjusted
        {
            get { return m_Adjusted.GetBoolean(); }
            set { m_Adjusted.Value = value; }
        }

        public int TransId
        {
            get => m_TransId.GetInt32();
            set => this.m_TransId.Value = value;
        }

        public string Account
        {
            get => this.m_Account.GetString();
            set => this.m_Account.Value = value;
        }

        public string PaymentMethod
        {
            get { return this.m_PaymentMethod.GetString(); }
            set { this.m_PaymentMethod.Value = value; }
        }

        public int CreatedBy
        {
            get { return this.m_CreatedBy.GetInt32(); }
            set { this.m_CreatedBy.Value = value; }
        }

        public SourceApplicationEnum CreatedByEnum
        {
            get { return (SourceApplicationEnum)CreatedBy; }
            set { CreatedBy = (int)value; }
        }

        public int ApprovalBy
        {
            get { return this.m_ApprovalBy.GetInt32(); }
            set { this.m_ApprovalBy.Value = value; }
        }

        public SourceApplicationEnum ApprovalByEnum
        {
            get { return (SourceApplicationEnum)ApprovalBy; }
            set { ApprovalBy = (int)value; }
        }

        public string TX_CodCei
        {
            get { return this.m_TX_CodCei.GetString(); }
            set { this.m_TX_CodCei.Value = value; }
        }

        public DateTime CreateDate
        {
            get { return this.m_CreateDate.GetDateTime(); }
            set { this.m_CreateDate.Value = value; }
        }

        public int DefaultReasonToCancel
        {
            get { return this.m_DefaultReasonToCancel.GetInt32(); }
            set { this.m_DefaultReasonToCancel.Value = value; }
        }

        public int ContractTypeId
        {
            get { return this.m_ContractTypeId.GetInt32(); }
            set { this.m_ContractTypeId.Value = value; }
        }

        public int EmpId
        {
            get { return this.m_EmpId.GetInt32(); }
            set { this.m_EmpId.Value = value; }
        }

        public decimal AdditionalExpenseTotal
        {
            get { return this.m_AdditionalExpenseTotal.GetDecimal(); }
            private set { this.m_AdditionalExpenseTotal.Value = value; }
        }
        #endregion

        public ContractTypeEnum ContractTypeEnum
        {
            get => (ContractTypeEnum)ContractTypeId;
            set => ContractTypeId = value.To<int>();
        }

        /// <summary>
        /// The setter clears and refills the existing collection instead of replacing it. The Clear
        /// triggers one RefreshTotal and each Add hooks the line's events and triggers another.
        /// </summary>
        public ObservableCollection<MeasurementLine> Lines
        {
            get { return measurLines; }
            set
            {
                measurLines.Clear();
                value.ToList().ForEach(c => measurLines.Add(c));
            }
        }

        /// <summary>
        /// Same refill pattern as Lines, so the discount handlers set up in the constructor stay
        /// attached.
        /// </summary>
        public ObservableCollection<MeasurementDiscount> Discounts
        {
            get { return _discLines; }
            set
            {
                _discLines.Clear();
                value.ToList().ForEach(c => _discLines.Add(c));
            }
        }

        public List<MeasurementDocument> Documents { get; set; }

        /// <summary>
        /// Unlike Lines and Discounts, assigning Taxes replaces the instance, and no collection
        /// handler is attached to it by the constructor.
        /// </summary>
        public ObservableCollection<MeasurementTax> Taxes { get; set; }

        public List<MeasurementProduct> Products { get; set; }

        public List<MeasurementExtraCost> ExtraCosts { get; set; }

        public List<MeasurementAdditionalExpense> AdditionalExpenses { get; set; }

        /// <summary>
        /// Only Add is handled: new discounts get their property handler and the totals are
        /// refreshed. Removes and Clear return without refreshing.
        /// </summary>
        private void Discounts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                return;
            foreach (MeasurementDiscount disc in e.NewItems)
                disc.PropertyChanged += discount_PropertyChanged;

            RefreshTotal();
        }

        /// <summary>
        /// On Add, hooks each new line, its tax collection and its existing taxes so later edits
        /// refresh the totals. Every action, including Clear and Remove, ends with RefreshTotal.
        /// </summary>
        private void MeasurLinesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (MeasurementLine line in e.NewItems)
                {
                    line.PropertyChanged += line_PropertyChanged;
                    line.Taxes.CollectionChanged += Taxes_CollectionChangedLine;

                    foreach (var tax in line.Taxes)
                    {
                        tax.PropertyChanged += taxc_PropertyChanged;
                    }
                }
            }
            RefreshTotal();
        }

        /// <summary>
        /// Any property change on a line tax that was already present when the line was added
        /// refreshes the totals.
        /// </summary>
        private void taxc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshTotal();
        }

        /// <summary>
        /// Taxes added to a line get a property handler. A removal first drops header taxes whose
        /// code no longer appears on any measured, non-deleted line. Every change then refreshes
        /// totals.
        /// </summary>
        private void Taxes_CollectionChangedLine(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (MeasurementLineTax tax in e.NewItems)
                    tax.PropertyChanged += tax_PropertyChanged;
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                RemoveMeasurementTax();
            }
            RefreshTotal();
        }

        /// <summary>
        /// Compares header taxes with the withholding codes on non-deleted measured lines. A header
        /// tax without a matching code is removed from the list when still New, or marked Delete
        /// when it already exists in the database. Removals are collected first so Taxes is not
        /// modified while being enumerated.
        /// </summary>
        private void RemoveMeasurementTax()
        {
            ObservableCollection<MeasurementTax> removes = new ObservableCollection<MeasurementTax>();
            var taxesOfLine = GetTaxLine(
                    Lines.Where(c => c.StateRecord != eState.Delete && c.IsMeasured()).ToList());

            foreach (MeasurementTax tax in Taxes.ToList())
            {
                if (!taxesOfLine.Exists(c => c.WtCode == tax.WtCode))
                {
                    if (tax.StateRecord == eState.New)
                        removes.Add(tax);
                    else
                        tax.StateRecord = eState.Delete; // To remove in database.
                }
            }

            foreach (var tax in removes)
                Taxes.Remove(tax);
        }

        /// <summary>
        /// Marks the header taxes with the removed line tax's code as Delete once no non-deleted
        /// line tax with that code remains on any line, then refreshes totals. Unlike
        /// RemoveMeasurementTax, it marks New taxes too instead of dropping them.
        /// </summary>
        public void RemoveTax(MeasurementLineTax lineTax)
        {
            var lineTaxes = GetTaxLine(Lines.ToList()).Where(c => c.StateRecord != eState.Delete && c.WtCode == lineTax.WtCode);
            if (lineTaxes.IsEmpty())
            {
                var taxes = Taxes.Where(c => c.WtCode == lineTax.WtCode);
                foreach (var tax in taxes)
                    tax.StateRecord = eState.Delete; // To remove in database.
            }
            RefreshTotal();
        }

        private void Taxes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (MeasurementTax tax in e.NewItems)
                    tax.PropertyChanged += tax_PropertyChanged;
            }
            RefreshTotal();
        }

        private void tax_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshTotal();
        }

        /// <summary>
        /// Only changes to the discount's DiscTotal, DocTotal or DiscValue refresh the measurement
        /// totals.
        /// </summary>
        private void discount_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var listPropertiesName = new List<string>()
            {
                MeasurementDiscount.FieldsName.DiscTotal,
                MeasurementDiscount.FieldsName.DocTotal,
                MeasurementDiscount.FieldsName.DiscValue,
            };
            if (listPropertiesName.Contains(e.PropertyName))
                RefreshTotal();
        }

        /// <summary>
        /// Only changes to the listed line properties trigger a recalculation, which keeps
        /// unrelated line edits from rerunning the whole total chain.
        /// </summary>
        private void line_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var listPropertiesName = new List<string>()
            {
                MeasurementLine.FieldsName.MeasurementTotal,
                MeasurementLine.FieldsName.MeasurementValue,
                MeasurementLine.FieldsName.MeasurementId,
                MeasurementLine.FieldsName.TaxRate,
                MeasurementLine.FieldsName.TaxBase,
                MeasurementLine.FieldsName.TaxTotal,
                MeasurementLine.FieldsName.MeasurementById,
                MeasurementLine.FieldsName.Discount
            };

            if (listPropertiesName.Contains(e.PropertyName))
                RefreshTotal();
        }

        private decimal GetDicountLine(decimal pLineTotal)
        {
            decimal discLine = (Discounts.Sum(c => c.DiscTotal) / DocTotal) == 0 ? 1 : DocTotal * pLineTotal;
            return discLine;
        }

        /// <summary>
        /// Suppresses sending to approval in Approve and makes
        /// Measurement_OnAfterAddForDeducedValue deduct balances right after insertion.
        /// </summary>
        public bool NotGenerateApprovalSequence { get; set; }

        /// <summary>
        /// When set, AddAdditiveFromPriceGuarantee creates no price-guarantee additive even if a
        /// line needs readjusting.
        /// </summary>
        public bool NotDeduceValue { get; set; }
        /// <summary>
        /// When set, ValidUserFields returns without validating.
        /// </summary>
        public bool NotValiUserField { get; set; }

        /// <summary>
        /// Lets CancelMeasurementAndDocsLinkeds cancel regardless of the status and source checks,
        /// and always takes its full cancellation path.
        /// </summary>
        public bool ForceCancelatioByMeasurementAdjustment { get; set; }

        /// <summary>
        /// Recomputes every derived total in a fixed order: sum lines, refresh header discount,
        /// spread it onto lines, derive each line's tax calculation base, provision value and tax
        /// base, aggregate line taxes into header taxes, then PayTotal. It returns early when the
        /// header and all lines are in database state, so loaded unchanged data is not recomputed.
        /// Example: lines of 100 and 300 with a discount of 40 give DocTotal 400 and line discounts
        /// 10 and 30.
        /// </summary>
        public void RefreshTotal()
        {
            // Retorna se o objeto não for novo e suas linhas forem de Update to Objeto.
            if (IsStateDatabase() && Lines.All(c => c.IsStateDatabase()))
                return;
            // All accumulators restart at zero, so a measurement without discounts ends with
            // DiscTotal 0 because RefreshDiscTotal returns early on an empty list.
            DocTotal = GuaranteeTotal = TaxTotal = DiscTotal = DiscTotalNotDeduced = 0;
            decimal baseTaxTemp = 0;

            // Lines marked Delete are excluded from every total, but they stay in Lines until
            // saved.
            var validLines = Lines.Where(c => c.StateRecord != eState.Delete).ToList();
            if (!validLines.IsEmpty())
            {
                foreach (var line in validLines)
                {
                    // A line with its own discount contributes its total net of that discount; the
                    // others contribute the gross total and receive a share of the header discount
                    // later.
                    if (line.UseDiscountLine)
                        DocTotal += (line.MeasurementTotal - line.Discount);
                    else
                        DocTotal += line.MeasurementTotal;

                    GuaranteeTotal += line.GuaranteeTotal;
                    baseTaxTemp += line.TaxBase;
                }
            }

            // Atualiza o total de desconto do documento.
            RefreshDiscTotal();

            // Apportionment Discount in Line.
            RefreshApportionmentDiscountLine(validLines);

            // Must follow the discount apportionment, because each line's tax calculation base
            // subtracts the discount just written.
            RefreshBaseCalcLine(validLines);

            // Valor a provisionar.
            RefreshValueProvision(validLines);

            RefreshTaxBase(validLines); // Refresh all bases.

            // Only measured lines feed the header tax aggregation, although the tax base refresh
            // above covered every valid line.
            var linesTaxes = GetTaxLine(validLines.Where(c => c.IsMeasured()).ToList());

            SetTaxAmount(linesTaxes);


            // atualizar base de calculo de imposto que não pertecem  a medição.
            var taxes = Taxes.Where(tax => tax.StateRecord != eState.Delete && !tax.IsPaymentCategory()).ToList();
            // Non-payment header taxes get as base the sum of TaxBase over all valid lines,
            // rounded to six decimals, overriding the value SetTaxAmount wrote for them.
            // Payment-category taxes keep the aggregated line values.
            foreach (var tax in taxes)
            {
                var baseValueTax =
                    Math.Round(validLines.Sum(c => c.TaxBase), 6); // get float correct

                tax.TaxBase = baseValueTax;
            }

            // TaxTotal only counts non-deleted, non-payment taxes, and stays 0 when there are
            // none.
            if (!taxes.IsEmpty())
                TaxTotal = taxes.Sum(c => c.TaxSum);
            // Rounded to two decimals away from zero. Example: 1000 - 50 - 30.125 - 0 - 0 =
            // 919.875 becomes 919.88.
            PayTotal = decimal.Round(DocTotal - DiscTotal - TaxTotal - GuaranteeTotal - DownPaymentTotal, 2, MidpointRounding.AwayFromZero);

        }

        /// <summary>
        /// Flattens the tax lists of the given lines, including line taxes marked Delete; callers
        /// filter by state when needed.
        /// </summary>
        private static List<MeasurementLineTax> GetTaxLine(List<MeasurementLine> validLines)
        {
            List<MeasurementLineTax> taxes = new List<MeasurementLineTax>();
            // Taxes By Lines.
            foreach (var validLine in validLines)
            {
                taxes.AddRange(validLine.Taxes);
            }

            return taxes;
        }

        /// <summary>
        /// Spreads the deductible header discount over lines in proportion to their totals, rounded
        /// to two decimals, then settles the rounding residue. Measurements sourced from billing
        /// keep their line discounts untouched.
        /// </summary>
        private void RefreshApportionmentDiscountLine(List<MeasurementLine> validLines)
        {
            if (IsSourceFaturamento())
                return;

            foreach (var validLine in validLines)
            {
                // Lines still in database state are moved to AddNewLine before their discount is
                // rewritten.
                if (validLine.StateRecord == eState.None)
                    validLine.StateRecord = eState.AddNewLine;
                // A line that uses its own discount keeps it and takes no share.
                if (validLine.UseDiscountLine)
                    continue;

                // A DocTotal of 0 is replaced by 1 in the division to avoid dividing by zero.
                // Example: discount 40, not deduced 10, DocTotal 400 and a line of 100 give 30 /
                // 400 × 100 = 7.5.
                var discTotalForAppo = DiscTotal - DiscTotalNotDeduced;
                var discountline = discTotalForAppo / (DocTotal == 0 ? 1 : DocTotal) * validLine.MeasurementTotal;
                validLine.Discount = Math.Round(discountline, 2); // get float for Service Layer.

            }

            AssertDiscountInLine(validLines);

        }

        /// <summary>
        /// Makes the rounded line discounts add up to the deductible header discount by pushing the
        /// difference onto the last line in Lines. Example: 10 spread over three lines of 100 gives
        /// 3.33 each, sum 9.99, so the last line becomes 3.34.
        /// </summary>
        private void AssertDiscountInLine(List<MeasurementLine> validLines)
        {
            // A line's own discount is no share of the header discount, so there is no residue to settle.
            if (validLines.Any(c => c.UseDiscountLine))
                return;

            var discTotalLines = validLines.Sum(c => c.Discount);
            var discTotalForAppo = DiscTotal - DiscTotalNotDeduced;
            if (discTotalLines != discTotalForAppo && Lines.Any())
            {
                decimal discVariation = discTotalLines - discTotalForAppo;
                MeasurementLine line = Lines.LastOrDefault();
                line.Discount -= discVariation;
            }
        }

        /// <summary>
        /// Tax calculation base = line total − line discount − guarantee, to six decimals. Example:
        /// 100 − 7.5 − 5 = 87.5.
        /// </summary>
        private void RefreshBaseCalcLine(List<MeasurementLine> validLines)
        {
            foreach (var line in validLines)
                line.TaxCalcBase = Math.Round(line.MeasurementTotal - line.Discount - line.GuaranteeTotal, 6);
        }

        /// <summary>
        /// Applies the line's tax rate as a percentage of its calculation base, then lets the line
        /// recompute its own tax totals. Example: base 87.5 at rate 20 gives 17.5.
        /// </summary>
        private void RefreshTaxBase(List<MeasurementLine> validLines)
        {
            foreach (var line in validLines)
            {
                line.TaxBase = Math.Round(line.TaxCalcBase * (line.TaxRate / 100), 6);
                line.RefreshTaxTotal();
            }
        }

        /// <summary>
        /// Groups non-deleted line taxes by withholding code and writes their summed base and
        /// amount into the matching header tax. A missing header tax is created from the first line
        /// tax of the group. Every touched tax is marked modified so it is saved.
        /// </summary>
        private void SetTaxAmount(IEnumerable<MeasurementLineTax> linesTaxes)
        {
            foreach (var lineTaxGrouped in linesTaxes
                .Where(c => c.StateRecord != eState.Delete)
                .GroupBy(c => c.WtCode).ToList())
            {
                var tax = Taxes.FirstOrDefault(c => c.WtCode == lineTaxGrouped.Key);

                if (tax == null)
                {
                    tax = DBContractOne.CreateObject<MeasurementTax>();
                    tax.FillByMeasurementLineTax(lineTaxGrouped.First());
                    this.Taxes.Add(tax);
                }

                tax.TaxBase = lineTaxGrouped.Sum(c => c.TaxBase);
                tax.TaxSum = lineTaxGrouped.Sum(c => c.TaxSum);
                tax.SetModifyState();
            }
        }

        /// <summary>
        /// Pushes the current DocTotal into every non-deleted discount, then totals their values.
        /// DiscTotalNotDeduced only counts discounts flagged NotDeduce. With no discounts the
        /// header values stay at the zeros set by RefreshTotal.
        /// </summary>
        private void RefreshDiscTotal()
        {
            var disLines = Discounts.Where(c => c.StateRecord != eState.Delete).ToList();
            disLines.ForEach(c => c.DocTotal = DocTotal);

            if (disLines.IsEmpty())
                return;

            DiscTotal = disLines.Sum(c => c.DiscTotal);
            DiscTotalNotDeduced = disLines.Where(c => c.NotDeduce).Sum(c => c.DiscTotal);
            RefreshDiscPrcnt();
        }

        /// <summary>
        /// Discount as a percentage of DocTotal, 0 when DocTotal is 0. Example: 50 over 1000 gives
        /// 5.
        /// </summary>
        public void RefreshDiscPrcnt()
        {
            DiscPrcnt = DocTotal != 0 ? ((DiscTotal / DocTotal) * 100) : 0;
        }

        /// <summary>
        /// Provision value is the sum of the lines' tax calculation bases, that is, totals after
        /// discounts and guarantees.
        /// </summary>
        private void RefreshValueProvision(List<MeasurementLine> validLines)
        {
            ValueProvision = validLines.Sum(c => c.TaxCalcBase);
        }

        #region BUSINESS
        /// <summary>
        /// A contract that holds data must be active; otherwise the sequence number is reset to 0
        /// so FillContractInfo assigns a fresh one. Then header, discounts, documents, taxes and
        /// user fields are filled from the contract.
        /// </summary>
        public void FillByContract(Contract pContract, Setting setting)
        {
            if (pContract.ContainsData())
                CheckIfWasActived(pContract);
            else
                SequenceNumber = 0;

            FillContractInfo(pContract, setting);
            FillUserFieldsByContract(pContract);
        }

        /// <summary>
        /// Each line takes its taxes from the contract's tax list.
        /// </summary>
        private void SetTaxByContract(Contract contract)
        {
            foreach (var line in Lines)
                line.SetTaxByContract(contract.Taxes.ToList());
        }

        /// <summary>
        /// Rebuilds the header taxes from scratch, one per contract tax.
        /// </summary>
        private void FillTaxesBy(Contract pContract)
        {
            Taxes.Clear();
            foreach (ContractTax ctrTax in pContract.Taxes)
            {
                MeasurementTax tax = DBContractOne.CreateObject<MeasurementTax>();
                tax.FillByContractTax(ctrTax);
                Taxes.Add(tax);
            }
        }

        /// <summary>
        /// Replaces lines and products with new lines built from the eligible contract lines, then
        /// sets taxes and default user fields on each. Installments are searched at the given date,
        /// or at the server date when that date is not valid.
        /// </summary>
        public void FillLinesBy(Contract pContract, IEnumerable<ContractLine> ctrLines, DateTime dateToSearchInstallment, List<CenterCostsCodeDTO> difference = null)
        {
            Lines.Clear();
            Products.Clear();

            IEnumerable<ContractLine> lines;

            DateTime date =
                Verify.IsValidDate(dateToSearchInstallment) ? dateToSearchInstallment : DataBaseAdapter.GetServerDate();

            // Customer contracts take released lines that have balance and are billed by
            // measurement, plus released lines that can use an available product when the contract
            // allows it. Other contracts take released lines with balance or with a price
            // guarantee.
            if (pContract.IsConstumerContract())
                lines = ctrLines.Where(c => (c.IsLibered() && c.HasBalance() && c.IsBillingByMeasurement()) || (c.IsLibered() && c.CanUseAvailableProduct() && pContract.AvailableProduct));
            else
                lines = ctrLines.Where(c => c.IsLibered() && (c.HasBalance() || c.IsPriceGuarantee()));

            foreach (var ctrLine in lines)
            {
                var ctrMea = DBContractOne.CreateObject<MeasurementLine>();
                // New lines inherit the header's UseDiscountLine, which decides whether their own
                // discount is kept in RefreshTotal.
                ctrMea.UseDiscountLine = UseDiscountLine;
                this.FillMsrLineBy(pContract, ctrLine, ctrMea, difference);
                ctrMea.SetInstallmentToLine(pContract, ctrLine, date);
                Lines.Add(ctrMea);
            }

            // Taxes are assigned after all lines exist, and then each line recalculates its tax
            // fields.
            SetTaxByContract(pContract);

            foreach (var line in Lines)
            {
                line.ChangeFieldsOfTaxWhenChangeMsrLineValue();
                line.SetDefaultUserField();
            }
        }

        /// <summary>
        /// Order matters: the line is filled from the contract line, then its cost center codes are
        /// set and optionally cleaned against the given differences, then user fields and the
        /// header's reference dates are applied.
        /// </summary>
        public void FillMsrLineBy(Contract contract, ContractLine contractLine, MeasurementLine measurementLine, List<CenterCostsCodeDTO> difference = null)
        {
            measurementLine.FillByContractLine(contractLine);
            measurementLine.FillOcrCode(contract, contractLine);

            if (difference != null && difference.Any()) // validação para validar se algo foi alterado antes dentro do contrato e não salvo.
            {
                measurementLine.CleanOcrCodeIFNecessary(difference);
            }

            measurementLine.FillUserFieldsByCntLine(contractLine);
            measurementLine.SetReferenceInitialAndFinal(this.ReferenceDateInitial, this.ReferenceDateFinal);
        }

        /// <summary>
        /// Rebuilds the documents list from the contract's documents, each filled with the current
        /// setting.
        /// </summary>
        private void FillDocumentsBy(Contract pContract, Setting setting)
        {
            Documents.Clear();

            foreach (ContractDocument ctrDoc in pContract.Documents)
            {
                MeasurementDocument doc = DBContractOne.CreateObject<MeasurementDocument>();
                doc.FillByContract(ctrDoc, setting);
                Documents.Add(doc);
            }
        }

        /// <summary>
        /// Only contract discounts that are due and still have balance are copied; each add
        /// triggers RefreshTotal.
        /// </summary>
        public void FillDiscountsBy(ObservableCollection<ContractDiscountLine> pDiscounts)
        {
            Discounts.Clear();

            foreach (ContractDiscountLine disc in pDiscounts.Where(c => c.IsDue() && c.HasDiscountBalance()))
            {
                MeasurementDiscount msrDisc = DBContractOne.CreateObject<MeasurementDiscount>();
                msrDisc.FillByLine(disc);
                Discounts.Add(msrDisc);
            }
        }

        /// <summary>
        /// Replaces Products with the rows stored for this Id; on a new measurement with Id 0 the
        /// result depends on what is stored under 0.
        /// </summary>
        public void FillProducts()
        {
            Products = DBContractOne.GetAll<MeasurementProduct>(new KeyValuePair<string, object>(MeasurementProduct.FieldsName.MeasurementId, Id));
        }

        public void FillExtraCosts()
        {
            ExtraCosts = DBContractOne.GetAll<MeasurementExtraCost>(new KeyValuePair<string, object>(MeasurementExtraCost.FieldsName.MeasurementId, Id));
        }

        public void FillAdditionalExpenses()
        {
            AdditionalExpenses = DBContractOne.GetAll<MeasurementAdditionalExpense>(new KeyValuePair<string, object>(MeasurementAdditionalExpense.FieldsName.MeasurementId, Id));
        }

        /// <summary>
        /// Next sequence = highest existing sequence for this contract + 1, counting measurements
        /// of any status. Example: existing 1, 2 and 5 give 6; no measurements give 1.
        /// </summary>
        public void SetSequenceNumber()
        {
            var measurements = DBContractOne.GetAll<Measurement>(new KeyValuePair<string, object>(FieldsName.ContractId, this.ContractId));
            this.SequenceNumber = (!measurements.IsEmpty()) ? measurements.Max(c => c.SequenceNumber) : 0;
            this.SequenceNumber++;
        }

        private static void CheckIfWasActived(Contract pContract)
        {
            if (!pContract.IsActived())
                throw new NotContractAtiveException();
        }

        /// <summary>
        /// Approves one step of the approval sequence as the given user, without permission to
        /// approve while documents are missing.
        /// </summary>
        public void Approve(User pUser, MeasurementApproval pApprovalSequence)
        {
            Approve(pUser, false, pApprovalSequence);
        }

        /// <summary>
        /// A missing-document exception is swallowed only when pHasDocLessPermission is true. The
        /// measurement must be pending approval. The given step is approved when sequences exist,
        /// and the status becomes Approved when there are none or every stored step reports
        /// Approved. The header is then updated.
        /// </summary>
        private void Approve(User pUser, bool pHasDocLessPermission, MeasurementApproval pApprovalSequence)
        {
            try
            {
                CheckIfNeedDocument();
            }
            catch (NotApprovalWithoutDocumentsException)
            {
                if (!pHasDocLessPermission) throw;
            }

            CheckIfStatusIsPendingApproval(@"Somente documentos pendentes de aprovação podem ser aprovados.".i18n());

            var approvalSequences = GetApprovalSequences().ToList();
            if (!approvalSequences.IsEmpty())
                pApprovalSequence.Approve(pUser);

            // AllSequencesApproved queries the steps again instead of reusing approvalSequences,
            // so it sees whatever pApprovalSequence.Approve stored.
            if (approvalSequences.IsEmpty() || AllSequencesApproved())
            {
                StatusEnum = MeasurementStatusEnum.Approved;
            }
            Update();

        }

        private void Approve(bool pHasDocLessPermission)
        {
            try
            {
                CheckIfNeedDocument();
            }
            catch (NotApprovalWithoutDocumentsException)
            {
                if (!pHasDocLessPermission) throw;
            }
            StatusEnum = MeasurementStatusEnum.Approved;
        }

        /// <summary>
        /// Sends the saved measurement to the approval service, except when approval generation is
        /// disabled, when it was created by the service measurement application, or when it is
        /// still preliminary. It uses Id, so it must run after the insert.
        /// </summary>
        public void Approve()
        {
            var shouldNotSendToApproval = NotGenerateApprovalSequence ||
                                          CreatedByEnum.Equals(SourceApplicationEnum.ServiceMeasurement);
            if (shouldNotSendToApproval || IsPendingPreliminaryMeasurment()) return;
            ApprovalService service = ApprovalServiceFactory.CreateApprovalForMeasurement();
            service.SendDocToApproval(Id, 0, Connection.Instance.ConnectionParameter.UserName, ContractTypeEnum);
        }


        /// <summary>
        /// Consumes the contract line balances, then the contract discount balances, and then
        /// updates the contract's measured total.
        /// </summary>
        public void DeduceValue()
        {
            DeuctedBalanceContractLine();
            DeductBalanceDiscountContract();
            new Contract().UpdateMeasurmentTotal(this.ContractId);
        }

        /// <summary>
        /// Throws the given message unless the status is pending approval.
        /// </summary>
        private void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
        {
            if (!IsPendingApproval())
                throw new Exception(pMessageIfNotApproved);
        }

        /// <summary>
        /// TrueForAll returns true for an empty list, so a measurement without steps counts as
        /// fully approved.
        /// </summary>
        private bool AllSequencesApproved()
        {
            var msrSeqs = GetApprovalSequences().ToList();
            return msrSeqs.TrueForAll(c => c.StatusEnum == MeasurementStatusEnum.Approved);
        }

        public IEnumerable<MeasurementApproval> GetApprovalSequences()
        {
            return DBContractOne.GetAll<MeasurementApproval>(new KeyValuePair<string, object>(MeasurementApproval.FieldsName.MeasurementId, Id));
        }

        /// <summary>
        /// Skips lines billed by calculation and lines linked to another measurement line. For the
        /// rest it checks that enough balance exists before deducting, so a short balance throws
        /// before that line is deducted. Lines processed before it stay deducted.
        /// </summary>
        private void DeuctedBalanceContractLine()
        {
            foreach (var line in Lines)
            {
                if (line.IsBillingByCalculation() || line.IsMeasurementLineSourceMeasurementLineLinked())
                    continue;

                ContractLineBalance.CheckifExistsEnoughBalance(line);
                ContractLineBalance.Deducted(line);
            }

            UpdateStatusContractIfAmountFinalized();
        }

        /// <summary>
        /// Only discounts tied to a contract discount (nonzero ContractDiscountId) consume a
        /// contract balance; manual discounts such as those from AddDiscountFromInstallment are
        /// skipped.
        /// </summary>
        private void DeductBalanceDiscountContract()
        {
            var discounts = Discounts.Where(c => c.ContractDiscountId != 0);
            foreach (var discount in discounts)
            {
                ContractDiscountLineBalance.CheckifExistsEnoughBalance(discount);
                ContractDiscountLineBalance.Deduct(discount);
            }
        }

        /// <summary>
        /// For provider contracts set to close at zero balance, reloads the contract by key and
        /// lets it close itself if nothing is pending.
        /// </summary>
        private void UpdateStatusContractIfAmountFinalized()
        {
            var contractQuery = new ContractQuery();
            Contract contract = contractQuery.GetContractById(ContractId);

            if (contract.ContractTypeEnum == ContractTypeEnum.Provider && contract.CloseWhenBalanceIsZero)
            {
                var ctr = DBContractOne.GetByKey<Contract>(ContractId, "Contrato".i18n());
                ctr.CloseContractIfNotPending(false);
                ctr.Update();
            }
        }

        /// <summary>
        /// Returns the balance of every line and every discount to the contract; used when a
        /// measurement is disapproved, sent back for correction or canceled.
        /// </summary>
        private void AppendBalanceContractLineAndDiscount()
        {
            foreach (MeasurementLine line in Lines)
                ContractLineBalance.Append(line);

            foreach (MeasurementDiscount disc in Discounts)
                ContractDiscountLineBalance.Append(disc);
        }

        /// <summary>
        /// Loads the contract when none is given. For provider contracts it throws
        /// MeasurementMissingDocumentExcepition when a required document is not received, or when
        /// this is the final measurement and a last-measurement document is still missing.
        /// </summary>
        public void CheckIfNeedDocument(Contract contract = null)
        {
            if (contract == null)
                contract = new ContractQuery().GetContractById(ContractId);

            if (this.IsRequiredDocuments() && contract.IsProviderContract())
                throw new MeasurementMissingDocumentExcepition();

            if (this.IsNeedAttachInTheLastMeasurement() && contract.IsProviderContract())
                throw new MeasurementMissingDocumentExcepition();
        }

        /// <summary>
        /// The measurement is treated as the last one when DocTotal equals the remaining line
        /// balances. Example: balances of 600 and 400 and a DocTotal of 1000 make it the last.
        /// </summary>
        private bool IsNeedAttachInTheLastMeasurement()
        {
            var needToAttach = false;
            if (DocTotal == Lines.Sum(c => c.LineTotalBalance))
                needToAttach = Documents.Any(c => c.NeedAttachInTheLastMeasurement && !c.Received);

            return needToAttach;
        }

        private bool IsRequiredDocuments()
        {
            return Documents.Any(c => c.NeedAttach && !c.Received);
        }

        public bool IsGuaranteedTypeOwner() => GuaranteedTypeEnum.Equals(GuaranteedTypeEnum.Owner);

        public bool IsPartnerSourceOwner() => PartnerSourceEnum.Equals(PartnerSourceEnum.Owner);

        /// <summary>
        /// Inside one transaction: requires pending approval, records the refusal on the given step
        /// when sequences exist, sets Disapproved, gives balances back, reactivates a closed
        /// contract, reopens installments and updates the measurement.
        /// </summary>
        public void Disapprove(User pUser, string pReason, MeasurementApproval pMeasurementApproval)
        {
            using (TransManager transaction = TransManager.GetTrans())
            {
                CheckIfStatusIsPendingApproval(@"Somente documentos pendentes de aprovação podem ser reprovados.".i18n());
                var approvalSequences = GetApprovalSequences().ToList();
                if (!approvalSequences.IsEmpty())
                    pMeasurementApproval.Disapprove(pUser, pReason);
                StatusEnum = MeasurementStatusEnum.Disapproved;
                AppendBalanceContractLineAndDiscount();
                ActiveContractIfIsClosed();
                ReopenInstallments();
                Update();
                transaction.Complete();
            }

        }

        /// <summary>
        /// Same state changes as the transactional overload, but without a transaction or Update;
        /// the caller must persist the measurement.
        /// </summary>
        public void Disapprove()
        {
            StatusEnum = MeasurementStatusEnum.Disapproved;
            AppendBalanceContractLineAndDiscount();
            ActiveContractIfIsClosed();
            ReopenInstallments();
        }

        private void CreateApprovalSequenceIfExists()
        {
            if (NotGenerateApprovalSequence) return;
            var sequences = DBContractOne.GetAll<ApprovalSequence>(new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ApprovalPlaceEnum.Measurement.To<int>()));

            List<MeasurementApproval> measurApprovals = new List<MeasurementApproval>();
            foreach (ApprovalSequence seq in sequences.OrderBy(c => c.SeqId))
            {
                MeasurementApproval measurApproval = DBContractOne.CreateObject<MeasurementApproval>();
                measurApproval.FillBySequence(seq);
                measurApproval.MeasurementId = Id;
                measurApprovals.Add(measurApproval);
            }
            DBContractOne.SaveLines(measurApprovals);
        }

        /// <summary>
        /// Creates the provision document and tax provisions in the SBO company. DocEntry comes
        /// from the provision, and the status becomes PaymentProvisioned. The related purchase
        /// order is closed, installments get the DocEntry and the measurement is updated. The SBO
        /// transaction is committed before the local one completes, and on failure it is rolled
        /// back and the exception rethrown.
        /// </summary>
        public void PaymentProvisioning(DocumentsSBO pDoc)
        {
            using (var transaction = TransManager.GetTrans())
            {
                AssertImpeditiveValidationForProvision();

                var sboCompany = GetSboCompany();

                try
                {
                    var tableInvMade = new MeasurementProvisionSbo(sboCompany, this, pDoc);
                    var taxProvision = new MeasurementTaxSbo(sboCompany, this, pDoc);
                    var company = DBContractOne.GetByKey<CompanySource>(CompanyId);

                    // Starts an SBO transaction only when the company is not already in one, so an
                    // outer caller's transaction is reused.
                    if (!sboCompany.InTransaction) sboCompany.StartTransaction();
                    DocEntry = tableInvMade.Add(company);
                    SetProvisioned();

                    // Explicit tax provisions passed in the document replace the taxes derived
                    // from the measurement itself.
                    if (!pDoc.TaxesProvision.IsNullOrEmpty())
                        taxProvision.AddTaxProvision(pDoc.TaxesProvision, ContractId, company);
                    else
                        taxProvision.Add(company);

                    tableInvMade.ClosePurchaseOrderByServiceMeasurement(this);
                    // Must follow the Add above, because it writes the new DocEntry into each
                    // installment of installment-billed lines.
                    SetInstallmentDocEntry();
                    Update();

                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);

                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    throw ex;
                }

            }
        }

        /// <summary>
        /// Rejects provisioning twice or provisioning anything not Approved. An attached purchase
        /// order whose approval is pending or refused also blocks it.
        /// </summary>
        public void AssertImpeditiveValidationForProvision()
        {
            if (IsProvisioningPayment())
                throw new Exception("A Medição já foi provisionada".i18n());

            if (!IsApproved())
                throw new Exception("Apenas medições com status [Aprovada] podem ser provisionadas.".i18n());

            if (HasPurchaseOrderAtached() && CheckApprovalPurchaseOrder())
                throw new Exception("Pedido de compra vinculado a medição não está aprovado.".i18n());
        }

        public void SetProvisioned()
        {
            StatusEnum = MeasurementStatusEnum.PaymentProvisioned;
        }

        public void SetPartiallyReleased() => StatusEnum = MeasurementStatusEnum.WaitingRelease;

        /// <summary>
        /// Marks each measurement as provisioned and saves it, with automatic logging turned off.
        /// An empty list does nothing.
        /// </summary>
        public static void SetProvisionedInBilling(List<Measurement> measurementList)
        {
            if (measurementList.IsEmpty())
                return;

            foreach (Measurement measurement in measurementList)
            {
                measurement.SetAutoLog(false);
                measurement.SetProvisioned();
                measurement.SetModifyState();
                measurement.Update();
            }
        }

        /// <summary>
        /// Late-bound twin of the overload above; each item must expose the same four methods at
        /// run time or the call throws.
        /// </summary>
        public static void SetProvisionedInBilling(List<dynamic> measurementList)
        {
            if (measurementList.IsEmpty())
                return;

            foreach (dynamic measurement in measurementList)
            {
                measurement.SetAutoLog(false);
                measurement.SetProvisioned();
                measurement.SetModifyState();
                measurement.Update();
            }
        }

        /// <summary>
        /// The SBO company comes from the UI connection.
        /// </summary>
        public SAPbobsCOM.Company GetSboCompany()
        {
            return SboCompany.SboCompanyFromUi;
        }

        public bool IsPendingApproval()
        {
            return StatusEnum == MeasurementStatusEnum.PendingApproved;
        }

        public bool IsApproved()
        {
            return StatusEnum == MeasurementStatusEnum.Approved;
        }

        /// <summary>
        /// True only for Approved or PaymentProvisioned.
        /// </summary>
        public bool IsMeasuremed()
        {
            return StatusEnum == MeasurementStatusEnum.Approved || StatusEnum == MeasurementStatusEnum.PaymentProvisioned;
        }

        public bool IsSourceMedicao() => MeasurementSourceEnum.Medicao.Equals(SourceEnum);

        public bool IsSourceFaturamento() => MeasurementSourceEnum.Faturamento.Equals(SourceEnum);

        public bool IsSourceCondominiumDistribution() => MeasurementSourceEnum.CondominiumDistribution.Equals(SourceEnum);

        /// <summary>
        /// A measurement linked to a valid destination measurement of the rent distribution process
        /// cannot be canceled.
        /// </summary>
        private void CheckIfHasMeasurementDestinationLinked()
        {
            var measurementQurey = new MeasurementQuerys();
            var existsMeasurementDestination = measurementQurey.IsLinkedToTheMeasurementValid(Id);
            if (existsMeasurementDestination)
                throw new Exception(
                    "Não é possível cancelar medição.{0}A medição está vinculada a uma medição do processo de distribuição de aluguéis.".i18n(
                        Environment.NewLine));
        }

        /// <summary>
        /// Validates links, status and contract line status before opening the transaction. Then it
        /// cancels according to the status captured beforehand: it gives back balances, cancels the
        /// purchase order, provision and accounting entry as each status requires, reopens
        /// installments, reactivates the contract and updates the totals. SBO work is committed or
        /// rolled back together with the local transaction.
        /// </summary>
        public void Cancel(bool cancelMeasurement = false)
        {
            CheckIfHasMeasurementDestinationLinked();
            CheckIfPendingApprovalOrAprovalOrProvioned();

            var sboCompany = GetSboCompany();

            // Captured before any change, because the branches below change StatusEnum.
            var msrStatus = StatusEnum;

            var measurQueryBusiness = new MeasurementQueryBusiness();
            measurQueryBusiness.ValidContractLineStatus(this);

            using (TransManager transactionControl = TransManager.GetTrans())
            {
                try
                {
                    switch (msrStatus)
                    {
                        // Pending approval: balances were already deducted, so they are returned
                        // before marking canceled.
                        case MeasurementStatusEnum.PendingApproved:
                            AppendBalanceContractLineAndDiscount();
                            SetCanceled();
                            break;
                        // Provisioned: the SBO transaction is opened here because the provision
                        // and tax documents are canceled in the SBO company.
                        case MeasurementStatusEnum.PaymentProvisioned:
                            if (!sboCompany.InTransaction) sboCompany.StartTransaction();
                            CancelMeasurementProvisioned(sboCompany, cancelMeasurement);
                            CancelationAccountEntryIfNeed(sboCompany);
                            break;
                        // Approved: the purchase order is canceled first, which opens the SBO
                        // transaction if there is one, then balances are returned and an
                        // accounting entry, if any, is canceled.
                        case MeasurementStatusEnum.Approved:
                            CancelPurchaseOrder(sboCompany);
                            AppendBalanceContractLineAndDiscount();
                            SetCanceled();
                            CancelationAccountEntryIfNeed(sboCompany);

                            break;
                        // Preliminary measurements only change status; no balance is returned
                        // here.
                        case MeasurementStatusEnum.PreliminaryMeasurment:
                            SetCanceled();
                            break;
                        case MeasurementStatusEnum.Disapproved:
                            break;
                    }
                    ReopenInstallments();
                    ActiveContractIfIsClosed();
                    Update();
                    new Contract().UpdateMeasurmentTotal(ContractId);
                    // The SBO transaction is committed only when one was started by one of the
                    // branches.
                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    transactionControl.Complete();
                }
                catch (Exception ex)
                {
                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Does nothing without a positive TransId; otherwise it cancels the entry and clears the
        /// link and account.
        /// </summary>
        private void CancelationAccountEntryIfNeed(SAPbobsCOM.Company sboCompany)
        {
            if (TransId <= 0) return;

            var accEntryService = new AccountingEntryService(sboCompany);
            accEntryService.CancelAccountingEntry(TransId, false);
            TransId = 0;
            Account = string.Empty;
        }

        /// <summary>
        /// Undoes the provision of a provider measurement and returns it to Approved with the
        /// invoice status Canceled and DocEntry 0. Customer measurements that are provisioned are
        /// rejected first, and non-provisioned ones next.
        /// </summary>
        public void CancelLinkedInvoice()
        {
            ValidIfIsCustomerProvisionedMeasurement();

            if (!IsProvisioningPayment())
                throw new Exception("Medição não está provisionada".i18n());

            var sboCompany = GetSboCompany();
            using (TransManager transactionControl = TransManager.GetTrans())
            {
                try
                {
                    sboCompany.StartTransaction();

                    CancelProvision(sboCompany, false);

                    SetApprove();
                    SetStatusInvoiceCanceled();
                    DocEntry = 0;

                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    SetModifyState();
                    Update();
                    transactionControl.Complete();
                }
                catch (Exception ex)
                {
                    if (sboCompany.InTransaction) sboCompany.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// For measured lines billed by installments, clears the installment's document and
        /// measurement link and reopens it.
        /// </summary>
        private void ReopenInstallments()
        {
            foreach (var line in Lines)
            {
                if (line.IsBillingWithInstallments() && line.IsMeasured())
                {
                    var ins = DBContractOne.GetByKey<Installment>(line.InstallmentId, "Parcela".i18n());
                    ins.DocEntry = 0;
                    ins.MeasurementId = 0;
                    ins.InstallmentStatusEnum = InstallmentStatusEnum.Open;

                    ins.Update();
                }
            }
        }


        /// <summary>
        /// Cancels the purchase invoice, the purchase order and the tax provision in the SBO
        /// company, returns balances and marks both the measurement and its invoice status
        /// canceled.
        /// </summary>
        private void CancelMeasurementProvisioned(SAPbobsCOM.Company sboCompany, bool cancelMeasurement)
        {
            ValidIfIsCustomerProvisionedMeasurement();
            var tableInvMade = new MeasurementProvisionSbo(sboCompany, this);
            var taxProvision = new MeasurementTaxSbo(sboCompany, this);

            tableInvMade.CancelPurchaseInvoiceSbo(cancelMeasurement);
            CancelPurchaseOrder(sboCompany);
            taxProvision.Cancel();
            AppendBalanceContractLineAndDiscount();
            SetCanceled();
            SetStatusInvoiceCanceled();
        }

        /// <summary>
        /// Cancels only the SBO provision documents; the status is left to the caller.
        /// </summary>
        private void CancelProvision(SAPbobsCOM.Company sboCompany, bool cancelMeasurement = false)
        {
            var tableInvMade = new MeasurementProvisionSbo(sboCompany, this);
            var taxProvision = new MeasurementTaxSbo(sboCompany, this);

            tableInvMade.CancelPurchaseInvoiceSbo(cancelMeasurement);
            taxProvision.Cancel();
        }

        /// <summary>
        /// Only acts when a purchase order is attached, opening the SBO transaction if needed
        /// before canceling it.
        /// </summary>
        private void CancelPurchaseOrder(SAPbobsCOM.Company sboCompany)
        {
            if (!HasPurchaseOrderAtached()) return;

            if (!sboCompany.InTransaction) sboCompany.StartTransaction();

            var purchaseOrderCanceler = new MeasurementPurchaseOrderService(sboCompany, this);
            purchaseOrderCanceler.CancelPurchaseOrderSbo();
            SetStatusPurchaseOrderCanceled();
        }

        private void SetCanceled()
        {
            StatusEnum = MeasurementStatusEnum.Canceled;
        }

        public void SetApprove()
        {
            StatusEnum = MeasurementStatusEnum.Approved;
        }

        /// <summary>
        /// Reopens the installments referenced by the lines and detaches them from this
        /// measurement. Lines with InstallmentId 0 are skipped. It returns as soon as it meets an
        /// installment that is already open, leaving later lines' installments untouched.
        /// </summary>
        private void ReOpenInstallment()
        {
            if (Lines.ToList().All(c => c.InstallmentId == 0))
                return;

            if (Lines.ToList().Exists(c => c.InstallmentId > 0))
            {
                foreach (var line in Lines)
                {
                    var installmentId = 0;
                    if (installmentId.Equals(line.InstallmentId))
                        continue;

                    var installment = DBContractOne.GetByKey<Installment>(line.InstallmentId);

                    if (installment.IsOpen)
                        return;

                    installment.SetOpen();
                    installment.DocEntry = 0;
                    installment.MeasurementId = 0;
                    installment.SetModifyState();
                    installment.ReOpenInstallmentsOfTheLine();
                    installment.ConfirmsParticipation = false;
                    installment.Update();
                }
                return;
            }

            // Header-level installment fallback, handled the same way as line installments.
            if (InstallmetId > 0)
            {
                Installment installment = DBContractOne.GetByKey<Installment>(InstallmetId);

                if (installment.IsOpen)
                    return;

                installment.SetOpen();
                installment.DocEntry = 0;
                installment.MeasurementId = 0;
                installment.SetModifyState();
                installment.ReOpenInstallmentsOfTheLine();
                installment.ConfirmsParticipation = false;
                installment.Update();
            }
        }

        /// <summary>
        /// Only pending approval, approved, provisioned or preliminary measurements may be canceled
        /// through Cancel.
        /// </summary>
        private void CheckIfPendingApprovalOrAprovalOrProvioned()
        {
            if (!IsPendingApproval() && !IsApproved() && !IsProvisioningPayment() && !IsPendingPreliminaryMeasurment())
                throw new Exception(
                    "A medição deve estar pendente de aprovação, aprovada ou com pagamento provisionado para ser cancelada."
                        .i18n());
        }

        public bool IsCanceled()
        {
            return StatusEnum == MeasurementStatusEnum.Canceled;
        }

        public bool IsProvisioningPayment()
        {
            return StatusEnum == MeasurementStatusEnum.PaymentProvisioned;
        }

        public bool IsDisapproved()
        {
            return StatusEnum == MeasurementStatusEnum.Disapproved;
        }

        /// <summary>
        /// Sums what each counting measurement of the contract consumed: its DocTotal minus the
        /// line totals marked not to be deduced. Measurements pending correction, preliminary,
        /// disapproved, canceled or owner-typed are excluded. Example: two counting measurements of
        /// 500 and 300 with 50 not deduced on the first give 750.
        /// </summary>
        public static decimal GetSumMeasurementedBy(int contractId, bool sendingToCorrection = false)
        {

            var measurementQuerys = new MeasurementQuerys();

            var measurements = DBContractOne.GetAll<Measurement>(
                new KeyValuePair<string, object>(FieldsName.ContractId, contractId));

            var sumMeasurement = decimal.Zero;

            #region FIND

            var msrFind = new List<Measurement>();

            msrFind = measurements.Where(c =>

                !c.IsPendingCorrection()
                && !c.IsPendingPreliminaryMeasurment()
                && !c.IsDisapproved()
                && !c.IsCanceled()
                && !c.IsGuaranteedTypeOwner()
                && !c.IsPartnerSourceOwner()
            ).ToList();

            #endregion

            foreach (Measurement meas in msrFind)
            {

                var valueNotDeduced = measurementQuerys.GetTotalToNotDeduceFromMsrLines(meas.Id);
                sumMeasurement += (meas.DocTotal - valueNotDeduced);
            }

            return sumMeasurement;
        }

        /// <summary>
        /// Inside a transaction: requires pending approval and a non-blank reason, then appends the
        /// reason to the step's existing reason. All steps return to pending and the status becomes
        /// PendingCorrection. Balances are returned and a closed contract is reactivated before the
        /// update.
        /// </summary>
        public void CorrectionRequest(User pUser, MeasurementApproval pApprovalSequence, string reason = null)
        {
            using (TransManager transaction = TransManager.GetTrans())
            {
                if (!IsPendingApproval()) throw new Exception("Medição não pode ser enviado para correção, somente medição pendente de aprovação pode ser enviado para correção.".i18n());
                if (string.IsNullOrWhiteSpace(reason)) throw new Exception("Deve ser especificado o que deve ser corrigido no campo observações.".i18n());

                // Format plus Trim avoids a leading space when the step had no reason. Example: an
                // empty reason and "fix quantity" give "fix quantity".
                pApprovalSequence.Reason = string.Format("{0} {1}", pApprovalSequence.Reason, reason).Trim();
                pApprovalSequence.Update();

                IEnumerable<MeasurementApproval> measurApprovals = GetApprovalSequences();
                foreach (var measurApproval in measurApprovals)
                    measurApproval.UpdateToPendendApproval();

                StatusEnum = MeasurementStatusEnum.PendingCorrection;

                AppendBalanceContractLineAndDiscount();
                ActiveContractIfIsClosed();
                Update();

                transaction.Complete();
            }

        }

        /// <summary>
        /// Same state changes as the transactional overload but without validation, transaction or
        /// Update; the caller saves.
        /// </summary>
        public void CorrectionRequest()
        {
            StatusEnum = MeasurementStatusEnum.PendingCorrection;
            AppendBalanceContractLineAndDiscount();
            ActiveContractIfIsClosed();
        }

        private void CheckIfExistMeasurementApprovedingPending()
        {
            var measurementQuerys = new MeasurementQuerys();
            if (measurementQuerys.IsExistMeasurementPendingApproveding(ContractId))
                throw new Exception(
                    "Existe mais de uma medição pendente de aprovação para contrato [{0}]!{1} Cancele ou aprove antes de realizar esta operação."
                        .i18n(ContractId, Environment.NewLine));
        }

        /// <summary>
        /// Editable while pending approval, pending correction or preliminary; IsEditable returns
        /// the same result.
        /// </summary>
        public bool IsEditbale()
        {
            return IsPendingApproval() || IsPendingCorrection() ||
                   IsPendingPreliminaryMeasurment();
        }

        public bool IsPendingCorrection()
        {
            return StatusEnum == MeasurementStatusEnum.PendingCorrection;
        }

        public bool IsPendingPreliminaryMeasurment()
        {
            return StatusEnum == MeasurementStatusEnum.PreliminaryMeasurment;
        }

        public CompanySource GetCompany(int companyId)
        {
            return DBContractOne.GetByKey<CompanySource>(companyId, "Empresa".i18n());
        }

        public DateTime DueDate
        {
            get { return this.m_DueDate.GetDateTime(); }
            set { this.m_DueDate.Value = value; }
        }

        #endregion

        #region Querys

        /// <summary>
        /// Returns the last measurement found for the contract and sequence number, or null when
        /// none exists.
        /// </summary>
        public Measurement GetBy(int contractId, int sequence)
        {
            var tb = new TableQuery(this);
            tb.Where.Add(new QueryParam(this.m_ContractId, contractId));
            tb.Where.Add(new QueryParam(m_SequenceNumber, sequence));
            return FillCollection<Measurement>(tb).LastOrDefault();
        }
        #endregion

        /// <summary>
        /// Links an existing invoice to a customer measurement and bills it. A measurement already
        /// allowed for billing reuses its stored apportionments, while an approved one gets
        /// apportionments built from the linked document. The invoice is then updated in the SBO
        /// company.
        /// </summary>
        public void ProvisioneByLinkedInvoice(int docEntry, Setting setting, MeasurementProvisionSbo msrPrivisionSbo, DateTime currentDate)
        {
            AssertMeasurementToProvisionByLinkedDocument();

            var contractQuery = new ContractQuery();
            Contract contract = contractQuery.GetContractById(this.ContractId);

            if (!contract.IsConstumerContract())
                throw new Exception(
                    "É possível vincular documento em medição de cliente apenas para contratos de cliente.".i18n());

            ServiceBilling billingService = new ServiceBilling { Setting = setting };

            if (IsAllowedToBilling())
            {
                // Já deve ter sido faturado antes de preencher e aprovar a medição.
                CreateBillingByAllowedMeasurement(docEntry, currentDate, billingService, msrPrivisionSbo);
            }
            else if (IsApproved())
            {
                // Já deve ter sido faturado antes de preencher e aprovar a medição.
                CreateBillingApprovedMeasurement(docEntry, currentDate, contract, billingService);
            }
            else
            {
                throw new Exception(
                    "É possível vincular documento somente em medição aprovada ou liberada para faturamento".i18n());
            }

            msrPrivisionSbo.UpdateInvoice(docEntry, SAPbobsCOM.BoObjectTypes.oInvoices);
        }


        /// <summary>
        /// Closes purchase orders linked to the apportionments, bills them and marks each stored
        /// apportionment as billed with an update.
        /// </summary>
        private void CreateBillingByAllowedMeasurement(int docEntry, DateTime currentDate, ServiceBilling billingService, MeasurementProvisionSbo msrPrivisionSbo)
        {
            if (!IsAllowedToBilling()) return;

            msrPrivisionSbo.ClosePurchaseOrderLinnkedOnMsrApportionment(Id);

            List<MeasurementApportionment> msrApportionments =
                DBContractOne.GetAll<MeasurementApportionment>(
                    new KeyValuePair<string, object>(
                        MeasurementApportionment.FieldsName.MeasurementId, Id));

            Billing billing = CreateBillingAndSetInoivceInInstallments(docEntry, currentDate, billingService, msrApportionments);

            msrApportionments.ForEach(c =>
            {
                c.SetBilled(billing.Id);
                c.SetModifyState();
                c.Update();
            });
        }

        /// <summary>
        /// New apportionments are created for the linked document and inserted once billed.
        /// </summary>
        private void CreateBillingApprovedMeasurement(int docEntry, DateTime currentDate, Contract contract, ServiceBilling billingService)
        {
            if (!IsApproved()) return;

            List<MeasurementApportionment> msrApportionments = billingService.CreateMeasurementApprortionmentsByLinkedDocument(this, contract);

            Billing billing = CreateBillingAndSetInoivceInInstallments(docEntry, currentDate, billingService, msrApportionments);

            msrApportionments.ForEach(c =>
            {
                c.SetBilled(billing.Id);
                c.Add();
            });
        }

        /// <summary>
        /// Bills the apportionments against the document and points the matching installments at
        /// this measurement.
        /// </summary>
        private Billing CreateBillingAndSetInoivceInInstallments(int docEntry, DateTime currentDate, ServiceBilling billingService, List<MeasurementApportionment> msrApportionments)
        {
            Billing billing = billingService.Bill(docEntry, msrApportionments, currentDate);

            billing.SetInstallmentsByMeasurement(Id);

            return billing;
        }

        /// <summary>
        /// Creates the apportionments and sets BillingAllowed in one transaction with a connection
        /// transaction, committing both only when every step succeeds. ServiceBillingToProcess must
        /// be set because its BillCalcParams are read.
        /// </summary>
        public void AllowBilling(Setting setting, BillingCalculationProcess billCalcProcess)
        {
            using (TransManager transaction = TransManager.GetTrans())
            using (ConnTrans connTrans = new ConnTrans())
            {
                AssertMeasurementToAllowBill();

                Contract contract = new ContractQuery().GetContractByKey(this.ContractId);
                ServiceBilling billingService = new ServiceBilling { Setting = setting, BillCalcParams = ServiceBillingToProcess.BillCalcParams };
                billingService.CreateMeasurementApprortionments(this, contract);
                SetBillingAllowed();
                Update();

                connTrans.Commit();
                transaction.Complete();
            }
        }

        /// <summary>
        /// Processes each measurement in its own transaction, so one failure leaves earlier ones
        /// committed. After each, the completion percentage is reported to ServiceBillingToProcess
        /// when it is set.
        /// </summary>
        public void AllowBilling(IEnumerable<IAllowableToBilling> allowableToBillings, Setting setting, bool usePartnerFromMeasurement)
        {
            IPercentageCalculator percentageCalc = new PercentageCalculator();
            DateTime currentDate = QueryHelpers.ServerDate.GetServerDate();

            foreach (IAllowableToBilling allowableToBilling in allowableToBillings)

            {
                // Reuses the shared billing service when present; otherwise a new service is
                // created for each measurement.
                ServiceBilling billingService = ServiceBillingToProcess ?? new ServiceBilling();
                billingService.Setting = setting;

                Measurement measurement = ((Measurement)allowableToBilling);
                measurement.UsePartnerFromMeasurement = usePartnerFromMeasurement;
                measurement.SetUserFieldsByMeasurement = true;
                // Checks run on the in-memory state before GetByKey reloads the record inside the
                // transaction.
                measurement.AssertMeasurementToAllowBill();
                Contract contract = new ContractQuery().GetContractById(measurement.ContractId);
                using (TransManager transaction = TransManager.GetTrans())
                using (ConnTrans connTrans = new ConnTrans())
                {
                    measurement.GetByKey();
                    measurement.SetMeasurementGroupNum(contract, setting);
                    billingService.CreateMeasurementApprortionmentsGroup(contract, measurement, currentDate);
                    measurement.SetBillingAllowed();
                    measurement.SetModifyState();
                    measurement.Update();

                    connTrans.Commit();
                    transaction.Complete();
                }

                int percentComplete =
                    percentageCalc.CalcPercentageProcess<IAllowableToBilling>(allowableToBillings, allowableToBilling);

                ServiceBillingToProcess?.SetOnProcessDoc(percentComplete);
            }
        }

        /// <summary>
        /// A measurement can be allowed for billing once: it must be Approved, not already
        /// BillingAllowed, and have a due date.
        /// </summary>
        public void AssertMeasurementToAllowBill()
        {
            if (IsAllowedToBilling())
                throw new Exception(
                    @"A medição Nº{0}, do contrato Nº{1} já foi liberada para faturamento.".i18n(SequenceNumber, ContractId));

            if (!IsApproved())
                throw new Exception(
                    @"A medição Nº{0}, do contrato Nº{1} não está aprovada.".i18n(SequenceNumber, ContractId));

            if (DueDate == DateTime.MinValue)
                throw new Exception(
                    @"Para a medição Nº{0}, do contrato Nº{1}, é necessário definir a data de vencimento.".i18n(
                        SequenceNumber, ContractId));
        }

        public void AssertMeasurementToProvisionByLinkedDocument()
        {
            if (!CanLinkDocIntoApprovedMeasurement())
                throw new Exception(
                    "É possível vincular documento somente em medição aprovada ou liberada para faturamento".i18n());
        }

        public bool IsAllowedToBilling()
        {
            return StatusEnum == MeasurementStatusEnum.BillingAllowed;
        }
        public bool IsPartiallyReleased() => StatusEnum == MeasurementStatusEnum.WaitingRelease;

        public decimal GetDocumentTotal()
        {
            return this.DocTotal;
        }

        /// <summary>
        /// Copies the contract's type, identity, partner, company, currency, payment terms and
        /// payment method; an inactive contract throws NotContractAtiveException.
        /// </summary>
        public void FillByContractHeaderInfo(Contract contract)
        {
            CheckIfWasActived(contract);

            ContractTypeEnum = contract.ContractTypeEnum;
            ContractId = contract.Id;
            CardName = contract.CardName;
            CardCode = contract.CardCode;
            CompanyId = contract.CompanyId;
            Currency = contract.Currency;
            GroupNum = contract.GroupNum;
            PaymentMethod = contract.PaymentMethod;
        }

        /// <summary>
        /// Contracts with available products take the first undertaking's id, or 0 when none
        /// exists; otherwise UndertakingId is left as it is.
        /// </summary>
        public void SetUndertakingIdFromContract(Contract contract)
        {
            if (contract.AvailableProduct)
            {
                contract.FillContractUndertakings();
                UndertakingId = contract.Undertakings.Any() ? contract.Undertakings.FirstOrDefault().UndertakingId : 0;
            }
        }

        /// <summary>
        /// A sequence number of 0 means none has been assigned yet, so the next one for the
        /// contract is computed here.
        /// </summary>
        public void FillContractInfo(Contract contract, Setting setting)
        {
            FillByContractHeaderInfo(contract);

            if (SequenceNumber == 0)
                SetSequenceNumber();

            FillDiscountsTaxesAndDocumentsByContract(contract, setting);
        }

        /// <summary>
        /// Line taxes are set after header taxes are rebuilt, using the same contract tax list.
        /// </summary>
        private void FillDiscountsTaxesAndDocumentsByContract(Contract contract, Setting setting)
        {
            FillDiscountsBy(contract.Discounts);
            FillDocumentsBy(contract, setting);
            FillTaxesBy(contract);
            SetTaxByContract(contract);
        }

        public void SetBillingAllowed()
        {
            StatusEnum = MeasurementStatusEnum.BillingAllowed;
        }

        public void ChangeDueDate(DateTime newDueDate)
        {
            this.DueDate = newDueDate;
            this.Update();
        }
        public void ChangeDateBilling(DateTime newDueDate)
        {

        }

        /// <summary>
        /// Reloads the record and cancels the measurement and its linked documents, then cancels
        /// billing on its apportionments. With no sales order given all of them are canceled;
        /// otherwise only the one for that sales order, throwing when it is not found.
        /// </summary>
        public void CancelBilling(bool cancelOnDocDate = false, bool itsRefund = false)
        {
            GetByKey();

            CancelMeasurementAndDocsLinkeds();

            var msrAppos = DBContractOne.GetAll<MeasurementApportionment>(
                    new KeyValuePair<string, object>(MeasurementApportionment.FieldsName.MeasurementId, Id));

            if (0.Equals(SalesOrderDocEntryToCancel)) //Cenário de cancelamento total da medição
            {
                msrAppos.ForEach(c =>
                    {
                        c.U_TX_Just = U_TX_Just;
                        c.CancelBilling(cancelOnDocDate, itsRefund);
                    });
            }
            else //Cenário de cancelamento parcial da medição
            {
                var msrAppo =
                msrAppos.FirstOrDefault(c => c.SalesOrderDocEntry.Equals(SalesOrderDocEntryToCancel));

                if (msrAppo == null)
                    throw new Exception("Não foi possível encontrar rateio de medição com Nº de pedido de venda [{0}]"
                        .i18n(SalesOrderDocEntryToCancel));

                msrAppo.CancelBilling(cancelOnDocDate, itsRefund);
            }
        }

        /// <summary>
        /// 0 selects full cancellation in CancelBilling; any other value selects the apportionment
        /// with that sales order.
        /// </summary>
        public int SalesOrderDocEntryToCancel { get; set; }

        /// <summary>
        /// Undoes a billed or provisioned measurement. Measurements with SourceEnum 0 go back to
        /// Approved with their installments reopened. All others are canceled, returning balances
        /// unless already returned, reopening installments, calculation documents and extra costs.
        /// The contract total is refreshed at the end.
        /// </summary>
        public void CancelMeasurementAndDocsLinkeds()
        {
            // && binds tighter than ||, so this returns for any canceled measurement, or for an
            // approved one sourced from measurement when not forced.
            if (IsCanceled() || IsSourceMedicao() && IsApproved() && !ForceCancelatioByMeasurementAdjustment)
                return;

            if (!IsProvisioningPayment() &&
                !IsAllowedToBilling() && !ForceCancelatioByMeasurementAdjustment
                && !IsPartiallyReleased())
                throw new Exception(
                    "A medição deve estar liberada para faturamento ou com pagamento provisionado para ser cancelada."
                        .i18n());

            var measurementQuerys = new MeasurementQuerys();
            var queryBusiness = new MeasurementQueryBusiness();

            // All four business validations run before any state change, so a failure leaves the
            // measurement untouched.
            queryBusiness.ValidIfHasLineGuaranteed(this);
            queryBusiness.ValidIfHasMeasurementGuaranteedToOwner(this);
            queryBusiness.ValidIfHasMeasurementToOwner(this);
            queryBusiness.ValidContractLineStatus(this);

            SetMeasurementLineRefGuaranteedNone();
            SetMeasurementLineRefGuaranteedMinimumStatusNone();

            if (SourceEnum == 0 && !ForceCancelatioByMeasurementAdjustment)
            {
                SetApprove();
                ReOpenInstallment();
                DocEntry = 0;
            }
            else
            {
                // Skips returning balances when the query reports this billing measurement as
                // already canceled, avoiding a second return.
                if (!measurementQuerys.MeasurementFromBillingWasCancelled(Id))
                    AppendBalanceContractLineAndDiscount();

                SetCanceled();
                ReOpenInstallment();
                ActiveContractIfIsClosed();
                OpenDocsByBillingCalculation();
                CancelBillFromExtraCosts();
                if (DefaultReasonIdToCancelInMemory != 0)
                    DefaultReasonToCancel = DefaultReasonIdToCancelInMemory;
            }
            Update();
            new Contract().UpdateMeasurmentTotal(ContractId);
        }

        public List<MeasurementDownPayment> MsrDownPayments { get; set; }

        /// <summary>
        /// Taxes may change while the measurement is editable, or when approved if the setting
        /// allows it.
        /// </summary>
        public bool AllowChangeForTaxes()
        {
            return IsEditable() || (IsApproved() && Setting.GetSetting().AllowChangeTaxesApproveMeasurement);
        }

        /// <summary>
        /// Pending approval with Id 0 means a new, unsaved measurement; correction and preliminary
        /// states stay changeable after saving.
        /// </summary>
        public bool AllowChangeIfAddOrIsCorrection()
        {
            return
                (IsPendingApproval() && Id == 0) ||
                IsPendingCorrection() ||
                IsPendingPreliminaryMeasurment();
        }

        /// <summary>
        /// True when at least one approval sequence exists for the measurement place.
        /// </summary>
        public bool ExistApprovalSequenceToMeasurement()
        {
            return DBContractOne.GetAll<ApprovalSequence>(new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ApprovalPlaceEnum.Measurement)).Count() > 0;
        }

        /// <summary>
        /// Marks header taxes as Delete when a non-deleted line carries a deleted tax with the same
        /// withholding code.
        /// </summary>
        public void RemoveMeasurement()
        {
            var taxesLyners = GetTaxLine(Lines.Where(c => c.StateRecord != eState.Delete).ToList())
                                .Where(c => c.StateRecord == eState.Delete).ToList();

            foreach (var tax in this.Taxes)
            {
                foreach (var taxLine in taxesLyners)
                {
                    if (taxLine.WtCode == tax.WtCode)
                        tax.StateRecord = eState.Delete;
                }
            }
        }

        /// <summary>
        /// Like RemoveMeasurementTax but compares against every non-deleted line, measured or not,
        /// skips header taxes already deleted and refreshes totals afterwards.
        /// </summary>
        public void RemoveMeasurementTaxIfNotHaveInMeasurementLineTax()
        {
            List<MeasurementTax> removes = new List<MeasurementTax>();
            var taxesOfLine = GetTaxLine(Lines.Where(c => c.StateRecord != eState.Delete).ToList());
            foreach (MeasurementTax tax in Taxes.ToList().Where(c => c.StateRecord != eState.Delete))
            {
                if (!taxesOfLine.Exists(c => c.WtCode == tax.WtCode))
                {
                    if (tax.StateRecord == eState.New)
                        removes.Add(tax);
                    else
                        tax.StateRecord = eState.Delete; // To remove in database.
                }
            }

            removes.ForEach(c => Taxes.Remove(c));
            RefreshTotal();
        }

        /// <summary>
        /// Marks every tax of the given line as Delete, along with the first header tax sharing
        /// each code, even if another line still has that code. The measurement is flagged modified
        /// and totals are refreshed.
        /// </summary>
        public void RemoveMsrTaxAndMsrLineTax(MeasurementLine msrLine)
        {
            foreach (var mrsLineTax in msrLine.Taxes)
            {
                var msrTax = Taxes.FirstOrDefault(c => c.WtCode.Equals(mrsLineTax.WtCode));
                if (msrTax != null)
                    msrTax.StateRecord = eState.Delete;

                mrsLineTax.StateRecord = eState.Delete;
            }

            this.SetModifyState();
            RefreshTotal();
        }

        public bool IsEditable()
        {
            return IsPendingApproval() || IsPendingCorrection() || IsPendingPreliminaryMeasurment();
        }

        /// <summary>
        /// For provider contracts, when this measurement consumes the contract's whole remaining
        /// line balance, every last-measurement document must have at least one attachment.
        /// </summary>
        public void ValidDocumentDocument(Contract contract)
        {
            var lDocs = Documents.Where(c => c.NeedAttachInTheLastMeasurement).ToList();
            if (lDocs.IsEmpty())
                return;

            var contractLines = new ContractQuery().GetContractLinesByContractId(contract.Id);

            if (contract.ContractTypeEnum == ContractTypeEnum.Provider)
            {
                if (this.DocTotal != contractLines.Sum(c => c.LineTotalBalance))
                    return;

                foreach (var msrDoc in lDocs)
                {
                    if (msrDoc.Attachments.IsEmpty())
                        throw new Exception("Necessário informar documento na finalização do contrato.".i18n());
                }
            }
        }

        /// <summary>
        /// Lets each line correct its measurement value; called before totals and deductions are
        /// derived.
        /// </summary>
        public void CorrectMeasurementLines()
        {
            foreach (MeasurementLine line in Lines)
                line.CorrectMeasurementValue();
        }

        public void AllowBilling(bool cancelInstallments)
        {
        }

        /// <summary>
        /// Database state means the record has no pending change, which RefreshTotal uses to skip
        /// recomputation.
        /// </summary>
        public bool IsStateDatabase()
        {
            return StateRecord == eState.None;
        }


        /// <summary>
        /// Reads the contract to test whether it is closed and reloads it by key to reactivate it.
        /// </summary>
        private void ActiveContractIfIsClosed()
        {
            ContractQuery contractQuery = new ContractQuery();
            Contract contract = contractQuery.GetContractById(this.ContractId);

            if (contract.IsClosed())
                DBContractOne.GetByKey<Contract>(this.ContractId).UpdateStatusActive();
        }

        /// <summary>
        /// Copies this DocEntry into the installment of each installment-billed line and saves them
        /// together.
        /// </summary>
        public void SetInstallmentDocEntry()
        {
            List<Installment> installments = new List<Installment>();
            foreach (MeasurementLine measLine in Lines)
            {
                if (!measLine.IsBillingWithInstallments()) continue;
                var ins = DBContractOne.GetByKey<Installment>(measLine.InstallmentId);
                ins.DocEntry = this.DocEntry;
                ins.SetModifyState();
                installments.Add(ins);
            }
            if (!installments.IsEmpty())
                SaveLines(installments);
        }

        /// <summary>
        /// User fields are disabled once provisioned, canceled or disapproved.
        /// </summary>
        public bool NotEnableUserFields()
        {
            return IsProvisioningPayment() || IsCanceled() || IsDisapproved();
        }

        /// <summary>
        /// True when the invoice status is Pending or Disapproved.
        /// </summary>
        public bool CheckApproval()
        {
            return StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Pending || StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Disapproved;
        }

        public bool InvoiceIsPending() => StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Pending;
        public bool InvoiceIsApproved() => StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Approved;
        public void SetStatusInvoiceCanceled() => StatusInvoiceEnum = MeasurementStatusInvoiceEnum.Canceled;

        /// <summary>
        /// True when the purchase order status is Pending or Disapproved; provisioning is refused
        /// in that case.
        /// </summary>
        public bool CheckApprovalPurchaseOrder()
        {
            return StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Pending || StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Disapproved;
        }

        public bool PurchaseOrderIsPending() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Pending;
        public bool PurchaseOrderIsApproved() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Approved;
        public void SetStatusPurchaseOrderCanceled() => StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Canceled;

        /// <summary>
        /// Saves only user fields: header values are validated and copied to columns, and each line
        /// is updated with UpdateOnlyUserFields temporarily set.
        /// </summary>
        public void UpdateUserField()
        {
            ValidUserFields();
            FillColumnsbyUserFields();
            foreach (var line in this.Lines)
            {
                line.UpdateOnlyUserFields = true;
                line.UpdateUserFields();
                line.Update();
                line.UpdateOnlyUserFields = false;
            }
        }

        /// <summary>
        /// Adicionar uma aditiva, após ter caculado a nescessidade de ajustar o contrato de acordo com valor garantido (PriceGuarantee).
        /// </summary>
        public void AddAdditiveFromPriceGuarantee(MeasurementStatusEnum msrStatus = MeasurementStatusEnum.PendingApproved)
        {
            // Nothing is created when no line needs readjusting or when NotDeduceValue is set.
            if (IsNecessaryReadjustToPriceGuarantee() && !NotDeduceValue)
            {
                _additivePriceGuarantee = new ContractAdditivePriceGuarantee();
                _additivePriceGuarantee.AddAdditiveFromPriceGuarantee(this, msrStatus);
            }
        }

        /// <summary>
        /// Valida se é nescessário fazer ajuste no valor contratual se baseando no cáculo do garantido
        /// </summary>
        /// <returns></returns>
        public bool IsNecessaryReadjustToPriceGuarantee()
        {
            return Lines.Any(c => c.IsNecessaryReadjustToPriceGuarantee());
        }

        /// <summary>
        /// Any positive purchase order id counts as attached.
        /// </summary>
        public bool HasPurchaseOrderAtached()
        {
            return PurchaseOrderId > 0m;
        }

        /// <summary>
        /// Only lines of measurements pending correction or preliminary have their totals reset.
        /// </summary>
        public void UpdateLineBalances()
        {
            if (!IsPendingCorrection() && !IsPendingPreliminaryMeasurment()) return;

            foreach (MeasurementLine measurementLine in Lines)
                measurementLine.SetTotalsWhenPendingCorrect();
        }

        /// <summary>
        /// Example: a 250-character result is cut to its first 199 characters.
        /// </summary>
        public string GetComments()
        {
            string comments = "Baseado na Medição [{0}] do Contrato [{1}]. {2}".i18n(SequenceNumber, ContractId, Comments);
            return comments.Length > 200 ? comments.Substring(0, 199) : comments;
        }

        /// <summary>
        /// Only provisioned measurements of customer contracts are refused; all others return
        /// silently.
        /// </summary>
        public void ValidIfIsCustomerProvisionedMeasurement()
        {
            if (!IsProvisioningPayment()) return;
            var ctr = new ContractQuery().GetContractById(ContractId);

            if (ctr.IsConstumerContract())
                throw new Exception("Medições provisionadas originadas de contratos de cliente deverão ser canceladas a partir da tela de [Faturamento].".i18n());
        }

        /// <summary>
        /// When the setting allows it, the contract carries the measurement's payment terms with a
        /// true flag so billing uses them.
        /// </summary>
        private void SetMeasurementGroupNum(Contract contract, Setting setting)
        {
            if (setting.UseGroupNumFromMeasurement)
                contract.MeasurementGroupNum = new KeyValuePair<bool, short>(true, GroupNum);
        }

        /// <summary>
        /// A measurement without lines cannot be added.
        /// </summary>
        public void ValidIfHasLines()
        {
            if (Lines.IsEmpty())
                throw new Exception("É necessário que seja informado ao menos um item (linha) na medição".i18n());
        }

        /// <summary>
        /// For lines billed by calculation, reopens expense period lines and calls Close on the
        /// related sale reports and expense apportionment item lines, using services created here.
        /// </summary>
        private void OpenDocsByBillingCalculation()
        {
            IProductExpenseService expServ = new ProductExpenseService();
            IProductSaleReportService saleReportServ = new ProductSaleReportService();
            IExpenseApportionmentItemLineService expAppIntLineServ = new ExpenseApportionmentItemLineService();
            IExpenseApportionmentItemService expAppItemServ = new ExpenseApportionmentItemService(expAppIntLineServ);
            IContractLineWeightDefService wdefServ = new ContractLineWeightDefService();
            IAccountDefinitionItemService accDefServ = new AccountDefinitionItemService();
            var expAppServ = new ExpenseApportionmentService(expAppItemServ, expAppIntLineServ, wdefServ, accDefServ);

            var lines = Lines.Where(c => c.IsBillingByCalculation());

            foreach (var line in lines)
            {
                OpenExpenses(expServ, line);
                OpenSaleReports(saleReportServ, line);
                OpenExpApportionments(expAppServ, line);
            }
        }

        /// <summary>
        /// Reloads extra costs from the database before canceling their billing, so in-memory
        /// changes are replaced.
        /// </summary>
        private void CancelBillFromExtraCosts()
        {
            IProductExtraCostService extraCostService = new ProductExtraCostService();
            FillExtraCosts();
            extraCostService.CancelBill(ExtraCosts);
        }

        private void OpenExpenses(IProductExpenseService expServ, MeasurementLine line)
        {
            line.FillExpenses();

            expServ.OpenPeriodLines(line.Expenses);//Vai ser usado quando o dono do contrato for locatário.
        }

        private void OpenSaleReports(IProductSaleReportService saleReportServ, MeasurementLine line)
        {
            line.FillSaleReports();

            saleReportServ.Close(line.SaleReports);//Vai ser usado quando o dono do contrato for locatário.
        }

        private void OpenExpApportionments(IExpenseApportionmentService expAppServ, MeasurementLine line)
        {
            MeasurementQuerys measurementQuerys = new MeasurementQuerys();
            List<MeasurementLineExpAppItemLine> measurementLineExpAppItemLines = measurementQuerys.GetMsrLineExpAppItemLines(line.Id);

            expAppServ.Close(line, measurementLineExpAppItemLines);//Vai ser usado quando o dono do contrato for locatário.
        }

        /// <summary>
        /// Lines.All returns true for an empty list, so a measurement without lines also reports
        /// that no sales order is created.
        /// </summary>
        public bool NotCreateSalesOrder() => Lines.All(c => c.NotCreateSalesOrder());

        /// <summary>
        /// Lines calculated from sale reports load their guarantees and release the guaranteed link
        /// by setting the status to None.
        /// </summary>
        private void SetMeasurementLineRefGuaranteedNone()
        {
            var lines = this.Lines.Where(c => c.IsCalculationSaleReport());
            foreach (MeasurementLine line in lines)
            {
                line.FillGuaranteeds();
                line.SetMeasurementLineRefGuaranteedStatus(GuaranteedStatusEnum.None);
            }
        }

        /// <summary>
        /// Lines with an installment minimum value release their minimum guarantee link by setting
        /// that status to None.
        /// </summary>
        private void SetMeasurementLineRefGuaranteedMinimumStatusNone()
        {
            var lines = this.Lines.Where(c => c.IsInstallmentMinValue());
            foreach (var line in lines)
            {
                line.FillGuaranteeds();
                line.SetMeasurementLineRefGuaranteedMinimumStatus(GuaranteedMinimumStatusEnum.None);
            }
        }

        /// <summary>
        /// For guarantees that came from a grouped measurement, the line of this measurement
        /// covering the referenced contract line is marked guaranteed, or linked at minimum value
        /// for minimum-value guarantees. References not found in this measurement are skipped.
        /// </summary>
        public void SetGuaranteedStatusGuaranteedFromMeasurementGrouped()
        {
            foreach (var line in Lines)
            {
                foreach (var guaranteed in line.Guaranteeds)
                {
                    if (!guaranteed.FromMeasurementGrouped) continue;

                    var msrLine = Lines.FirstOrDefault(c => c.ContractLineId.Equals(guaranteed.ContractLineRefId));

                    if (msrLine == null) continue;

                    if (guaranteed.IsGuaranteedMinimumTypeMinimumValue())
                        msrLine.GuaranteedMinimumStatusEnum = GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue;
                    else msrLine.GuaranteedStatusEnum = GuaranteedStatusEnum.Guaranteed;
                }
            }
        }

        /// <summary>
        /// Writes and saves, on each grouped-measurement guarantee, the Id currently held by the
        /// line covering the referenced contract line. Unmatched references are skipped.
        /// </summary>
        public void SetMsrLineRefIdFromMeasurementGrouped()
        {
            foreach (var line in Lines)
            {
                foreach (var guaranteed in line.Guaranteeds)
                {
                    if (!guaranteed.FromMeasurementGrouped) continue;

                    var minstLine = Lines.FirstOrDefault(c => c.ContractLineId.Equals(guaranteed.ContractLineRefId));

                    if (minstLine == null)
                    {
                        continue;
                    }

                    guaranteed.MeasurementLineRefId = minstLine.Id;
                    guaranteed.SetModifyState();
                    guaranteed.Update();
                }
            }
        }

        /// <summary>
        /// Non-positive values add nothing. Otherwise it needs the default discount group and
        /// throws when none exists. The new discount has both balance and value equal to discValue,
        /// and the same value is written into the line's Discount. Adding it fires the discount
        /// handler and RefreshTotal.
        /// </summary>
        public void AddDiscountFromInstallment(MeasurementLine measurementLine, decimal discValue)
        {
            if (discValue <= 0) return;

            DiscountGroup discountGroupDefault = DBContractOne.GetAll<DiscountGroup>(new KeyValuePair<string, object>(DiscountGroup.FieldsName.Default, 1)).FirstOrDefault();

            if (discountGroupDefault == null)
                throw new Exception("Grupo de desconto padrão não encontrado.{0}Defina um grupo de desconto padrão em: \"Configuração -> Grupo de Desconto\"".i18n(Environment.NewLine));

            MeasurementDiscount measDiscount = DBContractOne.CreateObject<MeasurementDiscount>();
            measDiscount.DiscountGroupId = discountGroupDefault.Id;
            measDiscount.Description = "Desconto da parcela".i18n();
            measDiscount.TypeEnum = TypeValueEnum.Value;
            measDiscount.DocTotal = measurementLine.MeasurementValue;
            measDiscount.DiscBalance = measurementLine.Discount = discValue;
            measDiscount.DiscValue = discValue;
            Discounts.Add(measDiscount);
        }

        /// <summary>
        /// Synchronizes Products with the given undertaking products by id. Products present again
        /// but marked Delete are revived, missing available ones are created, and absent ones are
        /// removed. The record is flagged modified when anything is due to be created or removed.
        /// </summary>
        public void AddOrRemoveProducts(List<UndertakingProduct> products)
        {
            var productsToBeCreated = products.Where(p => !Products.Any(cp => cp.ProductUnitId.Equals(p.Id))).ToList();
            var productsToBeRemove = Products.Where(cp => !products.Any(p => p.Id.Equals(cp.ProductUnitId))).ToList();

            foreach (var msrProd in Products)
            {
                if (products.Any(p => p.Id.Equals(msrProd.ProductUnitId)) && eState.Delete.Equals(msrProd.StateRecord))
                    msrProd.StateRecord = eState.None;
            }

            CreateProducts(productsToBeCreated);
            RemoveProducts(productsToBeRemove);

            if (productsToBeCreated.Any() || productsToBeRemove.Any())
                SetModifyState();
        }

        /// <summary>
        /// Unavailable products are skipped, so the list built by AddOrRemoveProducts can produce
        /// fewer rows than expected.
        /// </summary>
        private void CreateProducts(List<UndertakingProduct> products)
        {
            foreach (var product in products)
            {
                if (!product.IsAvailable()) continue;

                var newProduct = DBContractOne.CreateObject<MeasurementProduct>();
                newProduct.ProductUnitId = product.Id;
                newProduct.ProductUnitCode = product.Code;
                newProduct.CalculationFactor = product.CalculationFactor;
                newProduct.AreaTotal = product.AreaTotal;
                newProduct.UndertakingProduct = product;

                Products.Add(newProduct);
            }
        }

        /// <summary>
        /// New products are removed from the list outright; stored ones are marked Delete for the
        /// next save.
        /// </summary>
        private void RemoveProducts(List<MeasurementProduct> msrProducts)
        {
            foreach (var measurementProduct in msrProducts)
            {
                if (eState.New.Equals(measurementProduct.StateRecord))
                    Products.Remove(measurementProduct);
                else measurementProduct.StateRecord = eState.Delete;
            }
        }

        /// <summary>
        /// Snapshot of lines supplied by the caller; RemoveOriginalMsrLine trims it.
        /// </summary>
        public List<MeasurementLine> OriginalMsrLines { get; set; }

        public void FillOriginalMsrLines(List<MeasurementLine> lines)
        {
            OriginalMsrLines.Clear();
            OriginalMsrLines.AddRange(lines);
        }

        /// <summary>
        /// Removes the original line of the same contract line only when exactly one current line
        /// refers to that contract line.
        /// </summary>
        public void RemoveOriginalMsrLine(MeasurementLine selectedMsrLine)
        {
            var count = Lines.Where(c => c.ContractLineId.Equals(selectedMsrLine.ContractLineId)).Count();
            if (1.Equals(count)) //Significa que não será penalizado
            {
                MeasurementLine oMeasurementLine = OriginalMsrLines.FirstOrDefault(c => c.ContractLineId.Equals(selectedMsrLine.ContractLineId));
                if (oMeasurementLine != null) OriginalMsrLines.Remove(oMeasurementLine);
            }
        }

        public void SetWaitingAllowSalesOrder()
        {
            GuaranteedNegativeStatusEnum = GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder;
        }

        public void SetSalesOrderAllowed()
        {
            GuaranteedNegativeStatusEnum = GuaranteedNegativeStatusEnum.SalesOrderAllowed;
        }

        public bool IsWaitingAllowSalesOrder() => GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder.Equals(GuaranteedNegativeStatusEnum);
        public bool IsSalesOrderAllowed() => GuaranteedNegativeStatusEnum.SalesOrderAllowed.Equals(GuaranteedNegativeStatusEnum);
        public bool IsSalesOrderAllowedOrNone() => GuaranteedNegativeStatusEnum.SalesOrderAllowed.Equals(GuaranteedNegativeStatusEnum) || GuaranteedNegativeStatusEnum.None.Equals(GuaranteedNegativeStatusEnum);

        /// <summary>
        /// Payment method and warehouse are overwritten only when the source provides them; lines
        /// whose warehouse changes are flagged modified.
        /// </summary>
        public void SetCompanySourceBy(ContractCompanySource cntCompSource)
        {
            CompanyId = cntCompSource.CompanySourceId;
            if (!string.IsNullOrEmpty(cntCompSource.PayMethCod)) PaymentMethod = cntCompSource.PayMethCod;
            if (!string.IsNullOrEmpty(cntCompSource.WhsCode))
            {
                foreach (MeasurementLine line in Lines)
                {
                    if (line.WhsCode != cntCompSource.WhsCode)
                    {
                        line.WhsCode = cntCompSource.WhsCode;
                        line.SetModifyState();
                    }
                }
            }
        }

        /// <summary>
        /// Invalid dates leave the current values; valid ones are stored without their time part.
        /// </summary>
        public void SetReferenceInitialAndFinal(DateTime referenceDateInitial, DateTime referenceDateFinal)
        {
            if (Verify.IsValidDate(referenceDateInitial))
                this.ReferenceDateInitial = referenceDateInitial.Date;

            if (Verify.IsValidDate(referenceDateFinal))
                this.ReferenceDateFinal = referenceDateFinal.Date;
        }

        /// <summary>
        /// Prorates the header discount onto each non-deleted line by the discount-to-total ratio,
        /// rounded to two decimals, and puts the residue on the first line. Example: three lines of
        /// 100 with a discount of 10 give 3.33 each, sum 9.99, so the first becomes 3.34 with 96.66
        /// left. Saved measurements in database state are skipped.
        /// </summary>
        public void CalcDiscProratedMsrInLine()
        {
            var lines = Lines.ToList().NotDeleteds();
            if (!lines.Any() || eState.None.Equals(this.StateRecord)) return;

            var percentageTemp = DocTotal > 0 ? DiscTotal / DocTotal : 0;
            foreach (var line in lines)
            {
                // Lines using their own discount are prorated on their net total, matching how
                // RefreshTotal summed them.
                var totalTemp = line.UseDiscountLine ? line.MeasurementTotal - line.Discount : line.MeasurementTotal;
                var value = Math.Round(totalTemp * percentageTemp, 2);
                line.DiscProratedMsr = value;
                line.TotalAfterDiscProratedMsr = totalTemp - value;
                line.SetModifyState();
            }

            var totalDiscProratedMsrTemp = lines.Sum(c => c.DiscProratedMsr);

            if (totalDiscProratedMsrTemp != DiscTotal)
            {
                var variationTemp = DiscTotal - totalDiscProratedMsrTemp;
                var line = lines.FirstOrDefault();
                line.DiscProratedMsr += variationTemp;
                line.TotalAfterDiscProratedMsr -= variationTemp;
            }
        }

        public void SetCreateByContractPlus()
        {
            CreatedByEnum = SourceApplicationEnum.ContractPlus;
        }

        public void SetApprovalByContractPlus()
        {
            ApprovalByEnum = SourceApplicationEnum.ContractPlus;
        }

        public bool WasCreatedByServiceMeasurement() => CreatedByEnum.Equals(SourceApplicationEnum.ServiceMeasurement);

        /// <summary>
        /// Rounds each line's post-discount total to six decimals and adds any difference from
        /// DocTotal − DiscTotal to the first line, so the per-line values add up exactly to the
        /// header total.
        /// </summary>
        public void CorrectToAccount()
        {
            var measTotalAfterDisc = Math.Round(DocTotal - DiscTotal, 6);
            decimal totalAfterDiscProrata = 0;
            foreach (var line in Lines)
            {
                var value = Math.Round(line.TotalAfterDiscProratedMsr, 6);
                line.TotalAfterDiscProratedMsrTwoDecimalTemp = value;
                totalAfterDiscProrata += value;
            }

            var variation = measTotalAfterDisc - totalAfterDiscProrata;
            var line2 = Lines.FirstOrDefault();
            line2.TotalAfterDiscProratedMsrTwoDecimalTemp += variation;
            TotalAfterDiscMsrTwoDecimalTemp = measTotalAfterDisc;
        }

        /// <summary>
        /// Same balancing as CorrectToAccount but against DocTotal without subtracting discounts.
        /// </summary>
        public void CorrectToAccountParticipation()
        {

            decimal totalAfterDiscProrata = 0;
            foreach (var line in Lines)
            {
                var value = Math.Round(line.TotalAfterDiscProratedMsr, 6);
                line.TotalAfterDiscProratedMsrTwoDecimalTemp = value;
                totalAfterDiscProrata += value;
            }

            var variation = DocTotal - totalAfterDiscProrata;
            var line2 = Lines.FirstOrDefault();
            line2.TotalAfterDiscProratedMsrTwoDecimalTemp += variation;
            TotalAfterDiscMsrTwoDecimalTemp = DocTotal;
        }
        /// <summary>
        /// Documents can be linked while approved or allowed for billing.
        /// </summary>
        public bool CanLinkDocIntoApprovedMeasurement() => IsApproved() || IsAllowedToBilling();

        public bool IsContractTypeNone() => ContractTypeEnum.Equals(ContractTypeEnum.None);
        public bool IsContractTypeProvider() => ContractTypeEnum.Equals(ContractTypeEnum.Provider);
        public bool IsContractTypeCustomer() => ContractTypeEnum.Equals(ContractTypeEnum.Customer);

        /// <summary>
        /// Only non-deleted additional expenses count toward the total.
        /// </summary>
        public void CalcAdditionalExpenses()
        {
            var additionalExpenseTotal = AdditionalExpenses.Where(c => c.StateRecord != eState.Delete).Sum(c => c.LineTotal);
            AdditionalExpenseTotal = Math.Round(additionalExpenseTotal, 6, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Recomputes every expense's percentage against DocTotal, including deleted ones, flags
        /// each modified and then refreshes the total.
        /// </summary>
        public void RecalcAdditionalExpensesPercent()
        {
            foreach (MeasurementAdditionalExpense msrAddExp in AdditionalExpenses)
            {
                msrAddExp.CalcPercent(this.DocTotal, msrAddExp.LineTotal);
                msrAddExp.SetModifyState();
            }
            CalcAdditionalExpenses();
        }
    }
}
