/*
 * Models a contract disagreement as a table-backed record with child lines and documents, and
 * takes it from creation through approval, disapproval or correction while adjusting the parent
 * contract, its line balances and its installments. FillByContract builds the lines from the
 * contract's eligible lines and reports progress through three events. The handlers registered in
 * the constructor check the date and total before each save, then store lines and documents under
 * the record's Id. After an add they deduct balances and either create approval rows or update the
 * contract straight away. Approve, Disapprove and CorrectionRequest each run inside a "default"
 * transaction and move StatusEnum, which has a private setter; Disapprove and CorrectionRequest
 * also restore balances and reopen installments.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Disagreement.Events;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using ContractOne.Domain.Measurements.Exceptions;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts
{
    public class DisagreementContract : TableAdapter
    {
        #region Events
        /// <summary>
        /// Raised once for each contract line that FillByContract turns into a disagreement line,
        /// with that line and a progress percentage.
        /// </summary>
        public event OnFillLinesHandle OnFillLines;

        /// <summary>
        /// Raised once at the start of FillByContract, with no line and zero percent, before any
        /// contract lines are read.
        /// </summary>
        public event OnFillLinesHandle OnStartFillLines;

        /// <summary>
        /// Raised once after FillByContract has walked every contract line, again with no line and
        /// zero percent.
        /// </summary>
        public event OnFillLinesHandle OnEndFillLines;
        #endregion

        #region Properties
        /// <summary>
        /// When true, adding the record updates the contract at once instead of creating approval
        /// rows; it is not a stored column.
        /// </summary>
        public bool NotGenerateApprovalSequence { get; set; }

        #endregion

        #region Variables

        /// <summary>
        /// Primary key field; it is the only field here built with the extra numeric and boolean
        /// arguments, which are passed through as they stand.
        /// </summary>
        private TableAdapterField m_id = new TableAdapterField(
                  FieldsName.Id,
                  FieldsDescription.Id,
                  DbType.Int32,
                  11, 0, true, true);

        /// <summary>
        /// Holds a contract status snapshot read through ContractStatusEnum; it is separate from
        /// m_StatusId, which holds the disagreement's own status.
        /// </summary>
        private TableAdapterField m_ContractStatusId = new TableAdapterField(
        FieldsName.ContractStatusId,
        FieldsDescription.ContractStatusId,
        DbType.Int32);

        private TableAdapterField m_ContractId = new TableAdapterField(
        FieldsName.ContractId,
        FieldsDescription.ContractId,
        DbType.Int32);

        private TableAdapterField m_CompanyId = new TableAdapterField(
        FieldsName.CompanyId,
        FieldsDescription.CompanyId,
        DbType.Int32);

        /// <summary>
        /// Fields built with a number instead of a DbType, like this one, back the string
        /// properties.
        /// </summary>
        private TableAdapterField m_CardCode = new TableAdapterField(
        FieldsName.CardCode,
        FieldsDescription.CardCode,
        15);

        private TableAdapterField m_CardName = new TableAdapterField(
   FieldsName.CardName,
   FieldsDescription.CardName,
   200);

        private TableAdapterField m_SequenceNumber = new TableAdapterField(
        FieldsName.SequenceNumber,
        FieldsDescription.SequenceNumber,
        DbType.Int32);

        /// <summary>
        /// Stores the disagreement's own status; StatusEnum and every status check in this class
        /// read it.
        /// </summary>
        private TableAdapterField m_StatusId = new TableAdapterField(
        FieldsName.StatusId,
        FieldsDescription.StatusId,
        DbType.Int32);

        private TableAdapterField m_dateAdd = new TableAdapterField(
        FieldsName.DateAdd,
        FieldsDescription.DateAdd,
        DbType.DateTime);

        private TableAdapterField m_DateCreate = new TableAdapterField(
                FieldsName.DateCreate,
                FieldsDescription.DateCreate,
                DbType.DateTime);

        private TableAdapterField m_userName = new TableAdapterField(
                FieldsName.UserName,
                FieldsDescription.UserName,
                50);

        private TableAdapterField m_comments = new TableAdapterField(
                FieldsName.Comments,
                FieldsDescription.Comments,
                300);

        /// <summary>
        /// Stores the disagreement kind (partial, total or conclusion) that decides how the
        /// contract is changed on approval.
        /// </summary>
        private TableAdapterField m_typeId = new TableAdapterField(
        FieldsName.TypeId,
        FieldsDescription.TypeId,
        DbType.Int32);

        /// <summary>
        /// Recomputed before every save as the sum of the lines' BalanceDisCont, so any value
        /// assigned by hand is overwritten.
        /// </summary>
        private TableAdapterField m_DocTotal = new TableAdapterField(
        FieldsName.DocTotal,
        FieldsDescription.DocTotal,
        DbType.Decimal);

        private TableAdapterField m_AlternateNumber = new TableAdapterField(
        FieldsName.AlternateNumber,
        FieldsDescription.AlternateNumber,
        100);

        /// <summary>
        /// Shared by TypeDocumentId and ObjetcTypeDocumentEnum, which are two views of the same
        /// column.
        /// </summary>
        private TableAdapterField m_TypeDocumentId = new TableAdapterField(
        FieldsName.TypeDocumentId,
        FieldsDescription.TypeDocumentId,
        DbType.Int32);

        private readonly TableAdapterField m_CreatedBy = new TableAdapterField(
        FieldsName.CreatedBy,
        FieldsDescription.CreatedBy,
        DbType.Int32);

        private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(
        FieldsName.ApprovalBy,
        FieldsDescription.ApprovalBy,
        DbType.Int32);

        private readonly TableAdapterField m_DefaultReasonToCreate = new TableAdapterField(
        FieldsName.DefaultReasonToCreate,
        FieldsDescription.DefaultReasonToCreate,
        DbType.Int32);

        private readonly TableAdapterField m_CreatedByContractModification = new TableAdapterField(
    FieldsName.CreatedByContractModification,
    FieldsDescription.CreatedByContractModification,
    DbType.Boolean);

        private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(
         FieldsName.ContractTypeId,
         FieldsDescription.ContractTypeId,
         DbType.Int32);

        #endregion

        #region Constructor
        /// <summary>
        /// Starts with empty line and document lists so the save handlers can iterate them before
        /// any load. Both dates come from the database server clock, not the local machine.
        /// </summary>
        public DisagreementContract() : base(Definition.TableName, true)
        {
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.DisagreementContract;
            Lines = new List<DisagreementContractLine>();
            Documents = new List<DisagreementContractDocument>();
            // Adds and updates share the save logic: the add handlers call the save handlers and
            // then do extra work.
            OnAfterAdd += DisagreementContract_OnAfterAdd;
            OnAfterUpdate += DisagreementContract_OnAfterSave;
            OnAfterSelect += DisagreementContract_OnAfterSelect;
            OnBeforeAdd += DisagreementContract_OnBeforeAdd;
            OnBeforeUpdate += DisagreementContract_OnBeforeSave;
            DateAdd = DataBaseAdapter.GetServerDate();
            DateCreate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }
        #endregion

        #region Events


        /// <summary>
        /// Runs before an insert. It loads the parent contract, stamps the record as created by
        /// ContractPlus, rejects contracts that are not approved or active, and then applies the
        /// same date and total checks as an update.
        /// </summary>
        private void DisagreementContract_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            var contract = new ContractQuery().GetContractById(ContractId);

            SetCreateByContractPlus();
            ValidContractStatus(contract);

            DisagreementContract_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Shared pre-save check. DateAdd must fall between the contract's DateAdd and today's
        /// server date, both ends inclusive and compared by date only. For example, with a contract
        /// added on the 10th and today the 20th, the 10th and the 20th pass but the 9th or the 21st
        /// throws.
        /// </summary>
        private void DisagreementContract_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {

            var contrato = new ContractQuery().GetContractById(ContractId);

            var t = DataBaseAdapter.GetServerDate();
            if (DateAdd.Date < contrato.DateAdd.Date || DateAdd.Date > t.Date)
                throw new Exception(i18n("Data inválida para o Distrato"));

            // Sums the disagreed value of every line, including lines that may be marked for
            // deletion.
            DocTotal = Lines.Sum(x => x.BalanceDisCont);
        }

        /// <summary>
        /// Post-insert sequence. It saves children first, because they need the Id just assigned,
        /// then deducts balances, then sets up approval, and finally runs the user validations for
        /// the Add transaction.
        /// </summary>
        private void DisagreementContract_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            DisagreementContract_OnAfterSave(Sender, e);
            DeductedBalanceDisagrement();
            CreateApprovalSequenceOrApprove();

            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Disagreement, Id, UserValidation.TransactionType.Add);
        }

        /// <summary>
        /// After a select, it reloads the lines from the database by DisagreementContractId,
        /// refreshes each one by key and then loads each line's own children. Documents are not
        /// loaded here; FillDocuments must be called for them.
        /// </summary>
        private void DisagreementContract_OnAfterSelect(object Sender, TableAdapterEventArgs e)
        {

            Lines = new List<DisagreementContractLine>(Factory.DBContractOne.GetAll<DisagreementContractLine>(
                new KeyValuePair<string, object>(DisagreementContractLine.FieldsName.DisagreementContractId, Id)));
            Lines.ToList().ForEach(c => c.GetByKey());
            Lines.ForEach(c => c.FillLines());
        }

        /// <summary>
        /// Loads the documents on demand by this record's Id and then their attachments; it needs
        /// Id to be set already.
        /// </summary>
        public void FillDocuments()
        {
            Documents = Factory.DBContractOne.GetAll<DisagreementContractDocument>(new KeyValuePair<string, object>(DisagreementContractDocument.FieldsName.DisagreementContractId, Id));
            Documents.ForEach(c => c.FillAttachments());
        }


        /// <summary>
        /// Once the record is Approved, its lines and documents are not written again. Approve and
        /// ApproveWhileAdding set Approved before calling Update, so their Update saves only the
        /// header.
        /// </summary>
        private void DisagreementContract_OnAfterSave(object Sender, TableAdapterEventArgs e)
        {
            if (StatusEnum == ContractStatusEnum.Approved) return;

            // Stamps the parent Id on every child before saving, because new children made in
            // FillByContract have no parent Id yet.
            Lines.ToList().ForEach(c => c.DisagreementContractId = Id);
            SaveLines(Lines);

            Documents.ForEach(c => c.DisagreementContractId = Id);
            SaveLines(Documents);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Has the same effect as SetPendingAprovation.
        /// </summary>
        public void SetStatusPendingApproval()
        {
            StatusEnum = ContractStatusEnum.PendingApproval;
        }
        #endregion

        #region Properties
        public int Id
        {
            get { return m_id.GetInt32(); }
            set { m_id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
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

        public int SequenceNumber
        {
            get { return m_SequenceNumber.GetInt32(); }
            set { m_SequenceNumber.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        public ContractStatusEnum StatusEnum
        {
            // Plain casts between the stored int and the enum. The setter is private, so status
            // changes go only through this class's methods.
            get { return (ContractStatusEnum)StatusId; }
            private set { StatusId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return m_dateAdd.GetDateTime(); }
            set { m_dateAdd.Value = value; }
        }

        public DateTime DateCreate
        {
            get { return m_DateCreate.GetDateTime(); }
            set { m_DateCreate.Value = value; }
        }

        public string UserName
        {
            get { return m_userName.GetString(); }
            set { m_userName.Value = value; }
        }

        public string Comments
        {
            get { return m_comments.GetString(); }
            set { m_comments.Value = value; }
        }

        public int TypeId
        {
            get { return m_typeId.GetInt32(); }
            set { m_typeId.Value = value; }
        }

        public DisagreementContractTypeEnum TypeEnum
        {
            get { return (DisagreementContractTypeEnum)TypeId; }
            set { TypeId = value.To<int>(); }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public string AlternateNumber
        {
            get { return m_AlternateNumber.GetString(); }
            set { m_AlternateNumber.Value = value; }
        }

        public int ContractStatusId
        {
            get { return m_ContractStatusId.GetInt32(); }
            private set { m_ContractStatusId.Value = value; }
        }

        public int TypeDocumentId
        {
            get { return m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value; }
        }

        /// <summary>
        /// Second view of the document-type column. The constructor sets it to
        /// DisagreementContract, so TypeDocumentId reads that enum's int value.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value.To<int>(); }
        }

        public bool IsStatusPendingApproval() => StatusEnum == ContractStatusEnum.PendingApproval;

        #endregion

        public void SetStatusApproved()
        {
            StatusEnum = ContractStatusEnum.Approved;
        }

        /// <summary>
        /// Reads and writes ContractStatusId, not StatusId; only SetStatus assigns it.
        /// </summary>
        public ContractStatusEnum ContractStatusEnum
        {
            get { return (ContractStatusEnum)ContractStatusId; }
            private set { ContractStatusId = value.To<int>(); }
        }

        public int CreatedBy
        {
            get { return m_CreatedBy.GetInt32(); }
            set { m_CreatedBy.Value = value; }
        }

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

        public SourceApplicationEnum ApprovalByEnum
        {
            get { return (SourceApplicationEnum)ApprovalBy; }
            set { ApprovalBy = (int)value; }
        }

        public int DefaultReasonToCreate
        {
            get { return m_DefaultReasonToCreate.GetInt32(); }
            set { m_DefaultReasonToCreate.Value = value; }
        }

        /// <summary>
        /// Can be set to true only by SetPendingAprovationAndEnableContractModification.
        /// </summary>
        public bool CreatedByContractModification
        {
            get { return m_CreatedByContractModification.GetBoolean(); }
            private set { m_CreatedByContractModification.Value = value; }
        }

        public int ContractTypeId
        {
            get { return m_ContractTypeId.GetInt32(); }
            set { m_ContractTypeId.Value = value; }
        }
        public ContractTypeEnum ContractTypeEnum
        {
            get { return (ContractTypeEnum)ContractTypeId; }
            set { ContractTypeId = value.To<int>(); }
        }

        public List<DisagreementContractLine> Lines { get; set; }

        public List<DisagreementContractDocument> Documents { get; set; }

        /// <summary>
        /// Builds a new partial disagreement from a contract. It throws if the contract already has
        /// a disagreement pending approval or correction, copies the header data, and keeps an
        /// existing SequenceNumber or computes the next one. It then clears Lines and rebuilds them
        /// from contract lines that can still be disagreed, marking each one INSERTED.
        /// </summary>
        public void FillByContract(Contract pContract)
        {

            CheckIfExistsDisagreements(pContract);

            ContractId = pContract.Id;
            CardCode = pContract.CardCode;
            CardName = pContract.CardName;
            CompanyId = pContract.CompanyId;
            AlternateNumber = pContract.AlternateNumber;
            Comments = string.Empty;
            SetTypeParcial();
            StatusEnum = ContractStatusEnum.PendingApproval;

            // A SequenceNumber that is already set is kept, so calling this again on the same
            // object does not renumber it.
            if (SequenceNumber == 0)
                SetSequenceNumber();

            Lines.Clear();

            SetOnStartFillLinesEvent();

            var contractLines = new ContractQuery().GetContractLinesByContractId(pContract.Id);

            foreach (var aContractLine in contractLines)
            {
                if (CannotCreateDisagreementToLine(aContractLine))
                    continue;

                var disContLine = Factory.DBContractOne.CreateObject<DisagreementContractLine>();

                // Progress is measured against all contract lines, skipped ones included. With 4
                // lines, the third one reports 3*100/4 = 75; if the last line is skipped, 100 is
                // never reported.
                int index = contractLines.IndexOf(aContractLine) + 1;
                int percent = index * 100 / contractLines.Count();
                SetOnFillLinesEvent(aContractLine, percent);

                disContLine.FillByContractLine(aContractLine, pContract);
                disContLine.StateRecord = eState.INSERTED;
                Lines.Add(disContLine);
            }

            SetEndFillLines();
        }
        /// <summary>
        /// A line is excluded when it was already disagreed as Total or Conclusion, or when it has
        /// no balance left and is not billed by calculation. Lines billed by calculation with no
        /// balance stay eligible.
        /// </summary>
        private bool CannotCreateDisagreementToLine(ContractLine contractLine)
        {
            bool cannotCreateDisagreement = DisagreementContractTypeEnum.Total.Equals(contractLine.DisagreedStatusEnum) ||
                                            DisagreementContractTypeEnum.Conclusion.Equals(contractLine.DisagreedStatusEnum) ||
                                            (!contractLine.HasBalance() &&
                                             !contractLine.IsBillingByCalculation());
            return cannotCreateDisagreement;
        }

        /// <summary>
        /// Only the start event is copied to a local before its null check; the other two read the
        /// event field directly.
        /// </summary>
        private void SetEndFillLines()
        {
            if (OnEndFillLines != null)
                OnEndFillLines(this, new FillLinesArgs(null, 0));
        }

        private void SetOnStartFillLinesEvent()
        {
            var handleOnStartFillLines = OnStartFillLines;
            if (handleOnStartFillLines != null)
                handleOnStartFillLines(this, new FillLinesArgs(null, 0));
        }

        private void SetOnFillLinesEvent(ContractLine contractLine, int percent)
        {
            if (OnFillLines != null)
                OnFillLines(this, new FillLinesArgs(contractLine, percent));
        }

        private void CheckIfExistsDisagreements(Contract pContract)
        {
            if (HasDisagreementContractPending(pContract))
                throw new Exception(i18n("Contrato Nº {0} está em processo de distrato", pContract.Id));
        }

        /// <summary>
        /// Queries records for the given contract whose status is PendingApproval or
        /// PendingCorrection. The second status parameter carries an Or relationship inside its own
        /// where group, which is joined to the contract filter. Only the number of matches is used.
        /// The current instance runs the query, and any record it finds counts, including this one
        /// if it is already stored with one of those statuses.
        /// </summary>
        public bool HasDisagreementContractPending(Contract pContract)
        {
            var disContract = Factory.DBContractOne.CreateObject<DisagreementContract>();
            var query = new TableQuery(disContract, false);
            query.Where.Add(new QueryParam(m_ContractId, pContract.Id));

            query.Wheres.Add(new WhereCollection()
            {
                new QueryParam(m_StatusId, ContractStatusEnum.PendingApproval.To<int>()),
                new QueryParam(m_StatusId, ContractStatusEnum.PendingCorrection.To<int>()) { Relationship = Obberel.DI.eRelationship.Or },
            });
            var result = base.FillCollection<DisagreementContract>(query);

            return result.Count > 0;
        }

        /// <summary>
        /// Numbers disagreements within one contract: it takes the highest SequenceNumber among the
        /// stored records for ContractId and adds one. With no records the result is 1; with stored
        /// numbers 1 and 3 it is 4. ContractId must be set first.
        /// </summary>
        public void SetSequenceNumber()
        {
            var disagreements = Factory.DBContractOne.GetAll<DisagreementContract>(new KeyValuePair<string, object>(FieldsName.ContractId, ContractId));

            this.SequenceNumber = disagreements.IsEmpty() ? 0 : disagreements.Max(c => c.SequenceNumber);
            this.SequenceNumber++;
        }

        /// <summary>
        /// Reads the stored approval rows of this disagreement by Id; each call goes back to the
        /// database.
        /// </summary>
        public IEnumerable<DisagreementContractApproval> GetApprovalSequencesDisagreement()
        {
            return Factory.DBContractOne.GetAll<DisagreementContractApproval>(new KeyValuePair<string, object>(DisagreementContractApproval.FieldsName.DisagreementContractId, Id));
        }

        /// <summary>
        /// Copies every approval sequence configured for the disagreement place into approval rows
        /// linked to this record, in SeqId order, and saves them together. If none are configured,
        /// an empty list is saved and Approve(User, ...) later approves at once.
        /// </summary>
        private void CreateApprovalSequenceIfExists()
        {
            List<ApprovalSequence> approvalSequenceList = GetAllAproveSequences();
            var approvalsForSave = new List<DisagreementContractApproval>();

            foreach (var aApprovalSequence in approvalSequenceList.OrderBy(c => c.SeqId))
            {
                var approvalSequence = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();
                approvalSequence.FillBySequence(aApprovalSequence);
                approvalSequence.DisagreementContractId = Id;
                approvalsForSave.Add(approvalSequence);
            }
            Factory.DBContractOne.SaveLines<DisagreementContractApproval>(approvalsForSave);
        }

        public bool IsPendingApproval()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }

        public bool IsPendingCorrection()
        {
            return StatusEnum == ContractStatusEnum.PendingCorrection;
        }

        public void SetCanceledStatus()
        {
            StatusEnum = ContractStatusEnum.Canceled;
        }

        public void SetPendingAprovation()
        {
            StatusEnum = ContractStatusEnum.PendingApproval;
        }
        public bool IsApproved()
        {
            return StatusEnum == ContractStatusEnum.Approved;
        }

        public bool IsCanceled()
        {
            return StatusEnum == ContractStatusEnum.Canceled;
        }

        public bool IsDisaproved()
        {
            return StatusEnum == ContractStatusEnum.Disapproved;
        }
        /// <summary>
        /// Re-reads the approval rows from storage, so its result depends on what has already been
        /// written for the row just approved. TrueForAll returns true for an empty list.
        /// </summary>
        bool AllAreSequencesApproved()
        {
            var contractApprovalSequences = GetApprovalSequencesDisagreement().ToList();
            return contractApprovalSequences.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
        }

        void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
        {
            if (!IsPendingApproval())
                throw new Exception(pMessageIfNotApproved);
        }

        /// <summary>
        /// For each line that counts as a disagreement, it checks that the contract line has enough
        /// balance and then deducts it. A failed check throws before that line's deduction, but
        /// deductions already made for earlier lines are not undone here.
        /// </summary>
        private void DeductedBalanceDisagreementContLine()
        {
            foreach (var disagreementLine in Lines.Where(c => c.IsDisagreement()))
            {
                ContractLineBalance.CheckifExistsEnoughBalance(disagreementLine);
                ContractLineBalance.Deducted(disagreementLine);
            }
        }

        /// <summary>
        /// Recomputes the contract balance from scratch as the sum of AmountIn minus AmountOut over
        /// its line balance entries, then updates the contract. For example, entries of 1000/400
        /// and 200/0 give 800.
        /// </summary>
        private void DeductedBalanceOfContract()
        {
            var contract = Factory.DBContractOne.GetByKey<Contract>(ContractId);
            contract.Balance = ContractLineBalanceQuery.GetContracLineBalances(ContractId).Sum(c => c.AmountIn - c.AmountOut);
            contract.Update();
        }

        /// <summary>
        /// Applies the approved disagreement to the contract. Line disagreement statuses are always
        /// updated first; the contract header changes only in the two branches below. Otherwise the
        /// method changes only the in-memory contract lines and issues no contract Update.
        /// </summary>
        public void UpdateStatusContractByTypeOfContract(Contract contract)
        {
            var setting = Setting.GetSetting();
            UpdateStatusLineDisagreement(contract, TypeEnum);

            // Conclusion branch: taken only when the contract closes at zero balance or the global
            // setting asks to close on conclusion. The contract must end up closed, or the method
            // throws.
            if (IsStatusConclusion() && (contract.CloseWhenBalanceIsZero || setting.CloseCntWhenAddConclusionDisag)) // Conclusão
            {
                contract.CloseContractIfNotPending(false);
                if (!contract.IsClosed())
                    throw new Exception(i18n("Houve algum erro com o saldo do contrato e o mesmo não foi encerrado."));

                contract.SetProductsAvailable();
                AlterContractConclusion(contract);
                contract.Update();
            }
            else if (IsStatusTotal() || (IsPartial() && contract.AllAreLinesFinalized() && contract.AllCalculationsAreDisagreementTotalOrConclusion()))
            {
                // The contract status is switched to disagreement for Total, or for Partial only
                // when no line has quantity left and the setting does not forbid it. The
                // conclusion date and the Update still run in either case.
                if (IsStatusTotal() || (IsPartial() && contract.AllLinesWithoutQuantity()
                    && !setting.NotChangeContractStatusWhenAddPartialDisag))
                {
                    contract.UpdateStatusDisagreement();
                }
                AlterContractConclusion(contract);
                contract.Update();
            }
        }

        /// <summary>
        /// For Total and Conclusion every line is used. For Partial it uses the lines with a value
        /// to disagree, plus calculation-billed lines not already in that list, matched by Id so
        /// that none is added twice.
        /// </summary>
        private void UpdateStatusLineDisagreement(Contract contract, DisagreementContractTypeEnum status)
        {
            var lines = GetDisagreementLines();
            if (IsPartial())
            {
                lines = GetDisagreementLinesPartial();
                var disContractLine = GetDisagreementLinesPartialByCalculation();

                var linesDis = disContractLine.Where(c => !lines.Any(x => x.Id.Equals(c.Id))).ToList();
                lines.AddRange(linesDis);
            }

            UpdateLinesContract(lines, contract, status);
        }

        /// <summary>
        /// Marks the matching contract lines with a disagreement status. For Partial, each line is
        /// judged on its own: a line left with no balance is marked Total and any other line
        /// Parcial. For other kinds, the status passed in is used for every line.
        /// </summary>
        private void UpdateLinesContract(List<DisagreementContractLine> lines, Contract contract, DisagreementContractTypeEnum status)
        {
            foreach (var disagreementLine in lines)
            {
                switch (TypeEnum)
                {
                    case DisagreementContractTypeEnum.Parcial:
                        {
                            if (disagreementLine.NoBalanceToLine()) status = DisagreementContractTypeEnum.Total;
                            else status = TypeEnum;

                            break;
                        }
                }
                // Matches by ContractLineId; a disagreement line with no matching contract line
                // changes nothing.
                contract.Lines.Where(c => c.Id == disagreementLine.ContractLineId).ToList().ForEach(cc => cc.UpdateDisagreementLine(status));
            }
        }

        private List<DisagreementContractLine> GetDisagreementLinesPartial()
        {
            return Lines.FindAll(c => c.HasValueToDisagreement());
        }

        private List<DisagreementContractLine> GetDisagreementLinesPartialByCalculation()
        {
            return Lines.Where(c => c.IsBillingByCalculation()).ToList();
        }

        public bool IsStatusTotal()
        {
            return TypeEnum == DisagreementContractTypeEnum.Total;
        }

        public bool IsStatusConclusion()
        {
            return TypeEnum == DisagreementContractTypeEnum.Conclusion;
        }

        List<DisagreementContractLine> GetDisagreementLines()
        {
            return Lines;
        }

        /// <summary>
        /// Approves in one transaction without approval rows: contract update, installment closing,
        /// then Approved status and a header-only Update, since the save handler skips children
        /// once approved.
        /// </summary>
        private void ApproveWhileAdding()
        {
            using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                var contract = Factory.DBContractOne.GetByKey<Contract>(ContractId, i18n("Contrato"));

                UpdateStatusContractByTypeOfContract(contract);

                CloseInstallmentIfNeeded();

                StatusEnum = ContractStatusEnum.Approved;

                Update();

                trans.Complete();
            }
        }

        /// <summary>
        /// Aprova a sequencia de aprovação do distrato
        /// </summary>
        public void Approve(User pUser, DisagreementContractApproval pContractApprovalSequence)
        {
            using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                CheckIfStatusIsPendingApproval(i18n("Somente documentos pendentes de aprovação podem ser aprovados."));
                var contractApprovalSequences = GetApprovalSequencesDisagreement().ToList();

                // With no approval rows the passed row is ignored, so it may be null in that case.
                if (!contractApprovalSequences.IsEmpty()) pContractApprovalSequence.Approve(pUser);

                if (contractApprovalSequences.IsEmpty() || AllAreSequencesApproved())
                {
                    Approve();
                }

                trans.Complete();
            }
        }

        /// <summary>
        /// Aprova o distrato e atualiza o contrato
        /// </summary>
        public void Approve()
        {
            var contract = Factory.DBContractOne.GetByKey<Contract>(ContractId, i18n("Contrato"));

            UpdateStatusContractByTypeOfContract(contract);

            StatusEnum = ContractStatusEnum.Approved;

            SetApprovalByContractPlus();

            Update();
        }

        /// <summary>
        /// Sets the contract's conclusion date to this record's DateAdd when the disagreement is
        /// Total or every line has a zero BalanceDisContTotal. With no lines at all, All returns
        /// true and the date is set.
        /// </summary>
        private void AlterContractConclusion(Contract contract)
        {
            bool lineIsConclusion = Lines.All(c => c.BalanceDisContTotal == 0);

            if (TypeEnum == DisagreementContractTypeEnum.Total || lineIsConclusion)
                contract.DateConclusion = this.DateAdd;
        }

        /// <summary>
        /// Applies the installment values chosen in each line billed by contract or by line value,
        /// skipping lines marked for deletion. An installment is closed when its new value is zero
        /// or equal to its current total, for example 500 to 500 or 500 to 0. Any other value, such
        /// as 500 to 300, becomes the new total.
        /// </summary>
        private void CloseInstallmentIfNeeded(bool isPendingCorrection = false)
        {
            var lines = Lines.Where(c => c.StateRecord != eState.TO_DELETE);
            foreach (var line in lines.Where(c => c.IsBillingByContract() || c.IsBillingByLineValue()))
            {
                // The reload is skipped during correction so the installment values just edited in
                // memory are used instead of the stored ones.
                if (!isPendingCorrection) line.FillLines();

                var installments = line.Installments.Where(c => c.StateRecord != eState.TO_DELETE);
                foreach (var aDisagreeInstallments in installments)
                {
                    var installment = Factory.DBContractOne.GetByKey<Installment>(aDisagreeInstallments.InstallmentId);
                    if (installment.DocTotal == aDisagreeInstallments.InstallmentNewValue || 0 == aDisagreeInstallments.InstallmentNewValue)
                        installment.CloseInstalllment(i18n("Fechada via distrato"));
                    else
                    {
                        installment.DocTotal = aDisagreeInstallments.InstallmentNewValue;
                        installment.Comments = i18n("Total alterado via distrato");
                        installment.SetModifyState();
                        installment.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Reverses CloseInstallmentIfNeeded for one line: each installment gets its original
        /// InstallmentValue back, loses its comment and is reopened.
        /// </summary>
        private void ReOpenInstallment(DisagreementContractLine disagreementContractLine)
        {
            foreach (var aDisagreeInstallments in disagreementContractLine.Installments)
            {
                var installment = Factory.DBContractOne.GetByKey<Installment>(aDisagreeInstallments.InstallmentId);

                installment.DocTotal = aDisagreeInstallments.InstallmentValue;
                installment.Comments = string.Empty;
                installment.SetOpen();
                installment.SetModifyState();
                installment.Update();
            }
        }

        /// <summary>
        /// In one transaction it checks that the record is pending approval, records the rejection
        /// on the given row only when approval rows exist, and then disapproves the whole record.
        /// The disagreementContract parameter is not read here.
        /// </summary>
        public void Disapprove(User user, string reason, DisagreementContractApproval approvalSequence, DisagreementContract disagreementContract)
        {
            using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                CheckIfStatusIsPendingApproval(i18n("Somente documentos pendentes de aprovação podem ser reprovados."));
                var contractApprovalSequences = GetApprovalSequencesDisagreement().ToList();

                //Reprova só se tiver uma sequencia de aprovação vinculada ao distrato atual
                if (!contractApprovalSequences.IsEmpty()) approvalSequence.Disapprove(user, reason);

                Disapprove();

                trans.Complete();
            }
        }

        /// <summary>
        /// Gives the balances back, reopens installments and recomputes the contract balance, then
        /// marks this record Disapproved by ContractPlus. Like Approve, it opens no transaction
        /// itself.
        /// </summary>
        public void Disapprove()
        {
            SetValuesOfDisaprove(this);
            // Loads the contract again after SetValuesOfDisaprove has already updated it, and
            // saves it once more.
            Factory.DBContractOne.GetByKey<Contract>(ContractId).Update();

            StatusEnum = ContractStatusEnum.Disapproved;
            SetApprovalByContractPlus();
            Update();
        }

        /// <summary>
        /// Works on the lines of the record passed in, but the contract balance recalculation
        /// always uses this instance's ContractId.
        /// </summary>
        public void SetValuesOfDisaprove(DisagreementContract disagreementContract)
        {
            foreach (var disagreementLine in disagreementContract.Lines)
            {
                ContractLineBalance.AppendDisagreementContract(disagreementLine);
                ReOpenInstallment(disagreementLine);
            }

            DeductedBalanceOfContract();
        }

        /// <summary>
        /// Blocks the operation on either check: a measurement pending approval or correction, or
        /// already approved, throws the typed exception; a measurement released for billing throws
        /// a general one.
        /// </summary>
        public void CheckIfExistMeasurementsPending(Contract contract)
        {
            int contractId = contract.Id;
            var measurementQuerys = new MeasurementQuerys();
            if (measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
                throw new ContractInBillingOrProvisioningProcessException(contractId);

            if (measurementQuerys.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
                throw new Exception(i18n("Contrato está em processo de faturamento/provisionamento: Existe medição liberada para faturamento."));
        }

        /// <summary>
        /// Sends the record back for correction in one transaction. A non-blank reason is required.
        /// It is appended to the row's existing reason, every approval row is reset to pending,
        /// balances and installments are restored as on a disapproval, and the status becomes
        /// PendingCorrection.
        /// </summary>
        public void CorrectionRequest(User pUser, DisagreementContractApproval disagreementContractApproval, DisagreementContract disagreementContract, string reason = null)
        {
            using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                CheckIfStatusIsPendingApproval(i18n("Distrato não pode ser enviado para correção, somente distrato pendente de aprovação pode ser enviado para correção."));

                if (string.IsNullOrWhiteSpace(reason))
                    throw new Exception(i18n("Deve ser especificado o que deve ser corrigido no campo observações."));

                // The two parts are joined with a space and trimmed, so an empty previous reason
                // with the new text "x" stores just "x".
                disagreementContractApproval.Reason = string.Format("{0} {1}", disagreementContractApproval.Reason, reason).Trim();
                disagreementContractApproval.Update();

                var orderedContractApprovals = GetApprovalSequencesDisagreement();
                foreach (var aContractOrderApproval in orderedContractApprovals)
                    aContractOrderApproval.UpdateToPendendApproval(pUser);

                SetValuesOfDisaprove(disagreementContract);
                Factory.DBContractOne.GetByKey<Contract>(ContractId).Update();

                StatusEnum = ContractStatusEnum.PendingCorrection;
                Update();

                trans.Complete();
            }
        }

        /// <summary>
        /// Coloca o distrato como pendência de correção
        /// </summary>
        public void CorrectionRequest()
        {
            SetPendingCorrection();
        }

        private void SetPendingCorrection()
        {
            StatusEnum = ContractStatusEnum.PendingCorrection;
        }

        /// <summary>
        /// Reads the stored copy by Id, so in-memory changes to StatusEnum do not affect the
        /// result.
        /// </summary>
        private bool IsPendingCorrectionInDatabase()
        {
            var disagreementContract = Factory.DBContractOne.GetByKey<DisagreementContract>(Id);
            return disagreementContract.StatusEnum == ContractStatusEnum.PendingCorrection;
        }

        /// <summary>
        /// Marks the header, every line and every line installment as UPTODATE, so they no longer
        /// carry INSERTED or TO_MODIFY states.
        /// </summary>
        public void SetToDatabaseRecord()
        {
            StateRecord = eState.UPTODATE;
            Lines.ForEach(c =>
            {
                c.StateRecord = eState.UPTODATE;
                c.Installments.ForEach(b => b.StateRecord = eState.UPTODATE);
            });
        }

        /// <summary>
        /// Deducts the line balances first and then recomputes the contract total from the updated
        /// entries; the order matters because the total is rebuilt from those entries.
        /// </summary>
        public void DeductedBalanceDisagrement()
        {
            DeductedBalanceDisagreementContLine();
            DeductedBalanceOfContract();
        }

        /// <summary>
        /// Resubmits a corrected record. It deducts the balances that the correction request gave
        /// back, returns the status to PendingApproval, and closes installments from the in-memory
        /// values (true skips the reload). It does nothing unless the current status is
        /// PendingCorrection.
        /// </summary>
        public void DeductedBalanceIfPendingCorrection()
        {
            if (StatusEnum == ContractStatusEnum.PendingCorrection)
            {
                DeductedBalanceDisagreementContLine();
                DeductedBalanceOfContract();
                SetPendingAprovation();
                CloseInstallmentIfNeeded(true);
            }
        }

        /// <summary>
        /// Runs after an insert. With NotGenerateApprovalSequence the contract is updated directly,
        /// though the disagreement's own status is not changed here; otherwise approval rows are
        /// created. Installments are closed in both cases.
        /// </summary>
        private void CreateApprovalSequenceOrApprove()
        {
            if (NotGenerateApprovalSequence)
            {
                var contract = Factory.DBContractOne.GetByKey<Contract>(ContractId, i18n("Contrato"));
                UpdateStatusContractByTypeOfContract(contract);

            }
            else
                CreateApprovalSequenceIfExists();
            CloseInstallmentIfNeeded();
        }

        /// <summary>
        /// Loads the configured approval sequences whose PlaceId is the disagreement-contract
        /// place, through a fresh ApprovalSequence instance.
        /// </summary>
        public List<ApprovalSequence> GetAllAproveSequences()
        {

            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();

            var query = new TableQuery(approvalSequence, false);

            query.Where.Add(new QueryParam(approvalSequence.Collumns[ApprovalSequence.FieldsName.PlaceId], ApprovalPlaceEnum.DisagreementContract));

            return approvalSequence.FillCollection<ApprovalSequence>(query);
        }

        /// <summary>
        /// Builds approval rows from the list given by the caller, ordered by SeqId and linked to
        /// this Id, and saves them together; Id must be set first.
        /// </summary>
        void CreateApprovalSequence(List<ApprovalSequence> approvalSequenceList)
        {
            var approvalsForSave = new List<DisagreementContractApproval>();

            foreach (var aApprovalSequence in approvalSequenceList.OrderBy(c => c.SeqId))
            {
                var approvalSequence = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();
                approvalSequence.FillBySequence(aApprovalSequence);
                approvalSequence.DisagreementContractId = Id;
                approvalsForSave.Add(approvalSequence);
            }
            Factory.DBContractOne.SaveLines<DisagreementContractApproval>(approvalsForSave);
        }

        /// <summary>
        /// Proposes disagreeing the full remaining value of every line. Measurement-billed lines
        /// with a zero unit price also get their full remaining quantity, since their value alone
        /// is zero.
        /// </summary>
        public void SetTotalValueForBalanceDisCont()
        {
            Lines.ForEach(c => c.BalanceDisCont = c.LineTotalBalance);
            SetBalanceDisContQuantityToBillingMeasurement();
        }

        public void SetBalanceDisContQuantityToBillingMeasurement()
        {
            List<DisagreementContractLine> lines = Lines.Where(c => c.PriceUnit == 0 && c.BillingTypeEnum == BillingTypeEnum.Measurement).ToList();

            if (!lines.IsEmpty())
                lines.ForEach(c => c.BalanceDisContQuantity = c.QuantityBalance);
        }

        /// <summary>
        /// Clears both the value and the quantity to disagree on every line; DocTotal follows at
        /// the next save.
        /// </summary>
        public void SetValueZeroForBalanceDisCont()
        {
            Lines.ForEach(c =>
            {
                c.BalanceDisCont = 0;
                c.BalanceDisContQuantity = 0;
            });
        }

        /// <summary>
        /// Only while pending correction are all lines marked TO_MODIFY; in any other status the
        /// line states are left as they are.
        /// </summary>
        public void ModifyStateOfDisagreementLines()
        {
            if (!IsPendingCorrection()) return;

            Lines.ForEach(c => c.StateRecord = eState.TO_MODIFY);
        }


        public bool IsPartial() => TypeEnum == DisagreementContractTypeEnum.Parcial;

        /// <summary>
        /// Accepts a contract that is approved or active and throws otherwise; the add handler
        /// calls it before any insert.
        /// </summary>
        public void ValidContractStatus(Contract contract)
        {
            if (!IsContractApprovedOrActived(contract))
                throw new Exception(i18n("Contrato não está aprovado ou ativado"));
        }

        public bool IsContractApprovedOrActived(Contract contract)
        {
            return contract.IsApproved() || contract.IsActived();
        }

        public void SetCreateByContractPlus()
        {
            CreatedByEnum = SourceApplicationEnum.ContractPlus;
        }

        public void SetApprovalByContractPlus()
        {
            ApprovalByEnum = SourceApplicationEnum.ContractPlus;
        }
        public void SetTypeParcial()
        {
            TypeEnum = DisagreementContractTypeEnum.Parcial;
        }

        /// <summary>
        /// Sets the contract status snapshot (ContractStatusId), not the disagreement's own
        /// StatusId.
        /// </summary>
        public void SetStatus(ContractStatusEnum status)
        {
            ContractStatusEnum = status;
        }

        /// <summary>
        /// Returns the record to pending approval and flags it as coming from a contract
        /// modification; CreatedByContractModification can be set to true only here.
        /// </summary>
        public void SetPendingAprovationAndEnableContractModification()
        {
            SetPendingAprovation();
            CreatedByContractModification = true;
        }
        #region Struct Table

        public struct Definition
        {
            /// <summary>
            /// Table name built by Prefix.DefaultTableName from the base name, and passed to the
            /// base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContract");
        }

        #endregion

        #region Struct FieldsName

        /// <summary>
        /// Column names used both for the field definitions and as keys in GetAll lookups such as
        /// the ContractId filter in SetSequenceNumber.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string ContractStatusId = "ContractStatusId";
            public static readonly string SequenceNumber = "SequenceNumber";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateCreate = "DateCreate";
            public static readonly string UserName = "UserName";
            public static readonly string Comments = "Comments";
            public static readonly string TypeId = "TypeId";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
            public static readonly string DefaultReasonToCreate = "DefaultReasonToCreate";
            public static readonly string CreatedByContractModification = "CreatedByContractModification";
            public static readonly string ContractTypeId = "ContractTypeId";
        }

        #endregion

        #region Struct FieldsDescription

        /// <summary>
        /// Localized labels passed to each field definition as its description.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string CompanyId = i18n("Empresa");
            public static readonly string ContractId = i18n("Contrato");
            public static readonly string CardCode = i18n("Código do Parceiro");
            public static readonly string CardName = i18n("Parceiro de Negócios");
            public static readonly string ContractStatusId = i18n("Status do Contrato");
            public static readonly string SequenceNumber = i18n("Nº do Distrato");
            public static readonly string StatusId = i18n("Status");
            public static readonly string DateAdd = i18n("Data de Adição");
            public static readonly string DateCreate = i18n("Data de Criação");
            public static readonly string UserName = i18n("Usuário");
            public static readonly string Comments = i18n("Comentários");
            public static readonly string TypeId = i18n("Tipo");
            public static readonly string DocTotal = i18n("Total do Documento");
            public static readonly string AlternateNumber = i18n("Nº Alternativo");
            public static readonly string TypeDocumentId = i18n("Tipo de Documento");
            public static readonly string CreatedBy = i18n("Criado por");
            public static readonly string ApprovalBy = i18n("Aprovação Mediante");
            public static readonly string DefaultReasonToCreate = i18n("Motivo Padrão");
            public static readonly string CreatedByContractModification = i18n("Alteração Contratual");
            public static readonly string ContractTypeId = i18n("Tipo de Contrato");
        }

        #endregion


    }
}
