/*
 * Stores a contract down payment as a table row and carries it through creation, approval,
 * provisioning into SAP Business One and cancellation. Handlers hooked up in the constructor check
 * the row against its contract before every add and update and save the attached documents
 * afterwards. After an add they also check the due date and then either create approval sequence
 * rows or approve at once. Setting DocEntry or the status recomputes the unmapped Balance from the
 * SBO company database. Approve, Disapprove, Cancel and PaymentProvisioning each run in a
 * TransManager transaction and end with Update, which runs those handlers again.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Users;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Each TableAdapterField below backs one column of the ContractDownPayment table, and the
    /// public properties read and write their values through these fields.
    /// </summary>
    public class ContractDownPayment : TableAdapter
    {
        // Columns
        #region

        private Decimal _balance;

        /// <summary>
        /// Key column. GetByKey(int), FillDocuments and GetApprovalSequences all look rows up by
        /// this value.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0,
            true, true);

        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 240);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
        private TableAdapterField m_GroupCode = new TableAdapterField(FieldsName.GroupCode, FieldsDescription.GroupCode, DbType.Int32);
        private TableAdapterField m_PayMethCod = new TableAdapterField(FieldsName.PayMethCod, FieldsDescription.PayMethCod, 40);
        private TableAdapterField m_IsToPay = new TableAdapterField(FieldsName.IsToPay, FieldsDescription.IsToPay, DbType.Boolean);
        private TableAdapterField m_SequenceNumberMeasur = new TableAdapterField(FieldsName.SequenceNumberMeasur, FieldsDescription.SequenceNumberMeasur, DbType.Int32);
        /// <summary>
        /// PaidSum is the one decimal column given an explicit size and scale (16, 6). DocTotal
        /// uses the field defaults.
        /// </summary>
        private TableAdapterField m_PaidSum = new TableAdapterField(FieldsName.PaidSum, FieldsDescription.PaidSum, DbType.Decimal, 16, 6);
        private TableAdapterField m_ReleaseDate = new TableAdapterField(FieldsName.ReleaseDate, FieldsDescription.ReleaseDate, DbType.DateTime);
        private TableAdapterField m_PreInvoiceStatusId = new TableAdapterField(FieldsName.PreInvoiceStatusId, FieldsDescription.PreInvoiceStatusId, DbType.Int32);
        /// <summary>
        /// Maps to the TypeDocumentId column. Both TypeDocumentId and ObjetcTypeDocumentEnum read
        /// and write this one field.
        /// </summary>
        private TableAdapterField m_ObjetcTypeContractId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
        private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);

        #endregion Columns

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDownPayment");
        }

        /// <summary>
        /// Column names used to build fields and query parameters. Balance and Sel have no
        /// TableAdapterField in this class.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string StatusId = "StatusId";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Balance = "Balance";
            public static readonly string Comments = "Comments";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DueDate = "DueDate";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string GroupCode = "GroupCode";
            public static readonly string PayMethCod = "PayMethCod";
            public static readonly string IsToPay = "IsToPay";
            public static readonly string SequenceNumberMeasur = "SequenceNumberMeasur";
            public static readonly string Sel = "Sel";
            public static readonly string PaidSum = "PaidSum";
            public static readonly string ReleaseDate = "ReleaseDate";
            public static readonly string PreInvoiceStatusId = "PreInvoiceStatusId";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
        }

        /// <summary>
        /// Captions are localized through i18n once, when the type is initialized. GetByParam
        /// copies the selected fields' descriptions onto the result columns.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº do Adiantamento");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string CardCode = LanguageExtension.i18n("Código do Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Parceiro de Negócios");
            public static readonly string DocEntry = LanguageExtension.i18n("Nº do Documento");
            public static readonly string StatusId = LanguageExtension.i18n("Status");
            public static readonly string DueDate = LanguageExtension.i18n("Vencimento");
            public static readonly string DocTotal = LanguageExtension.i18n("Total");
            public static readonly string Balance = LanguageExtension.i18n("Saldo");
            public static readonly string Comments = LanguageExtension.i18n("Observação");
            public static readonly string DateAdd = LanguageExtension.i18n("Data de Adição");
            public static readonly string DateUpdate = LanguageExtension.i18n("Data de Atualização");
            public static readonly string GroupCode = LanguageExtension.i18n("Condição");
            public static readonly string PayMethCod = LanguageExtension.i18n("Meio de Pagamento");
            public static readonly string IsToPay = LanguageExtension.i18n("Abater na medição?");
            public static readonly string SequenceNumberMeasur = LanguageExtension.i18n("Nº da Medição");
            public static readonly string Sel = LanguageExtension.i18n("Seleciona");
            public static readonly string PaidSum = LanguageExtension.i18n("Total Pagamento");
            public static readonly string ReleaseDate = LanguageExtension.i18n("Data de Lançamento");
            public static readonly string PreInvoiceStatusId = LanguageExtension.i18n("Status Pré Fatura");
            public static readonly string TypeDocumentId = LanguageExtension.i18n("Tipo de Documento");
            public static readonly string CompanyId = LanguageExtension.i18n("Empresa");
            public static readonly string CreatedBy = LanguageExtension.i18n("Criado por");
            public static readonly string ApprovalBy = LanguageExtension.i18n("Aprovação Mediante");
        }

        #region Constructor

        /// <summary>
        /// Every instance starts with an empty Documents list, the DownPayment document type and
        /// status PendingApproval. The handlers are attached before the status is set. Setting the
        /// status goes through StatusId, which calls UpdateBalance, but that returns at once here
        /// because ContractId is still 0.
        /// </summary>
        public ContractDownPayment() : base(Definition.TableName, true)
        {
            Documents = new List<ContractDownPaymentDocument>();
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.DownPayment;
            OnBeforeAdd += ContractDownPayment_OnBeforeAdd;
            OnBeforeUpdate += ContractDownPayment_OnBeforeUpdate;
            OnAfterAdd += ContractDownPayment_OnAfterAdd;
            OnAfterUpdate += ContractDownPayment_OnAfterUpdate;
            OnAfterSelect += ContractDownPayment_OnAfterSelect;
            StatusEnum = ContractStatusEnum.PendingApproval;
        }

        /// <summary>
        /// Writes the Documents list after each update. SaveDocuments does nothing once the status
        /// is Approved.
        /// </summary>
        private void ContractDownPayment_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveDocuments();
        }

        /// <summary>
        /// Balance is not stored, so it is rebuilt from SBO each time a row is selected.
        /// </summary>
        private void ContractDownPayment_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            UpdateBalance();
        }

        /// <summary>
        /// The order matters. Documents are saved first, so they are linked to the Id the insert
        /// just produced. Next the due date is checked. Last, approval sequences are created or the
        /// row is approved, and approval calls Update again.
        /// </summary>
        private void ContractDownPayment_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveDocuments();
            ValidateDueDate();
            CreateApprovalSequenceOrApprove();
        }

        /// <summary>
        /// Does nothing when the status is Approved. Otherwise it stamps every document with this
        /// Id and hands the whole list to SaveLines.
        /// </summary>
        private void SaveDocuments()
        {
            if (IsApproved())
                return;

            // Id is valid only after the row exists, which is why this runs in the after-add and
            // after-update handlers.
            Documents.ForEach(c => c.ContractDownPaymentDocumentId = Id);
            SaveLines(Documents);
        }

        /// <summary>
        /// Stamps DateUpdate with the database server's date, then runs the shared save checks.
        /// </summary>
        private void ContractDownPayment_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            DateUpdate = DataBaseAdapter.GetServerDate();
            ContractDownPayment_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Stamps DateAdd with the server date and records ContractPlus as the creating application
        /// before the shared save checks.
        /// </summary>
        private void ContractDownPayment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate();
            SetCreateByContractPlus();
            ContractDownPayment_OnBeforeSave(sender, e);
        }

        /// <summary>
        ///     Select the item according to its Key
        /// </summary>
        /// <param name="id">Value</param>
        /// <returns>True/False</returns>

        public bool GetByKey(int id)
        {
            // Assigns the key first, because the base lookup reads Id from the current field
            // values.
            Id = id;
            return GetByKey();
        }

        /// <summary>
        /// Runs before each add and update. ContractId must be set, DocTotal must be positive, and
        /// a due date is needed unless the row is canceled. Unless the row is canceled, the
        /// contract must also be active and must have enough balance for the amount plus the
        /// retained taxes.
        /// </summary>
        private void ContractDownPayment_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (ContractId == 0)
                throw new Exception(LanguageExtension.i18n("O Id do Contrato é obrigatório"));

            if (DocTotal <= 0)
                throw new Exception(LanguageExtension.i18n("O Valor do adiantamento deve ser maior que zero."));

            // A canceled row may keep DueDate at DateTime.MinValue, so Cancel's Update is not
            // blocked by a missing due date.
            if (DueDate == DateTime.MinValue && StatusEnum != ContractStatusEnum.Canceled)
                throw new Exception(LanguageExtension.i18n("Vencimento do adiantamento deve ser informado"));

            var contract = Factory.DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

            // Canceled rows skip the contract checks, so a down payment can still be canceled
            // after its contract is inactive or its balance is used up.
            if (StatusEnum != ContractStatusEnum.Canceled)
            {
                if (!contract.IsActived())
                    throw new Exception(LanguageExtension.i18n("O Contrato deve estar ativo."));

                if (DocTotal > contract.Balance)
                    throw new Exception(LanguageExtension.i18n("O valor do adiantamento é maior do que o saldo do contrato."));

                // Sets every tax on this loaded contract instance to use the down payment amount
                // as its base, so that TaxTotal reflects this amount.
                foreach (ContractTax t in contract.Taxes)
                    t.TaxBase = DocTotal;

                // Example: with a contract balance of 1000 and DocTotal 900, the first check
                // passes. If TaxTotal then comes to 150, the sum 1050 is more than 1000 and the
                // save throws.
                if ((DocTotal + contract.TaxTotal) > contract.Balance)
                    throw new Exception(LanguageExtension.i18n("O valor do adiantamento e os impostos retidos é maior do que o saldo."));
            }
        }

        /// <summary>
        /// The default constructor runs first and attaches the handlers, then CopyBy overwrites the
        /// field values from the given instance.
        /// </summary>
        public ContractDownPayment(ContractDownPayment pContractDownPayment) : this()
        {
            CopyBy(pContractDownPayment);
        }

        #endregion Constructor

        #region Properties

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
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

        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        /// <summary>
        /// DocEntry identifies the SBO document. Assigning it, as PaymentProvisioning does,
        /// recomputes Balance at once.
        /// </summary>
        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set
            {
                m_DocEntry.Value = value;
                UpdateBalance();
            }
        }

        /// <summary>
        /// Every status change also recomputes Balance, so changing the status can query SBO.
        /// </summary>
        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            private set
            {
                m_StatusId.Value = value;
                UpdateBalance();
            }
        }

        public decimal PaidSum
        {
            get { return m_PaidSum.GetDecimal(); }
            set { m_PaidSum.Value = value; }
        }

        public DateTime ReleaseDate
        {
            get { return m_ReleaseDate.GetDateTime(); }
            set { m_ReleaseDate.Value = value; }
        }

        public int PreInvoiceStatusId
        {
            get { return m_PreInvoiceStatusId.GetInt32(); }
            set { m_PreInvoiceStatusId.Value = value; }
        }

        /// <summary>
        /// Typed view of PreInvoiceStatusId. CheckApproval, IsPreInvoiceApproved and
        /// IsPreInvoiceNone all read it.
        /// </summary>
        public PreInvoiceStatusEnum PreInvoiceStatusEnum
        {
            get { return (PreInvoiceStatusEnum)PreInvoiceStatusId; }
            set { PreInvoiceStatusId = (int)value; }
        }

        /// <summary>
        /// Leaves Balance unchanged when there is no contract yet, or when the pre-invoice is
        /// Pending or Disapproved. Otherwise it looks up the contract type and passes it, with the
        /// measurement to ignore, to the other overload.
        /// </summary>
        public void UpdateBalance(int measurementIdToIgnore = 0)
        {
            if (ContractId == 0)
                return;

            if (CheckApproval())
                return;

            var contractQuery = new ContractQuery();

            var contractType = contractQuery.GetContractType(ContractId, false);

            UpdateBalance(contractType, measurementIdToIgnore);
        }


        /// <summary>
        /// Also leaves Balance unchanged when the type is None, when no company database is set, or
        /// when SBO has no document for DocEntry. The document object type is chosen from the
        /// contract type.
        /// </summary>
        public void UpdateBalance(ContractTypeEnum contractType, int measurementIdToIgnore = 0)
        {
            if (contractType == ContractTypeEnum.None)
                return;

            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            if (String.IsNullOrEmpty(companyDb))
                return;

            var docObjectType = ContractDownPaymentQueryService.GetDownPaymentDocObjTypeByContractType(contractType);

            var docObj = new Document(companyDb, docObjectType);

            if (!docObj.GetByKey(DocEntry))
                return;

            decimal balance = GetBalance(companyDb, contractType, measurementIdToIgnore);

            // A negative open amount becomes zero. For example, -12.50 is stored as 0, and 340.00
            // is stored as is.
            Balance = balance < 0 ? 0 : balance;
        }

        /// <summary>
        /// Returns the open net amount of the SBO down payment for DocEntry: the netted base total
        /// minus what measurements have used, both built by ContractDownPaymentQueryService, with
        /// measurementIdToIgnore passed to the usage expression. For example, an open net of 1000
        /// with 300 used returns 700. It returns 0 when the query finds no row.
        /// </summary>
        public decimal GetBalance(string companyDb, ContractTypeEnum contractTypeEnum, int measurementIdToIgnore)
        {
            // Customer contracts read the first table, and every other contract type reads the
            // second.
            var downPaymentFatherTable = contractTypeEnum == ContractTypeEnum.Customer ? "DPI15" : "DPO15";

            var downPaymentDocTable = ContractDownPaymentQueryService.GetDownPaymentDocumentTable(contractTypeEnum);

            // The same aliases go to the expression builders, so the column references they
            // generate match the FROM and JOIN clauses.
            const string downPaymentTableAlias = "T0";
            const string downPaymentDocTableAlias = "T1";

            var nettingDownPaymentBaseTotal = ContractDownPaymentQueryService.GetDownPaymentOpenNetExpression(downPaymentTableAlias, downPaymentDocTableAlias);

            var downPaymentUsedInMeasurent = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression(downPaymentTableAlias, measurementIdToIgnore);

            // Written with bracketed, database-qualified names and then passed through SqlFormat.
            // DocEntry is placed in the text as an integer.
            var formatQuery = $@"SELECT {downPaymentTableAlias}.[DocEntry],
	                            ({nettingDownPaymentBaseTotal} - {downPaymentUsedInMeasurent}) AS [OpenNet]
                           FROM [{companyDb}]..[{downPaymentFatherTable}] AS {downPaymentTableAlias}
                           INNER JOIN [{companyDb}]..[{downPaymentDocTable}] AS {downPaymentDocTableAlias} ON {downPaymentDocTableAlias}.[DocEntry] = {downPaymentTableAlias}.[DocEntry]
                           WHERE {downPaymentTableAlias}.[DocEntry] = {DocEntry}";

            var query = SqlFormat.FormatQuery(formatQuery);

            query = SqlFormat.FunctionFormat(query, "ISNULL", "IFNULL");

            var dt = Connection.Instance.SqlServerQuery(query, null);

            // Only the first row is read, so any further rows from the join are ignored.
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["OpenNet"].To<decimal>();

            return 0;
        }

        /// <summary>
        /// The setter goes through StatusId, so each status change also recomputes Balance.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)StatusId; }
            private set
            {
                StatusId = value.To<int>();
            }
        }

        /// <summary>
        /// Only the before-add handler sets this value.
        /// </summary>
        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            private set { m_DateAdd.Value = value; }
        }

        /// <summary>
        /// Only the before-update handler sets this value.
        /// </summary>
        public DateTime DateUpdate
        {
            get { return m_DateUpdate.GetDateTime(); }
            private set { m_DateUpdate.Value = value; }
        }

        public int GroupCode
        {
            get { return m_GroupCode.GetInt32(); }
            set { m_GroupCode.Value = value; }
        }

        public string PayMethCod
        {
            get { return m_PayMethCod.GetString(); }
            set { m_PayMethCod.Value = value; }
        }

        public bool IsToPay
        {
            get { return m_IsToPay.GetBoolean(); }
            set { m_IsToPay.Value = value; }
        }

        public int SequenceNumberMeasur
        {
            get { return m_SequenceNumberMeasur.GetInt32(); }
            set { m_SequenceNumberMeasur.Value = value; }
        }


        public int TypeDocumentId
        {
            get { return m_ObjetcTypeContractId.GetInt32(); }
            private set { m_ObjetcTypeContractId.Value = value; }
        }

        /// <summary>
        /// Shares its column with TypeDocumentId. The constructor sets it to DownPayment.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)m_ObjetcTypeContractId.GetInt32(); }
            private set { m_ObjetcTypeContractId.Value = value.To<int>(); }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        public int CreatedBy
        {
            get { return m_CreatedBy.GetInt32(); }
            set { m_CreatedBy.Value = value; }
        }

        /// <summary>
        /// Stores the source application as its integer value in the CreatedBy column.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get { return (SourceApplicationEnum)CreatedBy; }
            set { CreatedBy = (int)value; }
        }

        public int ApprovalBy
        {
            get { return m_ApprovalBy.GetInt32(); }
            set { m_ApprovalBy.Value = value; }
        }

        /// <summary>
        /// Stores the source application as its integer value in the ApprovalBy column. Approve and
        /// Disapprove set it to ContractPlus.
        /// </summary>
        public SourceApplicationEnum ApprovalByEnum
        {
            get { return (SourceApplicationEnum)ApprovalBy; }
            set { ApprovalBy = (int)value; }
        }

        /// <summary>
        /// IsPaid and Sel are plain auto-properties without a TableAdapterField in this class.
        /// </summary>
        public bool IsPaid { get; set; }

        public bool Sel { get; set; }

        /// <summary>
        /// Starts empty in the constructor, is filled by FillDocuments, and is written by
        /// SaveDocuments after each add or update.
        /// </summary>
        public List<ContractDownPaymentDocument> Documents { get; set; }

        #endregion Properties

        /// <summary>
        /// Loads every document whose link field equals this Id, replacing the current list, and
        /// then loads each document's attachments. Id must be set first.
        /// </summary>
        public void FillDocuments()
        {
            Documents = Factory.DBContractOne.GetAll<ContractDownPaymentDocument>(
               new System.Collections.Generic.KeyValuePair<string, object>(ContractDownPaymentDocument.FieldsName.ContractDownPaymentDocumentId, Id)
               );

            Documents.ForEach(d => d.FillAttachments());
        }

        /// <summary>
        /// Needs status PendingApproval. When sequences exist, the given sequence is approved for
        /// the user. The row becomes Approved only when there are no sequences, or when every
        /// stored sequence is approved. Example: with three sequences of which two are already
        /// approved, approving the third approves the down payment, while approving the second of
        /// three leaves it pending. Update runs either way.
        /// </summary>
        public void Approve(User pUser, ContractDownPaymentApprovalSequence pApprovalSequence)
        {
            using (TransManager TM = TransManager.GetTrans())
            {
                CheckIfStatusIsPendingApproval(LanguageExtension.i18n("Somente documentos pendentes de aprovação podem ser aprovados."));

                List<ContractDownPaymentApprovalSequence> list = GetApprovalSequences().ToList();

                if (!list.IsEmpty())
                    pApprovalSequence.Approve(pUser);

                // AllAreSequencesApproved reads the sequences again from the database, so it
                // counts the given sequence as approved only if its Approve call saved that
                // change.
                if (list.IsEmpty() || AllAreSequencesApproved())
                {
                    SetAproved();
                    SetApprovalByContractPlus();
                }

                // Update runs the before-update checks, so an approval still fails if the contract
                // is no longer active or its balance no longer covers the amount.
                Update();

                // Completes only after Update succeeds. An exception before this point leaves the
                // transaction uncompleted.
                TM.Complete();
            }
        }

        private void SetAproved()
        {
            StatusEnum = ContractStatusEnum.Approved;
        }

        private void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
        {
            if (!IsPendingApproval())
                throw new Exception(pMessageIfNotApproved);
        }

        /// <summary>
        /// TrueForAll returns true for an empty list. Approve checks for an empty list separately
        /// before it relies on this.
        /// </summary>
        private bool AllAreSequencesApproved()
        {
            List<ContractDownPaymentApprovalSequence> listApprovationSequence = GetApprovalSequences().ToList();

            return listApprovationSequence.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
        }

        /// <summary>
        /// Queries the database on every call and returns the sequences whose ContractDownPaymentId
        /// equals this Id.
        /// </summary>
        public IEnumerable<ContractDownPaymentApprovalSequence> GetApprovalSequences()
        {
            return Factory.DBContractOne.GetAll<ContractDownPaymentApprovalSequence>(
                new System.Collections.Generic.KeyValuePair<string, object>(ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId, Id));
        }

        /// <summary>
        /// Needs status PendingApproval. When sequences exist, only the given sequence records the
        /// user and reason, but the whole down payment becomes Disapproved whatever the state of
        /// the other sequences.
        /// </summary>
        public void Disapprove(User pUser, string pReason, ContractDownPaymentApprovalSequence pApprovalSequence)
        {
            using (TransManager TM = TransManager.GetTrans())
            {
                CheckIfStatusIsPendingApproval(LanguageExtension.i18n("Somente documentos pendentes de aprovação podem ser reprovados."));

                List<ContractDownPaymentApprovalSequence> list = GetApprovalSequences().ToList();

                if (!list.IsEmpty())
                    pApprovalSequence.Disapprove(pUser, pReason);

                SetDisaproved();
                SetApprovalByContractPlus();
                Update();

                TM.Complete();
            }
        }

        private void SetDisaproved()
        {
            StatusEnum = ContractStatusEnum.Disapproved;
        }

        /// <summary>
        /// Runs two transactions, the application's TransManager and the SBO DI company
        /// transaction. Both commit only after the local update, and an SBO transaction started
        /// here is rolled back on any error.
        /// </summary>
        public void Cancel(IContractDownPaymentService downPaymentService)
        {
            // The company object comes from the UI connection, and all SBO transaction calls below
            // use it.
            var sboCompany = SboCompany.SboCompanyFromUi;

            downPaymentService.ValidClassificationUser(ContractId);

            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            // Example: with status PaymentProvisioned, the pre-invoice Approved or None, and the
            // SBO document for DocEntry not canceled, Cancel throws and names DocEntry. With the
            // pre-invoice Pending, Cancel goes on and cancels the draft below.
            if (ContractStatusEnum.PaymentProvisioned.Equals(StatusEnum) && (IsPreInvoiceApproved() || IsPreInvoiceNone())
                && !ContractDownPaymentQueryService.HasDocCanceled(companyDb, DocEntry, ContractId))
            {
                throw new Exception(LanguageExtension.i18n("Adiantamento já foi provisionado.{0}Cancele o documento Nº: [{1}] no sap para continuar.", Environment.NewLine, DocEntry));
            }

            // Records whether this call opened the SBO transaction. Only a transaction opened here
            // is committed or rolled back; one already running is left to its owner.
            bool startedSboTransaction = false;

            try
            {
                using (TransManager TM = TransManager.GetTrans())
                {
                    // A pre-invoice that is Pending or Disapproved has an SBO draft, which must be
                    // canceled along with the row.
                    if (CheckApproval())
                    {
                        if (!sboCompany.InTransaction)
                        {
                            sboCompany.StartTransaction();
                            startedSboTransaction = true;
                        }

                        // Customer contracts use the sales down payment object type, and every
                        // other contract uses the purchase one.
                        var objType = new Queries.ContractQuery().IsContractType(ContractId, ContractTypeEnum.Customer) ?
                            BoObjectTypes.oDownPayments : BoObjectTypes.oPurchaseDownPayments;

                        new DraftDocumentSboService().CancelDraftDocument(DocEntry, objType);
                    }

                    var list = Factory.DBContractOne.GetAll<ContractDownPaymentApprovalSequence>(
                       new KeyValuePair<string, object>(ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId, Id));

                    // Every approval sequence of this down payment is canceled, not only the
                    // pending ones.
                    foreach (ContractDownPaymentApprovalSequence item in list)
                        item.Cancel();

                    StatusEnum = ContractStatusEnum.Canceled;

                    // With status Canceled, the before-update checks skip the contract's active
                    // and balance rules.
                    Update();

                    // The SBO commit comes before TM.Complete. A failure in Update skips both, and
                    // the catch rolls back SBO.
                    if (startedSboTransaction && sboCompany.InTransaction)
                        sboCompany.EndTransaction(BoWfTransOpt.wf_Commit);

                    TM.Complete();
                }
            }
            catch (Exception exception)
            {
                if (startedSboTransaction && sboCompany.InTransaction)
                    sboCompany.EndTransaction(BoWfTransOpt.wf_RollBack);

                throw exception;
            }
        }

        /// <summary>
        /// Checks the classification user first. Then, inside one transaction, it needs status
        /// Approved and a payment condition, adds the SBO document, stores the returned DocEntry,
        /// sets the status to PaymentProvisioned with the pre-invoice status reported by the SBO
        /// object, and updates the row.
        /// </summary>
        public void PaymentProvisioning(IContractDownPaymentService downPaymentSaveService, DimensionService dimensionService)
        {
            downPaymentSaveService.ValidClassificationUser(ContractId);

            using (var transaction = TransManager.GetTrans())
            {
                var sboCompany = GetSboCompany();
                try
                {
                    if (StatusEnum != ContractStatusEnum.Approved)
                        throw new Exception(LanguageExtension.i18n("Apenas Adiantamentos com status [Aprovado] podem ser provisionados."));

                    if (GroupCode == 0)
                        throw new Exception(LanguageExtension.i18n("A condição de pagamento é obrigatório."));

                    var sbo = new ContractDownPaymentSbo(sboCompany, this, dimensionService);

                    // Starts the SBO transaction without checking InTransaction, unlike Cancel.
                    sboCompany.StartTransaction();

                    // Assigning DocEntry triggers UpdateBalance, which at this point still sees
                    // the old pre-invoice status.
                    DocEntry = sbo.Add();

                    StatusEnum = ContractStatusEnum.PaymentProvisioned;
                    PreInvoiceStatusId = sbo.PreInvoiceStatusId;

                    // If the before-update checks fail here, for example because the contract is
                    // now inactive, the catch rolls back the SBO document just added.
                    Update();

                    if (sboCompany.InTransaction)
                        sboCompany.EndTransaction(BoWfTransOpt.wf_Commit);

                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    if (sboCompany.InTransaction)
                        sboCompany.EndTransaction(BoWfTransOpt.wf_RollBack);

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the company connection held by the UI.
        /// </summary>
        public Company GetSboCompany()
        {
            return SboCompany.SboCompanyFromUi;
        }

        /// <summary>
        /// Lists down payments (alias T0) joined to their contracts (alias T1) on ContractId =
        /// Contract.Id, newest Id first. The caller's filters are tagged with the matching alias,
        /// so the passed QueryParam objects are changed. Classification access rules can add a
        /// further join, and a search text adds one OR group.
        /// </summary>
        public DataTable GetByParam(List<QueryParam> dowPayQueryParams, List<QueryParam> contractQueryParams, string userName,
            IClassificationService classificationService, string searchValue = null)
        {
            var classificationRestrictAccess = classificationService.GetClassificationUserRestrictAccess();

            ContractDownPayment downPayTemplate = Factory.DBContractOne.CreateObject<ContractDownPayment>();
            var downPayQuery = new TableQuery(downPayTemplate, joinAutomatic: true, alias: "T0");

            Contract contractTemplate = Factory.DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contractTemplate, joinAutomatic: false, alias: "T1");

            var fieldIndex = downPayTemplate.Collumns.IndexOf(downPayTemplate.Collumns[FieldsName.ContractId]);

            // The selected columns come from the query service, not from every field of the
            // template.
            downPayQuery.Fields.AddRange(ContractDownPaymentQueryService.GetDownPayFields());

            var param = new QueryParam(downPayTemplate.Collumns[FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contractTemplate.Collumns[Contract.FieldsName.Id])
            };

            downPayQuery.Joins.Add(new Join(contractQuery, new WhereCollection(param)));

            // The restriction join is added only when classification settings restrict down
            // payments, and it filters by the given user name.
            if (classificationRestrictAccess.RestrictDownPaymentByClassification)
                classificationService.AddJoinRestrictAccessByClassification(downPayQuery, contractTemplate, userName);

            if (!contractQueryParams.IsEmpty())
            {
                contractQueryParams.ForEach(c => c.AliasTableName = contractQuery.Alias);
                downPayQuery.Where.AddRange(contractQueryParams);
            }

            if (!dowPayQueryParams.IsEmpty())
            {
                dowPayQueryParams.ForEach(c => c.AliasTableName = downPayQuery.Alias);

                downPayQuery.Where.AddRange(dowPayQueryParams);
            }

            // The search text is trimmed and added as its own collection in Wheres, separate from
            // the filter parameters in Where.
            if (!string.IsNullOrWhiteSpace(searchValue))
                downPayQuery.Wheres.Add(GetSearchWheres(downPayTemplate, downPayQuery.Alias, contractTemplate, contractQuery.Alias, searchValue.Trim()));

            downPayQuery.OrderBy.Add(new OrderBy(new QueryParam(downPayTemplate.Collumns[FieldsName.Id]), eOrder.DESC));

            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(downPayQuery);

            var dt = Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);

            // Each selected field's description becomes the caption of the DataTable column with
            // the same name.
            foreach (var item in downPayQuery.Fields)
                dt.Columns[item.Name].Caption = item.Description;

            return dt;
        }

        /// <summary>
        /// Matches the search text with Like against five contract text columns. When the text is a
        /// whole number, it also matches Contract.Id or the down payment Id exactly. Example: "123"
        /// gives seven terms and "abc" gives five, all joined with Or.
        /// </summary>
        private static WhereCollection GetSearchWheres(ContractDownPayment downPay, string downPayAlias, Contract contract, string contractAlias, string searchValue)
        {
            var wheres = new WhereCollection
                    {
                        new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Like, searchValue)
                    };

            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Like, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Like, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Like, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Like, searchValue));

            // The contract alias is set before the numeric terms are added. If this line ran after
            // them, the down payment Id term would get the contract alias.
            wheres.ForEach(c => c.AliasTableName = contractAlias);

            if (int.TryParse(searchValue, out int id))
            {
                wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Equal, id) { AliasTableName = contractAlias });
                wheres.Add(new QueryParam(downPay.Collumns[FieldsName.Id], eCondition.Equal, id) { AliasTableName = downPayAlias });
            }

            wheres.ForEach(c => c.Relationship = eRelationship.Or);
            return wheres;
        }

        #region NonMapped

        /// <summary>
        /// Not mapped to a column. UpdateBalance fills it, and callers can also set it.
        /// </summary>
        public decimal Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        #endregion NonMapped

        public bool IsPendingApproval()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }


        public bool IsApproved()
        {
            return StatusEnum == ContractStatusEnum.Approved;
        }


        /// <summary>
        /// True while the pre-invoice is Pending or Disapproved. UpdateBalance then skips the SBO
        /// lookup, and Cancel cancels the SBO draft.
        /// </summary>
        public bool CheckApproval()
        {
            return PreInvoiceStatusEnum == PreInvoiceStatusEnum.Pending || PreInvoiceStatusEnum == PreInvoiceStatusEnum.Disapproved;
        }

        public bool IsPreInvoiceApproved() => PreInvoiceStatusEnum == PreInvoiceStatusEnum.Approved;

        public bool IsPreInvoiceNone() => PreInvoiceStatusEnum == PreInvoiceStatusEnum.None;

        /// <summary>
        /// Loads the approval templates configured for the DownPayment place. When any exist,
        /// copies of them are created for this row. When none exist, the row is approved at once
        /// for the connection's SBO user, and Approve finds no sequences for the new row, so the
        /// new sequence object passed to it is not used.
        /// </summary>
        private void CreateApprovalSequenceOrApprove()
        {
            List<ApprovalSequence> approvalSequenceList = Factory.DBContractOne.GetAll<ApprovalSequence>
                                                            (new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ApprovalPlaceEnum.DownPayment.To<int>()));

            if (!approvalSequenceList.IsEmpty())
                CreateApprovalSequence(approvalSequenceList);
            else
            {
                User user = B1Helper.GetUser(Connection.Instance.ConnectionParameter.UserName, Connection.Instance.ConnectionParameter.CompanyDb);

                var approvationSequence = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();

                Approve(user, approvationSequence);
            }
        }

        /// <summary>
        /// Copies the templates in SeqId order, links each copy to this Id and saves them all in
        /// one SaveLines call. The status stays PendingApproval.
        /// </summary>
        private void CreateApprovalSequence(List<ApprovalSequence> approvalSequenceList)
        {
            List<ContractDownPaymentApprovalSequence> results = new List<ContractDownPaymentApprovalSequence>();
            foreach (ApprovalSequence seq in approvalSequenceList.OrderBy(c => c.SeqId))
            {
                ContractDownPaymentApprovalSequence contractSequence = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();

                contractSequence.FillBySequence(seq);
                contractSequence.ContractDownPaymentId = Id;

                results.Add(contractSequence);
            }

            Factory.DBContractOne.SaveLines(results);
        }

        /// <summary>
        /// CompanyId is always overwritten. PayMethCod changes only when a non-empty code is given,
        /// so null or "" keeps the current code.
        /// </summary>
        public void SetCompanySourceBy(int companySourceId, string payMethCod)
        {
            CompanyId = companySourceId;
            if(!String.IsNullOrEmpty(payMethCod))
                PayMethCod = payMethCod;
        }

        public void SetCreateByContractPlus()
        {
            CreatedByEnum = SourceApplicationEnum.ContractPlus;
        }

        public void SetApprovalByContractPlus()
        {
            ApprovalByEnum = SourceApplicationEnum.ContractPlus;
        }

        /// <summary>
        /// Builds the localized reference text with Id, ContractId and Comments. Text over 200
        /// characters is cut to its first 199. For example, 230 characters become 199, and exactly
        /// 200 are kept whole.
        /// </summary>
        public string GetComments()
        {
            string observation = LanguageExtension.i18n("Baseado no Adiantamento [{0}] do Contrato [{1}]. {2}", Id, ContractId, Comments);
            return observation.Length > 200 ? observation.Substring(0, 199) : observation;
        }

        /// <summary>
        /// Compares dates only. A due date of the 10th at 08:00 passes against a release date of
        /// the 10th at 17:00, while a due date of the 9th throws. An unset ReleaseDate is
        /// DateTime.MinValue, so any due date passes.
        /// </summary>
        private void ValidateDueDate()
        {
            if (DueDate.Date < ReleaseDate.Date)
            {
                throw new Exception(LanguageExtension.i18n("A data de vencimento não pode ser anterior à data de lançamento."));
            }
        }
    }
}
