/*
 * Holds one guarantee payment linked to a contract and stores it through the TableAdapter base as
 * one row of typed fields, with child lines and approval steps kept in their own tables. A new
 * record starts as pending approval. Adding it runs the before-add checks, then the after-add
 * step, which either copies the configured approval steps for this payment or approves it at once,
 * and then saves its lines. Approve, Disapprove, Cancel and PaymentProvisioning each change the
 * status inside a transaction and then call Update; provisioning also creates the business-one
 * document and keeps its DocEntry. GetByParam builds the joined, filtered listing query for
 * screens.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using Obberel.DI.B1;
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

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePayment : TableAdapter
    {
        /// <summary>
        /// Key column of the row; FillLines, GetApprovalSequences and the search filter all match
        /// child records or search input against this value.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Holds the ContractStatusEnum value as an integer; it is read and written only through
        /// StatusEnum.
        /// </summary>
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// Entry of the document created by PaymentProvisioning; it stays zero until then.
        /// </summary>
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 240);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
        private TableAdapterField m_GroupCode = new TableAdapterField(FieldsName.GroupCode, FieldsDescription.GroupCode, DbType.Int32);
        private TableAdapterField m_PayMethCod = new TableAdapterField(FieldsName.PayMethCod, FieldsDescription.PayMethCod, 40);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private TableAdapterField m_AlternativeNumber = new TableAdapterField(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 100);
        private TableAdapterField m_Model = new TableAdapterField(FieldsName.Model, FieldsDescription.Model, 6);
        private TableAdapterField m_SeqCode = new TableAdapterField(FieldsName.SeqCode, FieldsDescription.SeqCode, DbType.Int32);
        private TableAdapterField m_Serial = new TableAdapterField(FieldsName.Serial, FieldsDescription.Serial, DbType.Int32);
        private TableAdapterField m_SeriesStr = new TableAdapterField(FieldsName.SeriesStr, FieldsDescription.SeriesStr, 3);
        private TableAdapterField m_InstNum = new TableAdapterField(FieldsName.InstNum, FieldsDescription.InstNum, DbType.Int32);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        /// <summary>
        /// Same column as ObjetcTypeDocumentEnum; the constructor fills it.
        /// </summary>
        private TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
		private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
		private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);

        /// <summary>
        /// Each instance gets its hooks and defaults here, so every Add or Update of any instance
        /// runs the checks below.
        /// </summary>
        public ContractGuaranteePayment() : base(Definition.TableName)
        {
            // Marks the row as a guarantee payment through the shared TypeDocumentId column.
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.GuaranteePayment;

            OnBeforeAdd += ContractGuaranteePayment_OnBeforeAdd;
            OnBeforeUpdate += ContractGuaranteePayment_OnBeforeUpdate;
            OnAfterAdd += ContractGuaranteePayment_OnAfterAdd;

            // New instances start pending approval, which Approve and Disapprove require.
            StatusEnum = ContractStatusEnum.PendingApproval;
            // Both lists start empty rather than null, so the ForEach in the after-add handler
            // works even when no lines were given.
            Lines = new List<ContractGuaranteePaymentLine>();
            Installments = new List<Installment>();
        }

        /// <summary>
        /// Replaces Lines with the line rows whose ContractGuaranteePaymentId equals this Id, so Id
        /// must already be loaded; with Id zero it looks for lines stored with a zero parent id.
        /// </summary>
        public void FillLines()
        {
            ContractGuaranteePaymentLine contractPlusGuaranteeLine = DBContractOne.CreateObject<ContractGuaranteePaymentLine>();
            TableQuery selectStatement = new TableQuery(contractPlusGuaranteeLine, false);
            selectStatement.Where.Add(new QueryParam(contractPlusGuaranteeLine.Collumns[ContractGuaranteePaymentLine.FieldsName.ContractGuaranteePaymentId], this.Id));
            this.Lines = this.FillCollection<ContractGuaranteePaymentLine>(selectStatement);
        }

        /// <summary>
        /// Runs after the insert, when Id holds the new key. Approval comes first: with no
        /// configured steps it calls Approve, which itself calls Update on this row. Lines are then
        /// stamped with the new Id before saving, since they could not know it earlier.
        /// </summary>
        void ContractGuaranteePayment_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            CreateApprovalSequenceOrApprove();

            Lines.ForEach(c => c.ContractGuaranteePaymentId = Id);
            SaveLines(Lines);
        }

        /// <summary>
        /// Every update refreshes DateUpdate from the server clock, then runs the same checks as an
        /// add.
        /// </summary>
        void ContractGuaranteePayment_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.DateUpdate = DataBaseAdapter.GetServerDate();
            ContractGuaranteePayment_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Fills the defaults an insert needs before the shared checks run: the connection's user
        /// name when none was set, the server date for DateAdd, and ContractPlus as the creating
        /// application.
        /// </summary>
        void ContractGuaranteePayment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.UserName))
                this.UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;

            this.DateAdd = Obberel.DI.DataBaseAdapter.GetServerDate();

            SetCreateByContractPlus();
            ContractGuaranteePayment_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Shared check for insert and update: a ContractId of 0 or a DocTotal of 0 or less (for
        /// example -5) throws, so no row with either is written. The contract is then read by key,
        /// with the localized "Contrato" label passed along.
        /// </summary>
        void ContractGuaranteePayment_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (this.ContractId == 0)
                throw new Exception("O Id do Contrato é obrigatório".i18n());

            if (this.DocTotal <= Decimal.Zero)
                throw new Exception("O Valor do adiantamento deve ser maior que zero.".i18n());

            Contract contract = DBContractOne.GetByKey<Contract>(ContractId, "Contrato".i18n());
        }

        /// <summary>
        /// Calling this() first attaches the event handlers and defaults; CopyBy then copies the
        /// values from the given payment.
        /// </summary>
        public ContractGuaranteePayment(ContractGuaranteePayment pContractGuaranteePayment) : this()
        {
            this.CopyBy(pContractGuaranteePayment);
        }

        public System.Int32 Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public System.Int32 ContractId
        {
            get { return this.m_ContractId.GetInt32(); }
            set { this.m_ContractId.Value = value; }
        }


        public decimal DocTotal
        {
            get { return this.m_DocTotal.GetDecimal(); }
            set { this.m_DocTotal.Value = value; }
        }

        public string Comments
        {
            get { return this.m_Comments.GetString(); }
            set { this.m_Comments.Value = value; }
        }

        public int DocEntry
        {
            get { return this.m_DocEntry.GetInt32(); }
            set { this.m_DocEntry.Value = value; }
        }

        public Int32 StatusId
        {
            get { return this.m_StatusId.GetInt32(); }
            private set { this.m_StatusId.Value = value; }
        }

        /// <summary>
        /// Typed view of StatusId; the private setter means status changes only through the Set
        /// methods and GuaranteeProvisioning.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)this.StatusId; }
            private set { this.StatusId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return this.m_DateAdd.GetDateTime(); }
            private set { this.m_DateAdd.Value = value; }
        }

        public DateTime DateUpdate
        {
            get { return this.m_DateUpdate.GetDateTime(); }
            private set { this.m_DateUpdate.Value = value; }
        }

        public int GroupCode
        {
            get { return this.m_GroupCode.GetInt32(); }
            set { this.m_GroupCode.Value = value; }
        }

        public string PayMethCod
        {
            get { return this.m_PayMethCod.GetString(); }
            set { this.m_PayMethCod.Value = value; }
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

        public string AlternativeNumber
        {
            get { return this.m_AlternativeNumber.GetString(); }
            set { this.m_AlternativeNumber.Value = value; }
        }

        public Int32 SeqCode
        {
            get { return this.m_SeqCode.GetInt32(); }
            set { this.m_SeqCode.Value = value; }
        }

        public Int32 Serial
        {
            get { return this.m_Serial.GetInt32(); }
            set { this.m_Serial.Value = value; }
        }

        public string SerieStrEdit
        {
            get { return this.m_SeriesStr.GetString(); }
            set { this.m_SeriesStr.Value = value; }
        }

        public string Model
        {
            get { return this.m_Model.GetString(); }
            set { this.m_Model.Value = value; }
        }
        public Int32 InstNum
        {
            get { return this.m_InstNum.GetInt32(); }
            set { this.m_InstNum.Value = value; }
        }

        public string UserName
        {
            get { return this.m_UserName.GetString(); }
            set { this.m_UserName.Value = value; }
        }

        public Int32 TypeDocumentId
        {
            get { return this.m_TypeDocumentId.GetInt32(); }
            private set { this.m_TypeDocumentId.Value = value; }
        }

        /// <summary>
        /// Typed view of TypeDocumentId, reading and writing the same column.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)this.m_TypeDocumentId.GetInt32(); }
            private set { this.m_TypeDocumentId.Value = value.To<int>(); }
        }

        public int CreatedBy
        {
            get { return this.m_CreatedBy.GetInt32(); }
            set { this.m_CreatedBy.Value = value; }
        }

        /// <summary>
        /// Typed view of CreatedBy; SetCreateByContractPlus is the shown caller.
        /// </summary>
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

        /// <summary>
        /// Typed view of ApprovalBy, set by SetApprovalByContractPlus when the payment is approved
        /// or rejected.
        /// </summary>
        public SourceApplicationEnum ApprovalByEnum
        {
            get { return (SourceApplicationEnum)ApprovalBy; }
            set { ApprovalBy = (int)value; }
        }

        public List<ContractGuaranteePaymentLine> Lines { get; set; }
        public List<Obberel.DI.B1.Documents.Installment> Installments { get; set; }

		/// <summary>
		/// Records one approver's decision and approves the whole payment once no step is left
		/// open. With no stored steps the given sequence is not touched and the payment is approved
		/// directly; this is the path the after-add handler uses with a blank sequence object.
		/// Update and Complete run only when no earlier step threw.
		/// </summary>
		public void Approve(User pUser, ContractGuaranteePaymentApprovalSequence pApprovalSequence)
		{
			using (TransManager trans = TransManager.GetTrans())
			{
				CheckIfStatusIsPendingApproval("Somente documentos pendentes de aprovação podem ser aprovados.".i18n());

				List<ContractGuaranteePaymentApprovalSequence> contractGuaranteePaymentApprovalSequencesList = this.GetApprovalSequences().ToList();

				if (!contractGuaranteePaymentApprovalSequencesList.IsEmpty())
					pApprovalSequence.Approve(pUser);

				// AllAreSequencesApproved runs its own query instead of reusing the list loaded
				// above; with three steps, the payment becomes Approved only when all three read
				// back as Approved.
				if (contractGuaranteePaymentApprovalSequencesList.IsEmpty() || AllAreSequencesApproved())
				{
					SetApproved();
					SetApprovalByContractPlus();
				}

				Update();
				trans.Complete();
			}
		}
		public void SetApproved()
        {
            StatusEnum = ContractStatusEnum.Approved;
        }

		private void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
		{
			if (!IsPendingApproval())
				throw new Exception(pMessageIfNotApproved);
		}

		/// <summary>
		/// Loads the steps again and tests them with TrueForAll, which returns true for an empty
		/// list.
		/// </summary>
		private bool AllAreSequencesApproved()
		{
			List<ContractGuaranteePaymentApprovalSequence> contractGuaranteePaymentApprovalSequencesList = this.GetApprovalSequences().ToList();

			return contractGuaranteePaymentApprovalSequencesList.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
		}

		/// <summary>
		/// All approval steps stored for this payment, matched on ContractGuaranteePaymentId equal
		/// to Id.
		/// </summary>
		public IEnumerable<ContractGuaranteePaymentApprovalSequence> GetApprovalSequences()
		{
			return DBContractOne.GetAll<ContractGuaranteePaymentApprovalSequence>(new KeyValuePair<string, object>(ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId, this.Id));
		}

		/// <summary>
		/// One rejection is final: whatever state the other steps are in, the payment becomes
		/// Disapproved, and ApprovalBy records ContractPlus. The reason is passed to the step only
		/// when steps exist.
		/// </summary>
		public void Disapprove(User pUser, string pReason, ContractGuaranteePaymentApprovalSequence pApprovalSequence)
		{
			using (TransManager trans = TransManager.GetTrans())
			{
				CheckIfStatusIsPendingApproval("Somente documentos pendentes de aprovação podem ser reprovados.".i18n());

				List<ContractGuaranteePaymentApprovalSequence> contractGuaranteePaymentApprovalSequencesList = this.GetApprovalSequences().ToList();

				//check if approval required
				if (!contractGuaranteePaymentApprovalSequencesList.IsEmpty())
					pApprovalSequence.Disapprove(pUser, pReason);

				SetDisaproved();
				SetApprovalByContractPlus();

				Update();
				trans.Complete();
			}
		}

		private void SetDisaproved()
		{
			StatusEnum = ContractStatusEnum.Disapproved;
		}

		/// <summary>
		/// The classification check runs before the transaction starts. Unlike Approve, no status
		/// is checked here: every stored approval step is cancelled, then the payment is marked
		/// Canceled and saved, all in one transaction.
		/// </summary>
		public void Cancel(IContractGuaranteePaymentService guaranteePaymentSaveService)
		{
			guaranteePaymentSaveService.ValidClassificationUser(ContractId);

			using (TransManager trans = TransManager.GetTrans())
			{
				List<ContractGuaranteePaymentApprovalSequence> contractGuaranteePaymentApprovalSequencesList = DBContractOne.GetAll<ContractGuaranteePaymentApprovalSequence>(new KeyValuePair<string, object>(ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId, this.Id));

				foreach (ContractGuaranteePaymentApprovalSequence contractGuaranteePaymentApprovalSequence in contractGuaranteePaymentApprovalSequencesList) contractGuaranteePaymentApprovalSequence.Cancel();

				SetCanceled();
				Update();

				trans.Complete();
			}
		}

		public void SetCanceled()
		{
			StatusEnum = ContractStatusEnum.Canceled;
		}


		/// <summary>
		/// Creates the business-one document for an approved payment. Both checks run before
		/// anything is written: status must be Approved and GroupCode must be non-zero. The new
		/// document's entry is stored in DocEntry before Update, so the saved row points to it. The
		/// inner ConnTrans commits first, then the outer scope is completed.
		/// </summary>
		public void PaymentProvisioning()
		{
			using (TransManager transManager = TransManager.GetTrans())
			{
				using (ConnTrans trans = new ConnTrans())
				{
					if (!IsApproved())
						throw new Exception("O Pagamento do Caução não foi aprovado.".i18n());

					if (this.GroupCode == 0) throw new Exception("A condição de pagamento é obrigatório.".i18n());

					ContractGuaranteePaymentSbo contractGuaranteePaymentSbo = new ContractGuaranteePaymentSbo(this);
					this.DocEntry = contractGuaranteePaymentSbo.Add();

					SetProvisioned();
					Update();

					trans.Commit();
				}
				transManager.Complete();
			}
		}

		/// <summary>
		/// Returns the company object kept in SboCompany.SboCompanyFromUi.
		/// </summary>
		public SAPbobsCOM.Company GetSboCompany()
		{
			return SboCompany.SboCompanyFromUi;
		}

		private void SetProvisioned()
		{
			StatusEnum = ContractStatusEnum.PaymentProvisioned;
		}


		/// <summary>
		/// Builds the listing: payments as T0 joined to contracts as T1 on T0.ContractId = T1.Id,
		/// plus the extra join fields from the query service. The caller's parameter lists are
		/// changed in place, as each gets the alias of its table. The result is ordered by payment
		/// Id, newest first, and each column caption is set to its field description.
		/// </summary>
		public DataTable GetByParam(List<QueryParam> dowPayQueryParams,
			List<QueryParam> contractQueryParams,
			string userName,
			IClassificationService classificationService,
			string searchValue = null)
		{
			//1º verificar se a licença do ContractPlus libera o treatamento de classificação do usuário
			ClassificationUserRestrictAccess classificationUserRestrictAccess = classificationService.GetClassificationUserRestrictAccess();

			// Blank instances used only for their column metadata when building the query.
			ContractGuaranteePayment guaranteePayment = DBContractOne.CreateObject<ContractGuaranteePayment>();
			TableQuery downPayQuery = new TableQuery(guaranteePayment, true, "T0");

			Contract contract = DBContractOne.CreateObject<Contract>();
			TableQuery contractQuery = new TableQuery(contract, false, "T1");

			downPayQuery.Fields.AddRange(ContractGuaranteePaymentQueryService.GetGuaranteeJoinFields());

			QueryParam contractFieldQuery = new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.ContractId]);
			// The column lookup uses the string "Id", which is also the contract table's key
			// column name.
			contractFieldQuery.Value1Column = new QueryParam(contract.Collumns[ContractGuaranteePayment.FieldsName.Id]);

			downPayQuery.Joins.Add(new Join(contractQuery, new WhereCollection(contractFieldQuery)));

			//caso a licença deve este disponível na condição que trata os parametros da classificação do usuário o join é adicionado na query
			if (classificationUserRestrictAccess.RestrictGuaranteeByClassification)
				classificationService.AddJoinRestrictAccessByClassification(downPayQuery, contract, userName);

			// Contract filters get the T1 alias so they refer to the joined contract table.
			if (!contractQueryParams.IsEmpty())
			{
				contractQueryParams.ForEach(c => c.AliasTableName = contractQuery.Alias);
				downPayQuery.Where.AddRange(contractQueryParams);
			}

			//atribuindo o alias da table ao parametro, para que seja possível concatenar uma query com Join
			if (!dowPayQueryParams.IsEmpty())
			{
				dowPayQueryParams.ForEach(c => c.AliasTableName = downPayQuery.Alias);

				downPayQuery.Where.AddRange(dowPayQueryParams);
			}

			// The free-text search is added as its own where group, apart from the parameter
			// filters.
			if (!string.IsNullOrEmpty(searchValue))
				downPayQuery.Wheres.Add(GetSearchWheres(guaranteePayment, downPayQuery.Alias,
					contract, contractQuery.Alias, searchValue));

			downPayQuery.OrderBy.Add(new OrderBy(new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id]), eOrder.DESC));
			// The generator returns the SQL text and the field list that goes with its parameters.
			Tuple<string, List<TableAdapterField>> SelectStatmentWithParameters = SqlDialectFactory.Generator.GetSelectStatment(downPayQuery);

			DataTable guaranteePaymentDataReader = Connection.Instance.SqlServerQuery(SelectStatmentWithParameters.Item1, SelectStatmentWithParameters.Item2);

			//set description in columns fields
			foreach (TableAdapterField field in downPayQuery.Fields)
				guaranteePaymentDataReader.Columns[field.Name].Caption = field.Description;

			return guaranteePaymentDataReader;
		}

		/// <summary>
		/// Search terms for free text: contract card code, card name, card foreign name, comments
		/// and alternate number are tested with Contains. A numeric input such as "123" also adds
		/// exact matches on contract Id 123 and payment Id 123; "12a" adds only the text terms.
		/// </summary>
		private static WhereCollection GetSearchWheres(ContractGuaranteePayment guaranteePay,
			string guaranteeAlias, Contract contract,
			string contractAlias,
			string searchValue)
		{

			WhereCollection whereCollection = new WhereCollection()
			{
				new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Contains, searchValue) { AliasTableName = contractAlias},
				new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Contains, searchValue) { AliasTableName = contractAlias},
				new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Contains, searchValue) { AliasTableName = contractAlias},
				new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Contains, searchValue){ AliasTableName = contractAlias},
				new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Contains, searchValue) { AliasTableName = contractAlias}
			};

			if (Int32.TryParse(searchValue, out int searchValueInt32))
			{
				whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Equal, searchValueInt32) { AliasTableName = contractAlias });
				whereCollection.Add(new QueryParam(guaranteePay.Collumns[ContractGuaranteePayment.FieldsName.Id], eCondition.Equal, searchValueInt32) { AliasTableName = guaranteeAlias });
			}

			// The group is marked OR while each item carries AND; the SQL generator decides how
			// these combine.
			whereCollection.Relation = eRelationship.OR;
			whereCollection.ForEach(c => c.Relationship = eRelationship.AND);

			return whereCollection;
		}


		public bool IsPendingApproval()
		{
			return this.StatusEnum == ContractStatusEnum.PendingApproval;
		}

		public bool IsApproved()
		{
			return this.StatusEnum == ContractStatusEnum.Approved;
		}

		public bool IsProvisioned()
		{
			return this.StatusEnum == ContractStatusEnum.PaymentProvisioned;
		}

		/// <summary>
		/// Throws unless the given contract reports itself finalized.
		/// </summary>
		private static void CheckIfContractFinalized(Contract contract)
		{
			if (!contract.IsFinalized())
				throw new Exception("Para gerar o pagamento do caução o contrato deve estar finalizado.".i18n());
		}

		/// <summary>
		/// Resets the status to pending approval and inserts the row, so the add hooks run:
		/// defaults, checks, then approval step creation or auto-approval.
		/// </summary>
		public void GuaranteeProvisioning()
		{
			StatusEnum = ContractStatusEnum.PendingApproval;

			Add();
		}

		/// <summary>
		/// Reads the approval steps configured for the guarantee payment place. If there are any,
		/// they are copied for this payment and it stays pending. If there are none, the current
		/// connection user approves it at once through Approve; no steps are stored for this Id in
		/// that case, so the blank sequence object is never called.
		/// </summary>
		void CreateApprovalSequenceOrApprove()
		{
			List<ApprovalSequence> approvalSequenceList = DBContractOne.GetAll<ApprovalSequence>(new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ((int)ApprovalPlaceEnum.GuaranteePayment).To<int>()));

			//se não existir seqência de aprovação será aprovado
			if (!approvalSequenceList.IsEmpty())
				CreateApprovalSequence(approvalSequenceList);
			else
			{
				User user = B1Helper.GetUser(Connection.Instance.ConnectionParameter.UserName, Connection.Instance.ConnectionParameter.CompanyDb);
				ContractGuaranteePaymentApprovalSequence contractGuaranteePaymentApprovalSequence = DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
				this.Approve(user, contractGuaranteePaymentApprovalSequence);
			}
		}

		/// <summary>
		/// Each configured step is copied in ascending SeqId order, linked to this payment's Id,
		/// and all copies are saved in one SaveLines call. This needs Id, which is why it runs only
		/// from the after-add handler.
		/// </summary>
		void CreateApprovalSequence(List<ApprovalSequence> approvalSequenceList)
		{
			List<ContractGuaranteePaymentApprovalSequence> contractGuaranteePaymentApprovalSequenceList = new List<ContractGuaranteePaymentApprovalSequence>();

			foreach (ApprovalSequence approvalSequence in approvalSequenceList.OrderBy(c => c.SeqId))
			{
				ContractGuaranteePaymentApprovalSequence contractGuaranteePaymentApprovalSequence = DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
				contractGuaranteePaymentApprovalSequence.FillBySequence(approvalSequence);
				contractGuaranteePaymentApprovalSequence.ContractGuaranteePaymentId = this.Id;
				contractGuaranteePaymentApprovalSequenceList.Add(contractGuaranteePaymentApprovalSequence);
			}

			DBContractOne.SaveLines(contractGuaranteePaymentApprovalSequenceList);
		}

		public void SetCreateByContractPlus()
		{
			this.CreatedByEnum = SourceApplicationEnum.ContractPlus;
		}

		public void SetApprovalByContractPlus()
		{
			this.ApprovalByEnum = SourceApplicationEnum.ContractPlus;
		}

		/// <summary>
		/// Table name built from "ContractGuaranteePayment" by Prefix.DefaultTableName.
		/// </summary>
		public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractGuaranteePayment");
        }

        /// <summary>
        /// Column names; the field declarations and the query code look columns up by these
        /// strings.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string StatusId = "StatusId";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Comments = "Comments";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string GroupCode = "GroupCode";
            public static readonly string PayMethCod = "PayMethCod";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string AlternativeNumber = "AlternativeNumber";
            public static readonly string Model = "Model";
            public static readonly string SeqCode = "SeqCode";
            public static readonly string Serial = "Serial";
            public static readonly string SeriesStr = "SeriesStr";
            public static readonly string InstNum = "InstNum";
            public static readonly string UserName = "UserName";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
        }

        /// <summary>
        /// Localized captions; GetByParam copies them into the result columns' captions.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº do Pagamento".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string DocEntry = "Nº do Documento".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DocTotal = "Total".i18n();
            public static readonly string Comments = "Observação".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string DateUpdate = "Data de Atualização".i18n();
            public static readonly string GroupCode = "Condição".i18n();
            public static readonly string PayMethCod = "Meio de Pagamento".i18n();
            public static readonly string CardCode = "Código Parceiro".i18n();
            public static readonly string CardName = "Nome Parceiro".i18n();
            public static readonly string AlternativeNumber = "Número Alternativo".i18n();
            public static readonly string Model = "Modelo Nota Fiscal".i18n();
            public static readonly string SeqCode = "Código da Nota Fiscal".i18n();
            public static readonly string Serial = "Nº da Nota Fiscal".i18n();
            public static readonly string SeriesStr = "Nº de Série da Nota".i18n();
            public static readonly string InstNum = "Nº de parcelas".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string TypeDocumentId = "Tipo de Documento".i18n();
            public static readonly string CreatedBy = "Criado por".i18n();
            public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
        }
    }
}
