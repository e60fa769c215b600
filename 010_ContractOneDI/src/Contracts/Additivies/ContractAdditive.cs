/*
 * Stores a contract additive through the TableAdapter base and, once it is approved, applies it to
 * its contract. Creating one runs through the add hooks. Before the insert they validate and
 * number the additive; after it they save the child records for its type (date conclusion,
 * multiple adjustments, business partner change, documents, lines) and send it to approval. A
 * select reloads those same children from the database. UpdateContract picks a path by TypeEnum to
 * rewrite the contract, its lines, installments and apportionments. The Fill* methods build the
 * additive's lines from a contract line or from a SAPbobsCOM sales or purchase document.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Extentions;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Additivies.AdditiveBusinessPartners;
using BillingTypeEnum = ContractOne.DI.Contracts.Billings.BillingTypeEnum;
using ContractOne.Common.Verifications;
using RecurrenceTypeEnum = ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum;
using InstallmentStatusEnum = ContractOne.DI.Contracts.Billings.InstallmentStatusEnum;

namespace ContractOne.DI.Contracts.Additivies
{
    /// <summary>
    /// Each instance maps to one row of the additive table. The constructor wires the add, update
    /// and select hooks, so the inherited Add, Update and GetByKey also save or reload the child
    /// records held in the collection properties.
    /// </summary>
    public class ContractAdditive : TableAdapter
    {
        #region Definition::

        /// <summary>
        /// The physical table name is produced by Prefix.DefaultTableName from the fixed base name,
        /// so it carries whatever prefix that helper applies.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditive");
        }


        /// <summary>
        /// Column names used to declare the TableAdapterField members below. They also serve as
        /// filter keys for DBContractOne.GetAll, as in SetSequenceNumber.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string SequenceNumber = "SequenceNumber";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string Comments = "Comments";
            public static readonly string TypeId = "TypeId";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string OrderId = "OrderId";
            public static readonly string AdditiveByParticipation = "AdditiveByParticipation";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string ContractAdditiveReadjustType = "ContractAdditiveReadjustType";
            public static readonly string ObjTypeSbo = "ObjTypeSbo";
            public static readonly string DocEntrySbo = "DocEntrySbo";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
            public static readonly string ContractAdditiveProcessId = "ContractAdditiveProcessId";
            public static readonly string NotCopyUserFieldsToNewItem = "NotCopyUserFieldsToNewItem";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string ContractTypeId = "ContractTypeId";
            public static readonly string CreatedByContractModification = "CreatedByContractModification";
        }

        /// <summary>
        /// Display labels for the same columns, passed through LanguageExtension.i18n. They also
        /// appear inside validation messages, such as the comments length error.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string CompanyId = LanguageExtension.i18n("Empresa");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string CardCode = LanguageExtension.i18n("Código do Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Parceiro de Negócios");
            public static readonly string SequenceNumber = LanguageExtension.i18n("Nº do Aditivo");
            public static readonly string StatusId = LanguageExtension.i18n("Status");
            public static readonly string DateAdd = LanguageExtension.i18n("Data Adição");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
            public static readonly string Comments = LanguageExtension.i18n("Descrição");
            public static readonly string TypeId = LanguageExtension.i18n("Tipo");
            public static readonly string DocTotal = LanguageExtension.i18n("Total");
            public static readonly string QuotationId = LanguageExtension.i18n("Cotação");
            public static readonly string OrderId = LanguageExtension.i18n("Pedido");
            public static readonly string AdditiveByParticipation = LanguageExtension.i18n("Aditivo de Participação");
            public static readonly string TypeDocumentId = LanguageExtension.i18n("Tipo de Documento");
            public static readonly string ContractAdditiveReadjustType = LanguageExtension.i18n("Tipo de Reajuste");
            public static readonly string ObjTypeSbo = LanguageExtension.i18n("Tipo de Documento");
            public static readonly string DocEntrySbo = LanguageExtension.i18n("Documento de Origem");
            public static readonly string CreatedBy = LanguageExtension.i18n("Criado por");
            public static readonly string ApprovalBy = LanguageExtension.i18n("Aprovação Mediante");
            public static readonly string ContractAdditiveProcessId = LanguageExtension.i18n("Processo");
            public static readonly string NotCopyUserFieldsToNewItem = LanguageExtension.i18n("Não Copiar Campos de Usuário");
            public static readonly string CreateDate = LanguageExtension.i18n("Data de Cadastro");
            public static readonly string ContractTypeId = LanguageExtension.i18n("Tipo de Contrato");
            public static readonly string CreatedByContractModification = LanguageExtension.i18n("Alteração Contratual");
        }

        #endregion

        
        #region Returns TableAdapterField::

        /// <summary>
        /// Reassigned on every UpdateInstallmentsOfLines call, so it carries no state from one
        /// additive line to the next.
        /// </summary>
        private IReadjustmentService _readjustmentService;
        /// <summary>
        /// Key column. Unlike the other fields it passes a size and two extra flags to
        /// TableAdapterField. Every property below reads and writes through one of these field
        /// objects, so the property values are what the base class stores.
        /// </summary>
        private readonly TableAdapterField _id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// Partner code and name are limited to 15 and 200 characters by their field sizes. Their
        /// setters are private, so FillByContract is the only place in this class that fills them.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_SequenceNumber = new TableAdapterField(FieldsName.SequenceNumber, FieldsDescription.SequenceNumber, DbType.Int32);
        private readonly TableAdapterField _dateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField _userName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        /// <summary>
        /// Comments is capped at 300 characters. ValidateComments reads this Size before every add
        /// and update and throws instead of letting a longer text reach the table.
        /// </summary>
        private readonly TableAdapterField _comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 300);
        private readonly TableAdapterField _typeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        /// <summary>
        /// Declared as a decimal with 18 and 6 as its size arguments. The Fill* methods set it to
        /// the sum of the lines' LineTotalBalance.
        /// </summary>
        private readonly TableAdapterField _docTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        private readonly TableAdapterField m_OrderId = new TableAdapterField(FieldsName.OrderId, FieldsDescription.OrderId, DbType.Int32);
        private readonly TableAdapterField m_AdditiveByParticipation = new TableAdapterField(FieldsName.AdditiveByParticipation, FieldsDescription.AdditiveByParticipation, DbType.Boolean);
        /// <summary>
        /// Written by the constructor through ObjetcTypeDocumentEnum, which shares this same field
        /// with TypeDocumentId.
        /// </summary>
        private readonly TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private readonly TableAdapterField m_ContractAdditiveReadjustType = new TableAdapterField(FieldsName.ContractAdditiveReadjustType, FieldsDescription.ContractAdditiveReadjustType, DbType.Int32);
        /// <summary>
        /// ObjTypeSbo and DocEntrySbo identify the SAPbobsCOM document the additive was filled
        /// from. A zero DocEntrySbo means no document is attached, and every CloseLinesOf* method
        /// then returns without acting.
        /// </summary>
        private readonly TableAdapterField m_ObjTypeSbo = new TableAdapterField(FieldsName.ObjTypeSbo, FieldsDescription.ObjTypeSbo, DbType.Int32);
        private readonly TableAdapterField m_DocEntrySbo = new TableAdapterField(FieldsName.DocEntrySbo, FieldsDescription.DocEntrySbo, DbType.Int32);
        private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
        private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);
        private readonly TableAdapterField m_ContractAdditiveProcessId = new TableAdapterField(FieldsName.ContractAdditiveProcessId, FieldsDescription.ContractAdditiveProcessId, DbType.Int32);
        private readonly TableAdapterField m_NotCopyUserFieldsToNewItem = new TableAdapterField(FieldsName.NotCopyUserFieldsToNewItem, FieldsDescription.NotCopyUserFieldsToNewItem, DbType.Boolean);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
        /// <summary>
        /// Raised only by SetPendingAprovationAndEnableContractModification. When it is true, the
        /// after-add hook skips approval and CheckIfExistPendingAdditive returns early.
        /// </summary>
        private readonly TableAdapterField m_CreatedByContractModification = new TableAdapterField(FieldsName.CreatedByContractModification, FieldsDescription.CreatedByContractModification, DbType.Boolean);

        /// <summary>
        /// Defaults a new additive to pending approval with the date conclusion type, then
        /// subscribes the hooks. Child lists start empty and the single-record children start as
        /// new objects, so the save and reload code needs no null checks. A caller must change
        /// TypeEnum before saving any other kind of additive.
        /// </summary>
        public ContractAdditive() : base(Definition.TableName, true)
        {
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.ContractAdditive;
            // UserName and DateAdd default to the connected user and the local time. The
            // before-save checks on them fail only if a caller clears these values afterwards.
            UserName = Connection.Instance.ConnectionParameter.UserName;
            DateAdd = DateTime.Now;
            StatusEnum = ContractStatusEnum.PendingApproval;
            TypeEnum = ContractAdditiveTypeEnum.DateConclusion;
            // Update reuses the before-save checks and the after-save child writes. The add hooks
            // wrap those same two methods with extra steps on each side.
            OnBeforeAdd += ContractAdditive_OnBeforeAdd;
            OnBeforeUpdate += ContractAdditive_OnBeforeSave;
            OnAfterAdd += ContractAdditive_OnAfterAdd;
            OnAfterUpdate += ContractAdditive_OnAfterSave;
            OnAfterSelect += ContractAdditive_OnAfterSelect;

            DateConclusion = DBContractOne.CreateObject<ContractAdditiveDateConclusion>();
            Readjusts = new List<ContractAdditiveReadjust>();
            Docs = new List<ContractAdditiveDocument>();
            Lines = new List<ContractAdditiveLine>();
            MultipleAdjustments = DBContractOne.CreateObject<ContractAdditiveMultipleAdjustment>();

        }

        /// <summary>
        /// Backing store for LinesUserFields. It is public, so assigning it directly replaces the
        /// cached list without any query.
        /// </summary>
        public List<UserFieldD> _linesUserFields { get; set; }

        /// <summary>
        /// Loads the line-level user field definitions on first read and keeps them until a new
        /// list is assigned.
        /// </summary>
        public List<UserFieldD> LinesUserFields
        {
            get
            {
                if (_linesUserFields == null)
                    SetLinesUserFields();

                return _linesUserFields;
            }
            set
            {
                _linesUserFields = value;
            }
        }
        /// <summary>
        /// Queries the UserFieldD rows for the contract document type and keeps only those whose
        /// line type is Line. The result is stored through the LinesUserFields setter, which ends
        /// the lazy load.
        /// </summary>
        private void SetLinesUserFields()
        {
            var userfields = DBContractOne
                .GetAll<UserFieldD>(new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, (int)DocumentTypeSbo.ContractFixed))
                .Where(c => c.DocumentLineType == UserFieldDocumentLineTypeEnum.Line);

            LinesUserFields = userfields.ToList();
        }

        /// <summary>
        /// Runs after the insert, when Id is known. Child records are written first through the
        /// shared after-save hook, then the additive enters approval. Participation additives,
        /// price-guarantee readjustments and instances with NotGenerateApprovalSequence are
        /// approved directly under the connected user; all others go through Approve. Additives
        /// created by a contract modification skip both paths. The user validation for the add
        /// transaction runs in every case.
        /// </summary>
        private void ContractAdditive_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            ContractAdditive_OnAfterSave(Sender, e);

            if (!CreatedByContractModification)
            {
                if (AdditiveByParticipation || IsReadjustPriceGuarantee() || NotGenerateApprovalSequence)
                    new ApprovalService(ApprovalPlaceEnum.ContractAdditive).ApproveDirect(Id, Connection.Instance.ConnectionParameter.UserName, null);
                else
                    Approve();
            }
            
            ContractOne.DI.Settings.Validations.UserValidationService.ExecuteValidation(Settings.Validations.ValidationPlaceEnum.Additive, this.Id, Settings.Validations.UserValidation.TransactionType.Add);
        }

        /// <summary>
        /// Order of the checks matters. The contract type and create date are checked first. The
        /// sequence number is assigned before the shared before-save checks, and the readjust-line
        /// and pending-additive rules run last. Any exception here stops the insert.
        /// </summary>
        private void ContractAdditive_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (IsContractTypeNone())
                throw new NotContractTypeException();

            ValidateCreateDate();

            // SetSequenceNumber always recomputes, so a number set earlier by FillByContract is
            // replaced by the current maximum plus one.
            SetSequenceNumber();
            ContractAdditive_OnBeforeSave(sender, e);

            CheckUpdatedLineInReadjust();
            CheckIfExistPendingAdditive();
            // CreatedBy is stamped on every add and overwrites any value a caller assigned.
            SetCreateByContractPlus();
        }

        /// <summary>
        /// Looks for additives of the same contract that are pending approval and are of readjust
        /// or service type. The two type conditions are grouped with OR before being combined with
        /// the other filters. One match is enough to return true.
        /// </summary>
        public bool existPendingAdditive()
        {
            var query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_ContractId, this.ContractId));
            query.Where.Add(new QueryParam(this.m_StatusId, (int)ContractStatusEnum.PendingApproval));
            var typeWhere = new WhereCollection() { new QueryParam(_typeId, (int)ContractAdditiveTypeEnum.Readjust), new QueryParam(this._typeId, (int)ContractAdditiveTypeEnum.Service) };
            typeWhere.Relation = Obberel.DI.eRelationship.OR;
            query.Wheres.Add(typeWhere);
          
            return FillCollection<ContractAdditive>(query).Count > 0;
        }

        /// <summary>
        /// Refuses a second pending readjust or service additive on the same contract. The rule is
        /// skipped for the additive difference process, for additives created by a contract
        /// modification, and when any line is flagged as a readjustment.
        /// </summary>
        private void CheckIfExistPendingAdditive()
        {
            if (IsProcessAdditiveDifference() || (CreatedByContractModification))
                return;

            // Lines.Any is evaluated first, so the database query is not run when a readjustment
            // line exists.
            if (!(Lines.Any(c => c.Readjustment)) && existPendingAdditive())
                throw new Exception(LanguageExtension.i18n("Não pode haver aditivo pendente!{0}Cancele ou aprove antes da inserção deste aditivo", Environment.NewLine));
        }

        /// <summary>
        /// Rebuilds every child collection from the database after the row is read. Each line is
        /// reloaded by key before its apportionments and installments are filled, so those fills
        /// work from the line's stored values.
        /// </summary>
        private void ContractAdditive_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            DateConclusion = FillDateConclusion();
            Readjusts = DBContractOne
                .GetAll<ContractAdditiveReadjust>(new KeyValuePair<string, object>(ContractAdditiveReadjust.FieldsName.ContractAdditiveId, Id));
            Docs = DBContractOne.GetAll<ContractAdditiveDocument>(new KeyValuePair<string, object>(ContractAdditiveDocument.FieldsName.ContractAdditiveId, Id));
            Lines = DBContractOne.GetAll<ContractAdditiveLine>(new KeyValuePair<string, object>(ContractAdditiveLine.FieldsName.ContractAdditiveId, Id));

            Lines.ForEach(c =>
            {
                c.GetByKey();
                c.FillApportionmentFromDb();
                c.FillInstallmentFromDb();
            });

            MultipleAdjustments = FillMultipleAdjustments();
        }

        /// <summary>
        /// Takes the last matching record in the order returned, or a new empty object when none
        /// exists, so DateConclusion is never null after a select.
        /// </summary>
        public ContractAdditiveDateConclusion FillDateConclusion()
        {
            var dateConclusion = DBContractOne
                .GetAll<ContractAdditiveDateConclusion>(new KeyValuePair<string, object>(ContractAdditiveDateConclusion.FieldsName.ContractAdditiveId, Id))
                .LastOrDefault();

            return dateConclusion ?? DBContractOne.CreateObject<ContractAdditiveDateConclusion>();
        }

        /// <summary>
        /// Same rule as FillDateConclusion: the last stored multiple adjustment record for this Id,
        /// otherwise a fresh object.
        /// </summary>
        public ContractAdditiveMultipleAdjustment FillMultipleAdjustments()
        {
            var multipleAdjustments = DBContractOne
                .GetAll<ContractAdditiveMultipleAdjustment>(new KeyValuePair<string, object>(ContractAdditiveMultipleAdjustment.FieldsName.ContractAdditiveId, Id))
                .LastOrDefault();

            return multipleAdjustments ?? DBContractOne.CreateObject<ContractAdditiveMultipleAdjustment>();
        }

        /// <summary>
        /// Loads the business partner change record for this additive, or a new empty object when
        /// the service finds none. The select hook does not call this, so callers load it when
        /// needed.
        /// </summary>
        public void FillAdditiveBusinessPartner()
        {
            IAdditiveBusinessPartnerService service = new AdditiveBusinessPartnerService();
            AdditiveBusinessPartner = service.GetByAdditiveId(Id) ?? DBContractOne.CreateObject<AdditiveBusinessPartner>();
        }

        /// <summary>
        /// Writes the child records after both insert and update. The date conclusion and multiple
        /// adjustment children are saved only for their own type. Documents get the additive Id and
        /// are saved for every type. Lines are saved only for service, readjust and reactivation
        /// additives.
        /// </summary>
        private void ContractAdditive_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            if (TypeEnum == ContractAdditiveTypeEnum.DateConclusion)
                SaveDateConclusion();

            if (IsMultipleAdjustments())
                SaveMultipleAdjustments();

            SaveAdditiveBusinessPartner();

            Docs.ForEach(c => c.ContractAdditiveId = Id);
            SaveLines(Docs);

            if (IsServiceAdditive() | IsAdditiveOfReadjust() | IsReactivationAdditive())
            {
                // Lines get the parent Id, the contract and the additive type before saving, so
                // lines created before the additive had an Id still point to it.
                Lines.ForEach(c =>
                        {
                            c.ContractAdditiveId = Id;
                            c.ContractId = ContractId;
                            c.TypeEnum = TypeEnum;
                        });

                // Readjust additives keep their lines' use-list-items setting as it is; the other
                // types reset it on lines that do not allow it.
                if (!IsAdditiveOfReadjust())
                    SetNotUseListItemIfNotAllowed();

                SaveLines(Lines);
            }
        }

        /// <summary>
        /// Validates the record against the contract before writing. A New record is added, a
        /// Modified one updated, and an Unchanged one left alone.
        /// </summary>
        private void SaveMultipleAdjustments()
        {
            if (IsMultipleAdjustments())
            {
                MultipleAdjustments.ContractAdditiveId = Id;

                if (MultipleAdjustments.StateRecord == eState.New)
                {
                    MultipleAdjustments.Validate(ContractId);
                    MultipleAdjustments.Add();
                }

                if (MultipleAdjustments.StateRecord == eState.Modified)
                {
                    MultipleAdjustments.Validate(ContractId);
                    MultipleAdjustments.Update();
                }
            }
        }

        /// <summary>
        /// Adds or updates the date conclusion record according to its record state; an Unchanged
        /// record is not written.
        /// </summary>
        private void SaveDateConclusion()
        {
            if (TypeEnum == ContractAdditiveTypeEnum.DateConclusion)
            {
                DateConclusion.ContractAdditiveId = Id;
                
                if (DateConclusion.StateRecord == eState.New)
                    DateConclusion.Add();
                
                if (DateConclusion.StateRecord == eState.Modified)
                    DateConclusion.Update();
            }
        }
        /// <summary>
        /// Builds one additive approval row per approval sequence configured for the additive
        /// place, taken in SeqId order, and saves them together.
        /// </summary>
        private void CreateApprovalSequenceIfExists()
        {
            var sec = DBContractOne.GetAll<ApprovalSequence>(new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ApprovalPlaceEnum.ContractAdditive.To<int>()));

            List<ContractAdditiveApproval> aproveList = new List<ContractAdditiveApproval>();
            foreach (var item in sec.OrderBy(c => c.SeqId))
            {
                var newItem = DBContractOne.CreateObject<ContractAdditiveApproval>();
                newItem.FillBySequence(item);
                newItem.ContractAdditiveId = Id;
                aproveList.Add(newItem);
            }

            DBContractOne.SaveLines(aproveList);
        }

        /// <summary>
        /// Checks shared by add and update. Each throws on the first broken rule, so this order
        /// decides which message the user sees.
        /// </summary>
        void ContractAdditive_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            ChekcIfExistsContract();
            CheckIfUserDoesNotNull();
            CheckIfDateAddDoesNotNull();
            CheckIfExistsReadustedIfNeeded();
            CheckIfExistsServiceIfNeeded();
            CheckIfUsageIsEmpty();
            ValidCalculationTypeMinimumValue();
            ValidateComments();
        }

        /// <summary>
        /// Example: a 350-character text against the 300-character field throws a message with the
        /// label, the limit and the current length.
        /// </summary>
        private void ValidateComments()
        {
            if (Comments.Length > this._comments.Size)
                throw new Exception(LanguageExtension.i18n("Campo [{0}/Observações] não pode conter mais que {1} caracteres. Tamanho atual: {2}", FieldsDescription.Comments, this._comments.Size, Comments.Length));
        }

        /// <summary>
        /// CreateDate is not filled by the constructor, so an additive built only through the
        /// constructor fails here on add until the caller sets it.
        /// </summary>
        private void ValidateCreateDate()
        {
            if (CreateDate == DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Data de criação não informada"));
        }

        /// <summary>
        /// A brand-new readjust additive must carry at least one new line. An update of an existing
        /// additive is not held to this rule.
        /// </summary>
        private void CheckUpdatedLineInReadjust()
        {
            if (!Lines.Exists(c => c.StateRecord == eState.New) && this.StateRecord == eState.New && TypeEnum == ContractAdditiveTypeEnum.Readjust)
                throw new Exception(LanguageExtension.i18n("Para salvar o reajuste é necessário fazer alguma alteração nas linhas"));
        }

        private void CheckIfExistsServiceIfNeeded()
        {
        }

        private void CheckIfExistsReadustedIfNeeded()
        {
        }

        /// <summary>
        /// default for DateTime is MinValue, so only a cleared date fails.
        /// </summary>
        private void CheckIfDateAddDoesNotNull()
        {
            if (DateAdd == default)
                throw new Exception(LanguageExtension.i18n("Todo aditivo deve ter uma data de criação. O campo Data de Criação é obrigatório."));
        }

        /// <summary>
        /// Rejects null, empty and whitespace-only user names.
        /// </summary>
        private void CheckIfUserDoesNotNull()
        {
            if (string.IsNullOrWhiteSpace(UserName))
                throw new Exception(LanguageExtension.i18n("Todo aditivo deve ter um usuário. O campo usuário é obrigatório."));
        }

        /// <summary>
        /// A ContractId of zero counts as no contract.
        /// </summary>
        private void ChekcIfExistsContract()
        {
            if (ContractId == 0)
                throw new Exception(LanguageExtension.i18n("Todo aditivo deve estar vinculado a um contrato. O campo Contrato é obrigatório."));
        }

        /// <summary>
        /// Not part of the save hooks; callers run it themselves.
        /// </summary>
        public void CheckIfHasAdditiveType()
        {
            if (TypeEnum == ContractAdditiveTypeEnum.None)
                throw new Exception(LanguageExtension.i18n("Todo aditivo deve ter um tipo válido. O campo Tipo do Aditivo é obrigatório."));

        }

        /// <summary>
        /// The default constructor runs first, so hooks and defaults are in place before the values
        /// are copied from the given additive.
        /// </summary>
        public ContractAdditive(ContractAdditive pContractAddition) : this()
        {
            CopyBy(pContractAddition);
        }

        /// <summary>
        /// Not backed by a table field, so it lives only on this instance. The after-add hook reads
        /// it to choose direct approval.
        /// </summary>
        public bool NotGenerateApprovalSequence { get; set; }

        public int Id
        {
            get { return _id.GetInt32(); }
            set { _id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            private set { m_CompanyId.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            private set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            private set { m_CardName.Value = value; }
        }

        public int SequenceNumber
        {
            get { return m_SequenceNumber.GetInt32(); }
            private set { m_SequenceNumber.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        /// <summary>
        /// StatusEnum, TypeEnum and the other *Enum properties are plain casts over the integer
        /// fields. An unknown stored number therefore yields an enum value with no name rather than
        /// an error.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)StatusId; }
            set { StatusId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return _dateAdd.GetDateTime(); }
            set { _dateAdd.Value = value; }
        }

        public string UserName
        {
            get { return _userName.GetString(); }
            set { _userName.Value = value; }
        }

        public string Comments
        {
            get { return _comments.GetString(); }
            set { _comments.Value = value; }
        }

        public int TypeId
        {
            get { return _typeId.GetInt32(); }
            set { _typeId.Value = value; }
        }

        public ContractAdditiveTypeEnum TypeEnum
        {
            get { return (ContractAdditiveTypeEnum)TypeId; }
            set { TypeId = value.To<int>(); }
        }

        public decimal DocTotal
        {
            get { return _docTotal.GetDecimal(); }
            set { _docTotal.Value = value; }
        }

        public int QuotationId
        {
            get { return m_QuotationId.GetInt32(); }
            set { m_QuotationId.Value = value; }
        }

        public int OrderId
        {
            get { return m_OrderId.GetInt32(); }
            set { m_OrderId.Value = value; }
        }

        public bool AdditiveByParticipation
        {
            get { return m_AdditiveByParticipation.GetBool(); }
            set { m_AdditiveByParticipation.Value = value; }
        }

        public int TypeDocumentId
        {
            get { return m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value; }
        }

        /// <summary>
        /// Shares m_TypeDocumentId with TypeDocumentId, so setting either changes both.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value.To<int>(); }
        }

        public int ObjTypeSbo
        {
            get { return m_ObjTypeSbo.GetInt32(); }
            set { m_ObjTypeSbo.Value = value; }
        }

        /// <summary>
        /// Cast of ObjTypeSbo to the SAPbobsCOM object type. The Is* document checks compare
        /// against it.
        /// </summary>
        public BoObjectTypes ObjTypeSboEnum
        {
            get { return (BoObjectTypes)ObjTypeSbo; }
            set { ObjTypeSbo = value.To<int>(); }
        }

        public int DocEntrySbo
        {
            get { return m_DocEntrySbo.GetInt32(); }
            set { m_DocEntrySbo.Value = value; }
        }

        public int ContractAdditiveReadjustType
        {
            get { return m_ContractAdditiveReadjustType.GetInt32(); }
            set { m_ContractAdditiveReadjustType.Value = value; }
        }

        public ContractAdditiveReadjustTypeEnum ContractAdditiveReadjustTypeEnum
        {
            get { return (ContractAdditiveReadjustTypeEnum)ContractAdditiveReadjustType; }
            set { ContractAdditiveReadjustType = (int)value; }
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

        public int ContractAdditiveProcessId
        {
            get { return m_ContractAdditiveProcessId.GetInt32(); }
            set { m_ContractAdditiveProcessId.Value = value; }
        }

        public ContractAdditiveProcessEnum ContractAdditiveProcessEnum
        {
            get { return (ContractAdditiveProcessEnum)ContractAdditiveProcessId; }
            set { ContractAdditiveProcessId = (int)value; }
        }

        public bool NotCopyUserFieldsToNewItem
        {
            get { return m_NotCopyUserFieldsToNewItem.GetBoolean(); }
            set { m_NotCopyUserFieldsToNewItem.Value = value; }
        }

        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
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
        public bool CreatedByContractModification
        {
            get { return m_CreatedByContractModification.GetBoolean(); }
            private set { m_CreatedByContractModification.Value = value; }
        }

        #endregion

        #region Returns a Class

        /// <summary>
        /// DateConclusion and MultipleAdjustments are replaced on select and never set to null in
        /// this class. AdditiveBusinessPartner stays null until FillAdditiveBusinessPartner, a
        /// partner-change save on update, or UpdateContractBusinessPartnerChange loads it.
        /// </summary>
        public ContractAdditiveDateConclusion DateConclusion { get; set; }

        public List<ContractAdditiveReadjust> Readjusts { get; set; }

        public List<ContractAdditiveDocument> Docs { get; set; }

        /// <summary>
        /// Lines are saved only for service, readjust and reactivation additives, and on approval
        /// they create or update contract lines.
        /// </summary>
        public List<ContractAdditiveLine> Lines { get; set; }

        public ContractAdditiveMultipleAdjustment MultipleAdjustments { get; set; }

        public AdditiveBusinessPartner AdditiveBusinessPartner { get; set; }

        #endregion

        #region Método::



        /// <summary>
        /// Applies an approved additive to its contract according to TypeEnum. Readjust and service
        /// share one path, and None changes nothing.
        /// </summary>
        public void UpdateContract()
        {
            switch (TypeEnum)
            {
                case ContractAdditiveTypeEnum.None:
                    break;
                case ContractAdditiveTypeEnum.DateConclusion:
                    UpdateContractDateConclusion();
                    break;
                case ContractAdditiveTypeEnum.Readjust:
                    UpdateContractService();
                    break;
                case ContractAdditiveTypeEnum.Service:
                    UpdateContractService();
                    break;
                case ContractAdditiveTypeEnum.ReactivationAdditive:
                    UpdateContractReactivationAdditive();
                    break;
                case ContractAdditiveTypeEnum.MultipleAdjustments:
                    UpdateContractMultipleAdjustments();
                    break;
                case ContractAdditiveTypeEnum.BusinessPartnerChange:
                    UpdateContractBusinessPartnerChange();
                    break;
            }
        }

        /// <summary>
        /// Loads the contract and copies each value whose check flag is set. Contract lines are
        /// visited only when the payment terms, company or warehouse flag is set; each visited line
        /// is marked modified. For customer contracts with a warehouse change, open installments
        /// are written at once, and apportionments are changed in memory before the single contract
        /// Update.
        /// </summary>
        private void UpdateContractMultipleAdjustments()
        {
            var contract = DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

            // Each header change applies only when its own check flag is set; a filled new value
            // with its flag off is ignored.
            if (MultipleAdjustments.ChkCompanyId)
                contract.CompanyId = MultipleAdjustments.NewCompanyId;

            // Payment terms are changed on the header only on customer contracts; the lines below
            // take them on any contract.
            if (contract.IsConstumerContract() && MultipleAdjustments.ChkPaymentTerms) //Ajuste Pagamento só acontece em contratos de venda
                contract.GroupNum = MultipleAdjustments.NewPaymentTerms;

            if (MultipleAdjustments.ChkPayMethod)
                contract.PaymentMethod = MultipleAdjustments.NewPayMethod;

            if (MultipleAdjustments.ChkAsForParticipation)
                contract.AccountsForParticipation = MultipleAdjustments.ChkAccountsForParticipation;

            if (MultipleAdjustments.ChkChangePartner)
                contract.AllowChangePartner = MultipleAdjustments.ChkAllowChangePartner;

            //Caso seja necessário alterar linhas do contrato
            if (MultipleAdjustments.ChkPaymentTerms || MultipleAdjustments.ChkCompanyId || MultipleAdjustments.ChkWhsCode)
            {
                // Every line is marked modified even when only the company flag is set and no
                // field of the line itself changes.
                foreach (ContractLine line in contract.Lines)
                {
                    if (MultipleAdjustments.ChkPaymentTerms)
                        line.GroupNum = MultipleAdjustments.NewPaymentTerms;

                    if (MultipleAdjustments.ChkWhsCode)
                        line.WhsCode = MultipleAdjustments.NewWhsCode;

                    line.SetModifyState();

                    //Apenas atualiza parcelas se se contrato for de cliente
                    if (contract.IsConstumerContract())
                    {
                        //Parcelas
                        if (MultipleAdjustments.ChkWhsCode)
                        {
                            foreach (var inst in line.GetInstallments())
                            {
                                // Only open installments take the new warehouse. Each is saved
                                // immediately and then set back to Unchanged.
                                if (inst.IsOpen)
                                {
                                    inst.WhsCode = MultipleAdjustments.NewWhsCode;
                                    inst.SetModifyState();
                                    inst.Update();

                                    inst.StateRecord = eState.Unchanged;
                                }
                            }

                            foreach (var item in line.Apportionments)
                            {
                                // Apportionments are reached only inside the warehouse branch, so
                                // their company changes only when the warehouse flag is also set.
                                if (MultipleAdjustments.ChkCompanyId)
                                    item.CompanyId = MultipleAdjustments.NewCompanyId; 

                                item.WhsCode = MultipleAdjustments.NewWhsCode;
                                item.SetModifyState();
                            }
                        }

                    }
                }
            }

            // The contract is written once after all the changes above.
            contract.SetModifyState();
            contract.Update();
        }

        /// <summary>
        /// Atualiza o contrato a partir das informações do aditivo no processo de reativação 
        /// </summary>
        private void UpdateContractReactivationAdditive()
        {
            // Reactivation approval. Each additive line that is a new additive-sourced line, or a
            // readjustment, becomes a new contract line numbered after the existing ones. For
            // customer and provider contracts that line also gets installments, apportionments,
            // line items, sale report ranges and negotiations copied from the additive line. The
            // contract is then made Active, its linked document is closed, and it is saved.
            Setting setting = Setting.GetSetting();
            Contract contract = DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

            //Libera linhas de ccontratos 
            bool realiseLines = ReleaseLines(contract, setting);


            // lneNum starts at the current line count and is advanced inside
            // CreateContractLineFromAdditiveLine. With 3 existing lines, the new ones get LineNum
            // 4, 5 and so on.
            int lneNum = contract.Lines.Count;

            // At least one additive line is required even if none of them qualifies for a new
            // contract line.
            if (Lines.IsEmpty())
                throw new Exception(LanguageExtension.i18n("Item de aditivo não definido"));

            //linha do aditivo que geram linhas novas no contrato
            foreach (ContractAdditiveLine line in Lines)
            {
                if ((line.IsSourceAdditive() && line.IsNewAdditive()) || line.Readjustment)
                {
                    ContractLine contractLine = CreateContractLineFromAdditiveLine(line, ref lneNum);

                    //Aprovará as linhas no contrato de acordo com o parâmetro 
                    if (realiseLines)
                        SetRealiseByContract(contract, contractLine);

                    // For readjustment lines, the existing contract line is flagged Readjusted and
                    // saved at once. Other lines pass through this call unchanged.
                    UpdateOldContractLineToReadjusted(contract, line);

                    if (contract.IsConstumerContract() || contract.IsProviderContract())
                    {
                        // A line billed by contract must bring its own installments, or approval
                        // stops here.
                        if ((line.IsBillingByContract()) && line.Installments.Count == 0)
                            throw new Exception(LanguageExtension.i18n("Parcelas não definidas"));

                        List<Installment> installments = new List<Installment>();
                        foreach (InstallmentContractAdditive item in line.Installments)
                        {
                            Installment inst = CreateInstallment(item, line);
                            // Each installment takes the Id of the new contract line as it stands
                            // at this point.
                            inst.ContractLineId = contractLine.Id;

                            installments.Add(inst);
                        }

                        foreach (ContractAdditiveApportionment item in line.Apportionments)
                        {
                            Apportionment app = CreateApportionment(item);
                            // The effective date comes from the apportionment service for the
                            // contract's first existing line and the server date. This needs the
                            // contract to have at least one line already. The same kind of date is
                            // computed for every copied apportionment.
                            app.EffectiveDate = new ApportionmentService().GeteCurrentEffectiveDate(ContractId, contract.Lines.First().Id, DataBaseAdapter.GetServerDate());

                            contractLine.Apportionments.Add(app);
                        }

                        contractLine.SetInstallments(installments);

                        CreateContractLineItemsByAdditiveLines(line, contractLine);
                        CreateContractLineSaleRepRanges(line, contractLine);
                        CreateContractLineLimitValue(line, contractLine);
                    }

                    // User fields are copied last, unless NotCopyUserFieldsToNewItem is set.
                    FillUserFieldFromAdditive(contractLine, line);

                    contract.Lines.Add(contractLine);
                }
            }

            // UpdateDateConclusionSourceAdditive acts only on service additives. The balance is
            // then recomputed from the stored line balances as the sum of AmountIn minus
            // AmountOut; for example rows 500/200 and 300/0 give 600.
            UpdateDateConclusionSourceAdditive(contract, setting);

            //Recalcula o saldo do contrato para atualizar o valor do Balance no contrato, pode dar algum problema em contratos muito grande com muitas parcelas
            contract.Balance = ContractLineBalanceQuery.GetContracLineBalances(contract.Id).Sum(c => c.AmountIn - c.AmountOut);
            // Approving a reactivation returns the contract to Active.
            contract.ContractStatusEnum = ContractStatusEnum.Active;

            // The linked SAPbobsCOM document is closed before the contract Update, so an exception
            // there leaves the contract unsaved.
            CloseLinesOfDocumentSbo(contract);
            contract.Update();
        }

        /// <summary>
        /// Verifica se a configuração está habilitada para liberar as linhas conforme o tipo de contrato.
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="setting"></param>
        /// <returns>True se as configurações para se aplicar liberação de linhas estiverem habilitadas.</returns>
        private bool ReleaseLines(Contract contract, Setting setting)
        {
            // Provider contracts use the provider release setting and customer contracts the
            // customer one. Any other contract type returns false.
            return (setting.ReleaseServWhenApprovedProviderAdditive && contract.IsProviderContract()) || (setting.ReleaseServWhenApprovedCustomerAdditive && contract.IsConstumerContract());
        }

        /// <summary>
        /// Define se a nova linha criada a partir da linha do aditivo será liberada.
        /// </summary>
        /// <param name="contract">Contrato do aditivo.</param>
        /// <param name="contractLine">Nova linha criada a partir da linha do aditivo.</param>
        private void SetRealiseByContract(Contract contract, ContractLine contractLine)
        {
            // Customer lines are released only when the contract allows it for that line. Provider
            // lines, the only other case ReleaseLines lets through, are always released.
            if (contract.IsConstumerContract())
                contractLine.Liberated = contract.CanLiberateCustomerLine(contractLine);
            else
                contractLine.Liberated = true;
        }

        /// <summary>
        /// Adiciona os documentos do aditivo para o contrato.
        /// </summary>
        /// <param name="contract"></param>
        private void AddDocumentsInContract(Contract contract)
        {
            // Copies every additive document, with its attachments, into the contract's document
            // list in memory; the caller saves the contract afterwards.
            foreach (ContractAdditiveDocument item in this.Docs)
            {
                ContractDocument contractDoc = CreateContractDocument(item);
                contract.Documents.Add(contractDoc);
            }
        }

        /// <summary>
        /// Atualiza a data inicial e final da vigencia do contrato a partir do aditivo de data no processo de aprovação.
        /// </summary>
        private void UpdateContractDateConclusion()
        {
            // Only dates that were filled in are applied; a MinValue new date leaves the
            // contract's date as it is. When both are MinValue the contract is not even loaded.
            if (DateConclusion.NewDate != DateTime.MinValue || DateConclusion.NewDateEnd != DateTime.MinValue)
            {
                Contract contract = DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

                if (DateConclusion.NewDate != DateTime.MinValue)
                    contract.DateConclusion = DateConclusion.NewDate;

                if (DateConclusion.NewDateEnd != DateTime.MinValue)
                    contract.DateEnd = DateConclusion.NewDateEnd;

                contract.Update();
            }
        }

        /// <summary>
        /// Atualiza o contrato a partir da aprovação do aditivo.
        /// </summary>
        private void UpdateContractService()
        {
            // Applies readjust and service additives. The distribution value process takes a
            // separate short path. Otherwise each additive line does one of three things: updates
            // its existing contract line, creates a new contract line, or copies only its user
            // fields to the existing line. Documents are then added, the conclusion date may be
            // extended, the balance is recomputed, and the contract is saved once.
            Contract contract = DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

            // Distribution value readjustments change only distribution values and birthday dates;
            // no lines, documents or balance are touched.
            if (IsProcessDistributionValueReadjustment())
            {
                UpdateContractLineDistributionValue();
                UpdateContractLineBirthdayDate(contract);
                return;
            }

            Setting setting = Setting.GetSetting();

            //Libera linhas de ccontratos 
            bool realiseLines = ReleaseLines(contract, setting);
            // Numbering for new lines starts after the current line count, as in the reactivation
            // path.
            int lneNum = contract.Lines.Count;

            if (Lines.IsEmpty())
                throw new Exception(LanguageExtension.i18n("Item de aditivo não definido"));

            // Readjust additives are refused while any of their contract lines has a pending
            // measurement.
            if (IsAdditiveOfReadjust())
                CheckIfExistPendingMeasurement(contract);

            foreach (ContractAdditiveLine line in this.Lines)
            {
                // Lines accepted by IsValidUpdateContractLine change an existing contract line.
                // GetFirstLine throws if that line is missing. The old birthday date is kept, and
                // the date is updated only for readjustments not billed by line value. A balance
                // entry is appended, and installments are recalculated with the old date.
                if (line.IsValidUpdateContractLine())
                {
                    ContractLine contractLine = GetFirstLine(contract, line);

                    //Guarda o aniversário antigo antes de atulaizar
                    DateTime? oldBirthdayDate = contractLine.BirthdayDate;

                    //Altera o aniversário, apernas se a linha estiver sendo reajustada
                    if (line.Readjustment && !line.IsBillingByLineValue())
                        contractLine.UpdateBirthdayDate(line.BirthdayDate, true);

                    //Salva o saldo da linha
                    ContractLineBalance.Append(line, contractLine);

                    //Parcelas
                    //Aditivo de reajuste e Serviço -> Update contract e update in the installments
                    //Aditivo de participação -> Update contarct e does not update in the installments
                    UpdateInstallmentsOfLines(line, contractLine, contract, oldBirthdayDate);

                }
                else
                {
                    //Linhas novas do aditivo de serviço ou aditivo de reajuste que ainga não existem no contrato
                    if ((line.IsSourceAdditive() && line.IsNewAdditive()) || line.Readjustment)
                    {
                        // Same creation path as the reactivation process: a new line numbered
                        // after the existing ones, released according to the settings, and with
                        // the old line flagged when this is a readjustment.
                        ContractLine contractLine = CreateContractLineFromAdditiveLine(line, ref lneNum);

                        //Aprovará as linhas no contrato de acordo com o parâmetro 
                        if (realiseLines)
                            SetRealiseByContract(contract, contractLine);

                        //Se o aditivo for e  reajuste, marca que a primeira linha foi reajustada
                        UpdateOldContractLineToReadjusted(contract, line);

                        if (contract.IsConstumerContract() || contract.IsProviderContract())
                        {
                            //Nova linha do contrato com parcelas criadas a partir do aditivo
                            if ((line.IsBillingByContract()) && line.Installments.Count == 0)
                                throw new Exception(LanguageExtension.i18n("Parcelas não definidas"));

                            // Installments are collected into a list and handed over in one
                            // SetInstallments call after the apportionments are added.
                            List<Installment> installments = new List<Installment>();
                            foreach (InstallmentContractAdditive item in line.Installments)
                            {
                                Installment inst = CreateInstallment(item, line);
                                inst.ContractLineId = contractLine.Id;

                                installments.Add(inst);
                            }

                            foreach (ContractAdditiveApportionment item in line.Apportionments)
                            {
                                Apportionment app = CreateApportionment(item);
                                // Same effective date rule as in the reactivation path, so the
                                // contract needs an existing line.
                                app.EffectiveDate = new ApportionmentService().GeteCurrentEffectiveDate(ContractId, contract.Lines.First().Id, DataBaseAdapter.GetServerDate());

                                contractLine.Apportionments.Add(app);
                            }

                            contractLine.SetInstallments(installments);

                            
                            // Line items, sale report ranges and negotiations are loaded from the
                            // additive line and copied as new children of the contract line.
                            CreateContractLineItemsByAdditiveLines(line, contractLine);
                            CreateContractLineSaleRepRanges(line, contractLine);
                            CreateContractLineLimitValue(line, contractLine);
                        }



                        // The new line is added in memory and saved with the contract Update at
                        // the end.
                        FillUserFieldFromAdditive(contractLine, line);
                        contract.Lines.Add(contractLine);
                    }
                    else //Atualiza campos de usuario nas linhas
                    {
                        // Lines that neither update nor create a contract line only push their
                        // user field values to the matching contract line, which is saved at once.
                        // A missing match throws.
                        ContractLine contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);
                        if (contractLine == null)
                            throw new Exception(LanguageExtension.i18n("Linha do contrato corresponte a linha do aditivo não foi encontrada"));

                        foreach (UserFieldD item in line.UserFields)
                        {
                            // Looks up the additive line's column by the prefixed user field name
                            // and skips fields it does not have. The value is written both to the
                            // dynamic UserFieldItems map and to the contract line's own column.
                            TableAdapterField tableAdapterField = line.Collumns[Prefix.UserFieldName(item.FieldName)];
                            if (tableAdapterField == null)
                                continue;

                            ((IDictionary<string, object>)contractLine.UserFieldItems)[Prefix.UserFieldName(item.FieldName)] = tableAdapterField.Value;
                            contractLine.Collumns[Prefix.UserFieldName(item.FieldName)].Value = tableAdapterField.Value;
                        }

                        contractLine.Update();
                    }
                }
            }

            // Documents are added for every additive that reaches this point, whatever happened to
            // the lines.
            AddDocumentsInContract(contract); //documento são salvos independente de qualquer condição no aditivo
            // The conclusion date may move to the latest billing date. The balance is then
            // recomputed as the sum of AmountIn minus AmountOut over the stored line balances,
            // before the single contract Update.
            UpdateDateConclusionSourceAdditive(contract, setting);

            //Recalcula o saldo do contrato para atualizar o valor do Balance no contrato, pode dar algum problema em contratos muito grande com muitas parcelas
            contract.Balance = ContractLineBalanceQuery.GetContracLineBalances(contract.Id).Sum(c => c.AmountIn - c.AmountOut);
            contract.Update();
        }

        /// <summary>
        /// Price guarantee readjustments skip the check. Otherwise the contract's pending
        /// measurement lines are loaded once, and the first additive line whose ContractLineId
        /// appears among them throws an error naming the item and the contract.
        /// </summary>
        private void CheckIfExistPendingMeasurement(Contract contract)
        {
            if (IsReadjustPriceGuarantee())
                return;

            MeasurementQuerys measurementQuerys = new MeasurementQuerys();
            var measurementLines = measurementQuerys.GetMeasurementLineByContract(contract.Id);

            foreach (var Additiveline in Lines)
            {
                if (measurementLines.Exists(c => c.ContractLineId == Additiveline.ContractLineId))
                {
                    throw new Exception(LanguageExtension.i18n("Existe medição pendente de correção para o item [{0}] [{1}] do contrato [{2}]!{3}Por favor, corrigir antes de realizar esta operação.", Additiveline.ItemCode, Additiveline.ItemName, contract.Id, Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Writes a new open installment for a participation additive directly to the database,
        /// using the additive's partner, its contract and the given warehouse; ParticipationValue
        /// equals DocTotal. The owning contract line is then reloaded and its InstallmentsTotal
        /// raised by one, for example 12 becomes 13.
        /// </summary>
        public void AddInstallmentByAdditiveParticipation(InstallmentContractAdditive installmentAdditive, string whsCode)
        {
            Installment install = DBContractOne.CreateObject<Installment>();
            install.CardCode = CardCode;
            install.CardName = CardName;
            install.DueDate = installmentAdditive.DueDate;
            install.BillingTypeEnum = installmentAdditive.BillingTypeEnum;
            install.ContractId = ContractId;
            install.ContractLineId = installmentAdditive.ContractLineId;
            install.DateBilling = installmentAdditive.BillingDate;
            install.DocTotal = installmentAdditive.DocTotal;
            install.InstallmentStatusEnum = InstallmentStatusEnum.Open;
            install.ItemCode = installmentAdditive.ItemCode;
            install.ItemName = installmentAdditive.ItemName;
            install.WhsCode = whsCode;
            install.RecurrenceTypeEnum = installmentAdditive.RecurrenceTypeEnum;
            install.SourceEnum = LineSourceNum.Additive;
            install.Sequence = installmentAdditive.Sequence;
            install.ParticipationValue = installmentAdditive.DocTotal;
            install.BaseValue = installmentAdditive.BaseValue;
            install.Add();

            //Atualiza número de parcelas da linha.
            ContractLine line = DBContractOne.GetByKey<ContractLine>(install.ContractLineId);
            line.InstallmentsTotal += 1;
            line.Update();
        }

        /// <summary>
        /// Numbers additives per contract as the highest stored SequenceNumber of that contract
        /// plus one. Example: stored numbers 1, 2 and 4 give 5, and no stored additive gives 1.
        /// </summary>
        public void SetSequenceNumber()
        {
            var lst = DBContractOne.GetAll<ContractAdditive>(new KeyValuePair<string, object>(ContractAdditive.FieldsName.ContractId, ContractId));

            // Max on an empty list would throw, so the IsEmpty guard supplies 0 instead.
            SequenceNumber = lst.IsEmpty() ? 0 : lst.Max(c => c.SequenceNumber);
            SequenceNumber += 1;
        }

        /// <summary>
        /// Copies the contract's identity and current dates into the additive. Except for
        /// reactivation additives, a contract with data must be active, or
        /// NotContractAtiveException is thrown. A contract without data resets SequenceNumber to 0,
        /// and a zero number is recalculated at the end, so both cases end with a number set.
        /// </summary>
        public void FillByContract(Contract pContract)
        {
            if (pContract.ContainsData())
            {
                if (!IsReactivationAdditive()) //Valida se o contrato esta ativo na criação de um aditivo em qualquer processo, mas não no processo de reativação
                    CheckIfWasActived(pContract);
            }
            else
                SequenceNumber = 0;

            // ContractTypeEnum is copied here; IsContractTypeNone in the before-add hook checks
            // it.
            this.ContractTypeEnum = pContract.ContractTypeEnum;

            ContractId = pContract.Id;
            CardName = pContract.CardName;
            CardCode = pContract.CardCode;
            CompanyId = pContract.CompanyId;
            // The old dates go onto the date conclusion child, so a date additive keeps the values
            // it replaces.
            DateConclusion.OldDate = pContract.DateConclusion;
            DateConclusion.OldDateEnd = pContract.DateEnd;

            if (SequenceNumber == 0)
                SetSequenceNumber();
        }

        private static void CheckIfWasActived(Contract pContract)
        {
            if (!pContract.IsActived())
                throw new NotContractAtiveException(pContract.Id);
        }

        /// <summary>
        /// Collects the rows describing the change for date conclusion and readjust additives; any
        /// other type gives an empty list.
        /// </summary>
        private IEnumerable<IContractAdditiveLine> GetLines()
        {
            List<IContractAdditiveLine> lst = new List<IContractAdditiveLine>();

            if (TypeEnum == ContractAdditiveTypeEnum.DateConclusion)
                lst.Add(DateConclusion);

            if (TypeEnum == ContractAdditiveTypeEnum.Readjust)
                lst.AddRange(Readjusts);

            return lst;
        }

        /// <summary>
        /// Only pending approval and pending correction count as editable.
        /// RefreshInstallmentsByDateEnd and ModifyStateDateConclusion check this.
        /// </summary>
        public bool IsEditable() => StatusEnum.IsPendingApproval() || StatusEnum.IsPendingCorrection();

        //Define se mostrará os botões de "Additivy contract Provider"
        public bool ShouldOpenAdditiveProvider()
        {
            // IsProviderContract runs first and loads the contract, throwing when it is not found.
            // The type checks after it only read TypeEnum.
            return IsProviderContract() || IsDateConclusion() || IsMultipleAdjustments() || IsBusinessPartnerChange();
        }

        /// <summary>
        /// Approval rows stored for this additive, in the order the query returns them.
        /// </summary>
        public IEnumerable<ContractAdditiveApproval> GetApprovalSequences()
        {
            return DBContractOne.GetAll<ContractAdditiveApproval>(new KeyValuePair<string, object>(ContractAdditiveApproval.FieldsName.ContractAdditiveId, Id));
        }

        /// <summary>
        /// Sets the status only in memory, so the caller must still save the additive. It also
        /// clears the Readjusted flag on the contract lines named by readjustment lines, saving
        /// each of those lines at once.
        /// </summary>
        public void Disapprove()
        {
            SetDisaproved();
            SetContractLineReadjusment();
        }

        public void SetApprove()
        {
            StatusEnum = ContractStatusEnum.Approved;
        }

        void SetDisaproved()
        {
            StatusEnum = ContractStatusEnum.Disapproved;
        }

        /// <summary>
        /// Throws the given message unless the additive is pending approval.
        /// </summary>
        void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
        {
            if (!StatusEnum.IsPendingApproval())
                throw new Exception(pMessageIfNotApproved);
        }

        /// <summary>
        /// Sends the additive into the approval flow built by ApprovalServiceFactory, under the
        /// connected user and the additive's contract type.
        /// </summary>
        public void Approve()
        {
            ApprovalService approvalService = ApprovalServiceFactory.CreateApprovalForContractAdditive();
            approvalService.SendDocToApproval(Id, 0, Connection.Instance.ConnectionParameter.UserName, this.ContractTypeEnum);
        }

        /// <summary>
        /// TrueForAll returns true for an empty list, so an additive with no approval rows counts
        /// as fully approved.
        /// </summary>
        public bool AllSequencesApproved()
        {
            List<ContractAdditiveApproval> lst = GetApprovalSequences().ToList();
            return lst.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
        }

        public void CorrectionRequest()
        {
            SetPendingCorrection();
        }

        void SetPendingCorrection()
        {
            StatusEnum = ContractStatusEnum.PendingCorrection;
        }

        public void SetPendingAprovation()
        {
            StatusEnum = ContractStatusEnum.PendingApproval;
        }

        public bool IsPendingCorrection() => StatusEnum == ContractStatusEnum.PendingCorrection;

        public bool IsPendingApprovation() => StatusEnum == ContractStatusEnum.PendingApproval;

        /// <summary>
        /// Deleted lines are skipped. Each remaining line throws from its own check when its usage
        /// is missing.
        /// </summary>
        void CheckIfUsageIsEmpty()
        {
            Lines.Where(c => c.StateRecord != eState.Deleted).ToList().ForEach(c => c.CheckIfUsageIsEmpty());
        }

        /// <summary>
        /// Loads the contract on every call and throws when ContractId does not match an existing
        /// contract. IsProviderContract follows the same rule.
        /// </summary>
        public bool IsConstumerContract()
        {
            Contract contract = new ContractQuery().GetContractById(ContractId);

            if (contract == null)
                throw new Exception(LanguageExtension.i18n("Não foi possível obter o contrato para determinar o seu tipo no processo aditivo"));

            return contract.IsConstumerContract();
        }

        public bool IsProviderContract()
        {
            Contract contract = new ContractQuery().GetContractById(ContractId);

            if (contract == null)
                throw new Exception(LanguageExtension.i18n("Não foi possível obter o contrato para determinar o seu tipo no processo aditivo"));

            return contract.IsProviderContract();
        }

        public bool IsAproved()
        {
            return StatusEnum == ContractStatusEnum.Approved;
        }

        /// <summary>
        /// For each readjustment line, the referenced contract line is reloaded, its Readjusted
        /// flag cleared and the line saved. An additive without readjustment lines changes nothing.
        /// </summary>
        void SetContractLineReadjusment()
        {
            IEnumerable<ContractAdditiveLine> readjustAdditives = this.Lines.Where(c => c.Readjustment);
            foreach (ContractAdditiveLine oReadjustAdditives in readjustAdditives)
            {
                ContractLine oContractLine = DBContractOne.GetByKey<ContractLine>(oReadjustAdditives.ContractLineId);

                oContractLine.Readjusted = false;
                oContractLine.Update();
            }
        }

        /// <summary>
        /// Replaces all lines with one service line per line of the given purchase document. Each
        /// line copies item, quantity, price, usage, project, warehouse, cost centers and sales
        /// person, with TaxRate fixed at 100. Comments, the total and the source document reference
        /// are then taken from the document.
        /// </summary>
        public void FillByPurchaseOrQuotationsOrder(int purchaseQuotationId, BoObjectTypes boObjectTypes, ISboRepository sboRepository)
        {
            UnitMeasurementService unitMeasurementService = new UnitMeasurementService();
            // The document is read through the given repository. Lines is cleared afterwards, so a
            // failing read leaves the current lines in place.
            Documents quotationSbo = sboRepository.GetByKey(boObjectTypes, purchaseQuotationId);

            Lines.Clear();

            for (int i = 0; i < quotationSbo.Lines.Count; i++)
            {
                // SetCurrentLine moves the document's line cursor, so every Lines property read
                // below refers to line i.
                quotationSbo.Lines.SetCurrentLine(i);

                ContractAdditiveLine item = DBContractOne.CreateObject<ContractAdditiveLine>();
                item.TypeEnum = ContractAdditiveTypeEnum.Service;
                item.ItemCode = quotationSbo.Lines.ItemCode;
                item.ItemName = quotationSbo.Lines.ItemDescription;
                item.Quantity = quotationSbo.Lines.Quantity.To<decimal>();
                item.PriceUnit = quotationSbo.Lines.Price.To<decimal>();
                item.TaxRate = 100;
                item.UsageId = quotationSbo.Lines.Usage.To<int>();
                item.PrjCode = quotationSbo.Lines.ProjectCode;
                item.WhsCode = quotationSbo.Lines.WarehouseCode;
                item.QuotationLineNum = quotationSbo.Lines.LineNum;
                // The unit of measure comes from the purchase document line through the unit
                // measurement service.
                item.MeasureUnitId = unitMeasurementService.GetUnitFromPurchaseDocLine(quotationSbo.Lines, item.ItemCode);
                item.OcrCode = quotationSbo.Lines.CostingCode;
                item.OcrCode2 = quotationSbo.Lines.CostingCode2;
                item.OcrCode3 = quotationSbo.Lines.CostingCode3;
                item.OcrCode4 = quotationSbo.Lines.CostingCode4;
                item.OcrCode5 = quotationSbo.Lines.CostingCode5;
                item.SlpCode = quotationSbo.Lines.SalesPersonCode;
                item.FillByUserFieldsSbo(quotationSbo.Lines.UserFields.Fields);
                item.SetFieldsBillingMeasurement();
                item.RefreshInstallments();

                item.SourceEnum = LineSourceNum.Additive;
                item.FillUserFieldsByDocument(quotationSbo.Lines);

                Lines.Add(item);
            }
            // Billing dates are derived only after every line exists, from each line's billing
            // month and day.
            Lines.ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));

            Comments = quotationSbo.Comments;
            // Example: two lines with balances 100 and 250.5 give a DocTotal of 350.5.
            DocTotal = Lines.Sum(c => c.LineTotalBalance);
            ObjTypeSboEnum = boObjectTypes;
            DocEntrySbo = quotationSbo.DocEntry;
        }


        /// <summary>
        /// Each check compares ObjTypeSboEnum with one SAPbobsCOM object type. The Has*Atached
        /// variants also require a non-zero DocEntrySbo.
        /// </summary>
        public bool IsPurchaseRequest() => ObjTypeSboEnum == BoObjectTypes.oPurchaseRequest;

        public bool IsPurchaseQuotations() => ObjTypeSboEnum == BoObjectTypes.oPurchaseQuotations;

        public bool IsPurchaseOrder() => ObjTypeSboEnum == BoObjectTypes.oPurchaseOrders;

        public bool IsSalesOrder() => ObjTypeSboEnum == BoObjectTypes.oOrders;

        public bool IsSalesQuotation() => ObjTypeSboEnum == BoObjectTypes.oQuotations;

        public bool IsDocumentSale() => IsSalesQuotation() || IsSalesOrder();

        public bool IsDocumentPurchase() => IsPurchaseQuotations() || IsPurchaseOrder() || IsPurchaseRequest();

        public bool HasPurchaseRequestAtached() => HasDocumentAtached() && IsPurchaseRequest();

        /// <summary>
        /// A DocEntrySbo of 0 means no linked document.
        /// </summary>
        public bool HasDocumentAtached() => DocEntrySbo != default;

        public bool HasSalesQuotationAtached() => HasDocumentAtached() && IsSalesQuotation();

        public bool HasSalesOrderAtached() => HasDocumentAtached() && IsSalesOrder();

        public bool HasPurchaseQuotationAtached() => HasDocumentAtached() && IsPurchaseQuotations();

        public bool HasPurchaseOrderAtached() => HasDocumentAtached() && IsPurchaseOrder();

        public bool IsServiceAdditiveOrReativationAdditive() => IsReactivationAdditive() || IsServiceAdditive();

        /// <summary>
        /// The type checks compare TypeEnum only and do not look at lines or status.
        /// </summary>
        public bool IsServiceAdditive() => ContractAdditiveTypeEnum.Service.Equals(TypeEnum);

        public bool IsAdditiveOfReadjust() => ContractAdditiveTypeEnum.Readjust.Equals(TypeEnum);

        public bool IsReactivationAdditive() => ContractAdditiveTypeEnum.ReactivationAdditive.Equals(TypeEnum);

        public bool IsDateConclusion() => ContractAdditiveTypeEnum.DateConclusion.Equals(TypeEnum);

        public bool IsMultipleAdjustments() => ContractAdditiveTypeEnum.MultipleAdjustments.Equals(TypeEnum);

        public bool IsBusinessPartnerChange() => ContractAdditiveTypeEnum.BusinessPartnerChange.Equals(TypeEnum);

        /// <summary>
        /// For service additives with an attached purchase quotation. With onlyCloseDocument, the
        /// whole document is closed if still open and then stamped with the contract Id. Otherwise
        /// the document is stamped, the lines whose item codes appear on the additive are closed,
        /// and the document is updated.
        /// </summary>
        void CloseLinesOfPurchaseQuotation(bool onlyCloseDocument)
        {
            if (!IsServiceAdditive() || !HasPurchaseQuotationAtached())
                return;

            Documents quotation = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseQuotations, DocEntrySbo);
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(quotation, ContractId);

                IEnumerable<string> itemCodes = this.Lines.Select(c => c.ItemCode);
                ContractSboService.CloseLinesSbo(quotation, itemCodes);
                ContractSboService.UpdateDocSbo(quotation);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(quotation))
                    ContractSboService.CloseDocSbo(quotation);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseQuotations, ContractId, DocEntrySbo);
            }
        }

        /// <summary>
        /// Same two modes as CloseLinesOfPurchaseQuotation, applied to an attached purchase order.
        /// </summary>
        void CloseLinesOfPurchaseOrder(bool onlyCloseDocument)
        {
            if (!IsServiceAdditive() || !HasPurchaseOrderAtached())
                return;

            Documents order = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseOrders, DocEntrySbo);
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(order, ContractId);

                IEnumerable<string> itemCodes = this.Lines.Select(c => c.ItemCode);
                ContractSboService.CloseLinesSbo(order, itemCodes);
                ContractSboService.UpdateDocSbo(order);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(order))
                    ContractSboService.CloseDocSbo(order);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseOrders, ContractId, DocEntrySbo);
            }
        }

        /// <summary>
        /// For customer contracts with an attached sales quotation. The quotation is stamped with
        /// the contract Id first, and the method stops if the quotation is already closed.
        /// Otherwise, depending on DoNotCloseSalesQuotationLines, either the lines for the
        /// additive's item codes are closed, or the whole document is closed and stamped again.
        /// </summary>
        void CloseLinesOfQuotation()
        {
            if (!IsConstumerContract() || !HasSalesQuotationAtached())
                return;

            Documents quotation = ContractSboService.GetDocumentSbo(BoObjectTypes.oQuotations, DocEntrySbo);
            ContractSboService.SetContractIdInDocSbo(quotation, ContractId);

            if (ContractSboService.IsDocumentClosed(quotation))
                return;

            quotation = ContractSboService.GetDocumentSbo(BoObjectTypes.oQuotations, DocEntrySbo);

            Setting setting = Setting.GetSetting();
            if (!setting.DoNotCloseSalesQuotationLines)
            {
                IEnumerable<string> itemCodes = this.Lines.Select(c => c.ItemCode);
                ContractSboService.CloseLinesWithNotStockControl(quotation, itemCodes);
                ContractSboService.UpdateDocSbo(quotation);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(quotation))
                    ContractSboService.CloseDocSbo(quotation);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oQuotations, ContractId, DocEntrySbo);
            }
        }

        /// <summary>
        /// For customer contracts with an attached sales order. onlyCloseDocument closes and stamps
        /// the whole document. Otherwise the order is stamped, left alone if already closed, and
        /// read again before the lines for the additive's item codes are closed.
        /// </summary>
        void CloseLinesOfOrder(bool onlyCloseDocument)
        {
            if (!IsConstumerContract() || !HasSalesOrderAtached())
                return;

            Documents order = ContractSboService.GetDocumentSbo(BoObjectTypes.oOrders, DocEntrySbo);
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(order, ContractId);

                if (ContractSboService.IsDocumentClosed(order))
                    return;

                order = ContractSboService.GetDocumentSbo(BoObjectTypes.oOrders, DocEntrySbo);
                IEnumerable<string> itemCodes = this.Lines.Select(c => c.ItemCode);
               
                ContractSboService.CloseLinesWithNotStockControl(order, itemCodes);
                ContractSboService.UpdateDocSbo(order);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(order))
                    ContractSboService.CloseDocSbo(order);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oOrders, ContractId, DocEntrySbo);
            }
        }

        /// <summary>
        /// True when at least one approval sequence is configured for the additive place.
        /// </summary>
        bool ApprovalSequenceExists()
        {
            var sec = DBContractOne.GetAll<ApprovalSequence>(new KeyValuePair<string, object>(ApprovalSequence.FieldsName.PlaceId, ApprovalPlaceEnum.ContractAdditive.To<int>()));
            return !sec.IsEmpty();
        }

        /// <summary>
        /// Sets the key before the inherited GetByKey, so the select hook reloads the children for
        /// that Id.
        /// </summary>
        public bool GetByKey(int id)
        {
            Id = id;
            return GetByKey();
        }

        /// <summary>
        /// Like FillByPurchaseOrQuotationsOrder but for sales documents. It also reads hired
        /// quantity, segment, minimum value and its type, financial index and measurement-by from
        /// the line user fields. It sets a default apportionment on each line and derives
        /// installments from the document's payment terms.
        /// </summary>
        public void FillByQuotation(int QuotId, BoObjectTypes boObjectTypes, ISboRepository sboRepository)
        {
            UnitMeasurementService unitMeasurementService = new UnitMeasurementService();
            var company = ContractSboService.GetSboCompany();
            Documents quotationSbo = sboRepository.GetByKey(boObjectTypes, QuotId);

            Lines.Clear();

            for (int i = 0; i < quotationSbo.Lines.Count; i++)
            {
                quotationSbo.Lines.SetCurrentLine(i);

                object qtdHired = quotationSbo.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value;
                // A null hired quantity is allowed, but zero or less is not. Lines are cleared before
                // throwing so no partial import remains.
                if (qtdHired != null && qtdHired.To<decimal>() <= 0)
                {
                    Lines.Clear();
                    throw new Exception(LanguageExtension.i18n("A [{0}] não foi preenchida corretamente na cotação/pedido de venda [{1}], item [{2}] - [{3}], a mesma não pode ter o valor menor ou igual a zero, atualize o valor do campo e tente novamente.", QueryUserService.UserFieldsDescription.QtdHired, quotationSbo.DocEntry, quotationSbo.Lines.ItemCode, quotationSbo.Lines.ItemDescription));
                }

                ContractAdditiveLine item = DBContractOne.CreateObject<ContractAdditiveLine>();
                item.TypeEnum = ContractAdditiveTypeEnum.Service;
                item.ItemCode = quotationSbo.Lines.ItemCode;
                item.ItemName = quotationSbo.Lines.ItemDescription;
                item.Quantity = quotationSbo.Lines.Quantity.To<decimal>();
                // A null user field value becomes 0. The same null-to-default rule applies to
                // segment, minimum value, minimum value type and financial index below.
                item.QuantityHired = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_QtdHired").Value == null ? 0 : ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_QtdHired").Value.To<decimal>();
                item.PriceUnit = quotationSbo.Lines.Price.To<decimal>();
                item.UsageId = quotationSbo.Lines.Usage.To<int>();
                item.MeasureUnitId = unitMeasurementService.GetUnitFromDocLine(quotationSbo.Lines, item.ItemCode);
                item.OcrCode = quotationSbo.Lines.CostingCode;
                item.OcrCode2 = quotationSbo.Lines.CostingCode2;
                item.OcrCode3 = quotationSbo.Lines.CostingCode3;
                item.OcrCode4 = quotationSbo.Lines.CostingCode4;
                item.OcrCode5 = quotationSbo.Lines.CostingCode5;
                item.WhsCode = quotationSbo.Lines.WarehouseCode;
                item.QuotationLineNum = quotationSbo.Lines.LineNum;
                item.SlpCode = quotationSbo.Lines.SalesPersonCode;
                item.TaxRate = 100;
                item.SourceEnum = LineSourceNum.Additive;
                item.Segment = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_SegRecDLO").Value == null ? string.Empty : ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_SegRecDLO").Value.ToString();
                item.PrjCode = quotationSbo.Lines.ProjectCode;
                item.MinimumValue = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MinimumValue").Value == null ? 0.ToDecimal(): ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MinimumValue").Value.To<decimal>();
                item.MinimumValueTypeId = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MinimumValueTypeId").Value == null ? 0.ToInt() : ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MinimumValueTypeId").Value.To<int>();
                item.FinancialIndexId = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_FinancialIndexId").Value == null ? 0.ToInt() : ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_FinancialIndexId").Value.To<int>();
                object measurementById = ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MeasurementById").Value;
                // A null or zero measurement-by value falls back to MeasurementByEnum.ByQuantity.
                item.MeasurementById = measurementById != null && measurementById.To<int>() != 0.ToDecimal() ? ((SAPbobsCOM.Fields)((SAPbobsCOM.UserFields)quotationSbo.Lines.UserFields).Fields).Item("U_MeasurementById").Value.To<int>() : (int)MeasurementByEnum.ByQuantity;
                item.FillUserFieldsByDocument(quotationSbo.Lines);
                item.FillByUserFieldsSbo(quotationSbo.Lines.UserFields.Fields);
                item.SetFieldsBillingMeasurement();
                item.FillBillingDayAndMonth(quotationSbo.Lines.UserFields.Fields);
                Lines.Add(item);

                // The default apportionment is built after the line joins Lines and uses the
                // additive's CardCode and CompanyId, which FillByContract sets.
                item.IsDefaultApportionment = true;
                item.RefreshDefaultApportionment(CardCode, CompanyId);
            }

            // Installments from the payment terms are set before the billing dates are derived
            // from them.
            SetPaymentGroup(company, quotationSbo);

            Lines.ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));

            Comments = quotationSbo.Comments;
            DocTotal = Lines.Sum(c => c.LineTotalBalance);
            ObjTypeSboEnum = boObjectTypes;
            DocEntrySbo = quotationSbo.DocEntry;
        }

        /// <summary>
        /// Changes only lines without installments that bill by contract. They become monthly
        /// installment billing with as many installments as the document's payment term defines,
        /// and their installments are rebuilt. For example, a term of 3 installments gives
        /// InstallmentsTotal 3.
        /// </summary>
        private void SetPaymentGroup(Company company, Documents quotation)
        {
            foreach (ContractAdditiveLine Additiveline in Lines.Where(c => c.StateRecord != eState.Deleted))
            {
                if (Additiveline.InstallmentsTotal != 0)
                    continue;

                if (Additiveline.IsBillingByContract())
                {
                    // The payment term is read again for each qualifying line.
                    Obberel.DI.B1.PaymentTerms.PaymentTerm payTerm = new Obberel.DI.B1.PaymentTerms.PaymentTerm(company.CompanyDB);
                    payTerm.GetByKey(quotation.PaymentGroupCode);

                    Additiveline.BillingTypeEnum = BillingTypeEnum.Installment;
                    Additiveline.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
                    Additiveline.InstallmentsTotal = payTerm.InstNum;
                    Additiveline.RefreshInstallments();
                }
            }
        }




        /// <summary>
        /// Builds a participation readjust additive for one contract line. The additive is first
        /// filled from the contract. One service line then copies the contract line and carries the
        /// given percent, quantity and value as both the additive amounts and the new balances.
        /// </summary>
        public void FillByContractAndLine(ContractLine contractLine, decimal additivePercent, decimal additiveQuantity, decimal additiveValue, decimal baseValue)
        {
            Contract contract = new ContractQuery().GetContractById(contractLine.ContractId);

            this.ContractTypeEnum = contract.ContractTypeEnum;
            TypeEnum = ContractAdditiveTypeEnum.Readjust;
            AdditiveByParticipation = true;

            FillByContract(contract);

            ContractAdditiveLine line = DBContractOne.CreateObject<ContractAdditiveLine>();
            line.AdditiveByParticipation = true;
            line.WhsCode = contractLine.WhsCode;
            line.TypeEnum = ContractAdditiveTypeEnum.Service;
            line.BillingTypeEnum = contractLine.BillingTypeEnum;
            line.RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum;
            line.SourceEnum = LineSourceNum.Additive;
            line.FillByContractLine(contractLine);
            line.AdditivePercent = additivePercent;
            line.AdditiveQuantity = additiveQuantity;
            line.AdditivePriceUnit = contractLine.PriceUnit;
            line.AdditiveLineTotal = additiveValue;
            line.AdditiveNewQuantityBalance = additiveQuantity;
            line.AdditiveNewTotalBalance = additiveValue;

            // A contract line with no balance gets a single installment for the additive value,
            // due and billed on today's server date, with the given base value. Lines with a
            // balance get no installment here.
            if (contractLine.LineTotalBalance == 0)
            {
                InstallmentContractAdditive install = DBContractOne.CreateObject<InstallmentContractAdditive>();
                install.FillByContractAdditiveLine(line);
                install.DateAdd = DataBaseAdapter.GetServerDate();
                install.ContractLineId = contractLine.Id;
                install.DueDate = install.DateAdd;
                install.BillingDate = install.DateAdd;
                install.BaseValue = baseValue;

                line.Installments.Add(install);
            }

            // User field checks and the default apportionment come after all the line's values are
            // set.
            line.ValidUserFieldFromAutomaticAdditive(contractLine);
            line.IsDefaultApportionment = true;
            line.RefreshDefaultApportionment(CardCode, CompanyId);
            Lines.Add(line);
        }

        /// <summary>
        /// Percent change from the old value to the new one. Example: 110 over 100 gives (1.1 - 1)
        /// * 100 = 10, and 90 over 100 gives -10. A zero old value returns 0 instead of dividing.
        /// </summary>
        public decimal CalcPercentValue(decimal newValue, decimal oldValue)
        {
            if (oldValue == 0)
                return 0;

            return ((newValue / oldValue) - 1) * 100;
        }

        /// <summary>
        /// Scales the quantity by the share of the line total that the additive value represents.
        /// Example: value 50, quantity 10 and line total 200 give 500 / 200 = 2.5. A zero line
        /// total returns 1.
        /// </summary>
        public decimal CalcQuantity(ContractLine contractLine, decimal lineTotal, decimal quantity, decimal additiveValue)
        {
            if (lineTotal == 0)
                return 1;

            return (additiveValue * quantity) / lineTotal;

        }

        /// <summary>
        /// True only for reactivation additives when some contract line is in total disagreement.
        /// </summary>
        public bool ShowContracLines(List<ContractLine> lines)
        {
            return IsReactivationAdditive() && lines.Exists(c => c.DisagreedStatusEnum == DisagreementContractTypeEnum.Total);
        }

        /// <summary>
        /// Needs ExtendToBillingDate and a service additive. It moves the contract's conclusion
        /// date forward to the latest billing date found in any additive line's installments.
        /// Example: a conclusion date of 31/12 and a latest billing date of 15/02 move it to 15/02.
        /// The date is never moved back.
        /// </summary>
        public void UpdateDateConclusionSourceAdditive(Contract contract, Setting setting)
        {
            if (!setting.ExtendToBillingDate || !(TypeEnum == ContractAdditiveTypeEnum.Service))
                return;

            foreach (ContractAdditiveLine addLine in this.Lines)
            {
                if (addLine.Installments.IsEmpty())
                    continue;

                // Billing dates are compared by date only; lines without installments were skipped
                // above.
                DateTime maxDate = addLine.Installments.Max(c => c.BillingDate).Date;

                if (maxDate > contract.DateConclusion.Date)
                    contract.DateConclusion = maxDate;
            }
        }

        /// <summary>
        /// Marks an existing date conclusion record modified only while the additive is editable; a
        /// New record keeps its state.
        /// </summary>
        public void ModifyStateDateConclusion()
        {
            if (DateConclusion.StateRecord == eState.New || !IsEditable())
                return;

            DateConclusion.SetModifyState();
        }
        /// <summary>
        /// Lets each line adjust its installments and apportionments according to whether this
        /// additive is still editable.
        /// </summary>
        public void ChangeStateOfLines()
        {
            foreach (ContractAdditiveLine line in this.Lines)
            {
                line.UpdateInstallmentIfAdditiveIsEditable(this);
                line.UpdateApportionmentIfAdditiveIsEditable(this);
            }
        }

        /// <summary>
        /// Only Unchanged documents move to the given state; new, modified and deleted ones keep
        /// theirs.
        /// </summary>
        public void ChangeStateRecordForNewDocumenbts(eState state)
        {
            foreach (ContractAdditiveDocument item in Docs)
            {
                if (item.StateRecord == eState.Unchanged)
                    item.StateRecord = state;
            }
        }

        /// <summary>
        /// Total while adding. Contract-sourced lines and additive lines with a parent additive
        /// count their AdditiveLineTotal when Modified. Additive lines without a parent count their
        /// LineTotalBalance when New. Example: one modified contract line adding 100 plus one new
        /// line of 300 gives 400.
        /// </summary>
        public decimal GetTotalWhenAdding()
        {
            decimal totalContract = Lines.Where(c => (c.IsSourceContract() || ((c.IsSourceAdditive()) && !c.ContractAdditiveFatherId.IsNullOrZero())) && c.IsEqualStateRecord(eState.Modified)).Sum(c => c.AdditiveLineTotal);
            decimal totalAdditives = Lines.Where(c => (c.IsSourceAdditive() && c.ContractAdditiveFatherId.IsNullOrZero()) && c.IsEqualStateRecord(eState.New)).Sum(c => c.LineTotalBalance);

            return totalContract + totalAdditives;
        }

        /// <summary>
        /// Same split while updating: the first group counts Unchanged and Modified lines, and the
        /// second counts every line not Deleted.
        /// </summary>
        public decimal GetTotalWhenUpdating()
        {
            decimal totalContract = Lines.Where(c => (c.IsSourceContract() || ((c.IsSourceAdditive()) && !c.ContractAdditiveFatherId.IsNullOrZero())) && (c.IsEqualStateRecord(eState.Unchanged) || c.IsEqualStateRecord(eState.Modified))).Sum(c => c.AdditiveLineTotal);
            decimal totalAdditives = Lines.Where(c => (c.IsSourceAdditive() && c.ContractAdditiveFatherId.IsNullOrZero()) && !(c.IsEqualStateRecord(eState.Deleted))).Sum(c => c.LineTotalBalance);

            return totalContract + totalAdditives;
        }


        /// <summary>
        /// Same split with no record state filter at all.
        /// </summary>
        public decimal GetValueTotalAddedOfLines()
        {
            decimal total1 = Lines.Where(c => (c.IsSourceContract() || (c.IsSourceAdditive() && !c.ContractAdditiveFatherId.IsNullOrZero()))).Sum(c => c.AdditiveLineTotal);
            decimal total2 = Lines.Where(c => (c.IsSourceAdditive() && c.ContractAdditiveFatherId.IsNullOrZero())).Sum(c => c.LineTotalBalance);
            return total1 + total2;
        }


        /// <summary>
        /// Maps an additive line to a new, unsaved ContractLine. lineNum is incremented before use
        /// and written back through ref, so consecutive calls number lines one after another.
        /// Project code, due date base and reference date are copied only when set, and a MinValue
        /// birthday date becomes null.
        /// </summary>
        public ContractLine CreateContractLineFromAdditiveLine(ContractAdditiveLine line, ref int lineNum)
        {
            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            lineNum = lineNum + 1;
            contractLine.LineNum = lineNum;
            contractLine.ContractAdditiveLineId = line.Id;
            contractLine.ItemCode = line.ItemCode;
            contractLine.ItemName = line.ItemName;
            contractLine.Quantity = line.Quantity;
            contractLine.PriceUnit = line.PriceUnit;
            contractLine.SourceEnum = LineSourceNum.Additive;
            contractLine.ContractAdditiveId = Id;
            contractLine.TaxRate = line.TaxRate;
            contractLine.UsageId = line.UsageId;
            contractLine.MeasureUnitId = line.MeasureUnitId;
            contractLine.OcrCode = line.OcrCode;
            contractLine.OcrCode2 = line.OcrCode2;
            contractLine.OcrCode3 = line.OcrCode3;
            contractLine.OcrCode4 = line.OcrCode4;
            contractLine.OcrCode5 = line.OcrCode5;
            contractLine.WhsCode = line.WhsCode;
            if (!line.PrjCode.IsNullOrEmpty())
                contractLine.PrjCode = line.PrjCode;
            contractLine.SlpCode = line.SlpCode;

            if (line.DueDate != DateTime.MinValue)
                contractLine.DueDateBase = line.DueDate;
            contractLine.BillingTypeEnum = line.BillingTypeEnum;
            contractLine.RecurrenceTypeEnum = line.RecurrenceTypeEnum;
            contractLine.MeasurementByEnum = line.MeasurementByEnum;
            contractLine.BirthdayDate = (line.BirthdayDate == DateTime.MinValue) ? (DateTime?)null : line.BirthdayDate;
            contractLine.FinancialIndexId = line.FinancialIndexId;
            contractLine.Readjusted = false;
            contractLine.QuotationLineNum = line.QuotationLineNum;
            contractLine.Segment = line.Segment;
            contractLine.ByParticipation = line.ByParticipation;
            contractLine.ParticipationPercent = line.ParticipationPercent;
            contractLine.LineProcessType = line.LineProcessType;
            contractLine.ReadjustmentValueTypeEnum = line.ReadjustmentValueTypeEnum;
            contractLine.UseListItemsEnum = line.UseListItemsEnum;
            contractLine.ContractLineRefId = line.AdditiveLineRefId;
            contractLine.CalculationTypeEnum = line.CalculationTypeEnum;
            if (!DateTime.MinValue.Equals(line.ReferenceDate))
                contractLine.ReferenceDate = line.ReferenceDate;
            contractLine.Guaranteed = line.Guaranteed;
            contractLine.GuaranteedSeq = line.GuaranteedSeq;
            contractLine.Prorated = line.Prorated;
            contractLine.AutomaticBilling = line.AutomaticBilling;
            contractLine.ProratedBaseValue = line.ProratedBaseValue;
            contractLine.SaleRepRangeTypeEnum = line.SaleRepRangeTypeEnum;
            contractLine.SaleReportValueSourceEnum = line.SaleReportValueSourceEnum;
            contractLine.SaleReportValueBase = line.SaleReportValueBase;
            contractLine.ChargeNegativeBalance = line.ChargeNegativeBalance;
            contractLine.ProductPriceSourceEnum = line.ProductPriceSourceEnum;
            contractLine.GuaranteedMinimumTypeEnum = line.GuaranteedMinimumTypeEnum;
            contractLine.CondominiumIndexTypeEnum = line.CondominiumIndexTypeEnum;
            contractLine.GrossUpPercent = line.GrossUpPercent;
            contractLine.Notes = line.Notes;

            return contractLine;
        }

        /// <summary>
        /// Only for readjustment lines. The contract line being replaced is flagged Readjusted and
        /// saved at once. When the additive line carries a price guarantee, the old line also loses
        /// its guarantee and guarantee sequence.
        /// </summary>
        public void UpdateOldContractLineToReadjusted(Contract contract, ContractAdditiveLine additiveLine)
        {
            if (additiveLine.Readjustment)
            {
                ContractLine currentLine = GetFirstLine(contract, additiveLine);
                currentLine.Readjusted = true;

                //Garantia de preço
                if (additiveLine.Guaranteed)
                {
                    currentLine.Guaranteed = false;
                    currentLine.GuaranteedSeq = 0;
                }

                currentLine.Update();
            }
        }

        /// <summary>
        /// Copies an additive installment into a new open contract installment for this contract,
        /// taking the warehouse from the additive line. ContractLineId is left for callers to set.
        /// Reference dates are copied only when Verify.IsValidDate accepts them.
        /// </summary>
        public Installment CreateInstallment(InstallmentContractAdditive item, ContractAdditiveLine line)
        {
            Installment installment = DBContractOne.CreateObject<Installment>();
            installment.DueDate = item.DueDate;
            installment.BillingTypeEnum = item.BillingTypeEnum;
            installment.ContractId = ContractId;
            installment.DateBilling = item.BillingDate;
            installment.DocTotal = item.DocTotal;
            installment.MinimumValue = item.MinimumValueOfInstallment;
            installment.InstallmentStatusEnum = InstallmentStatusEnum.Open;
            installment.ItemCode = item.ItemCode;
            installment.ItemName = item.ItemName;
            installment.WhsCode = line.WhsCode;
            installment.RecurrenceTypeEnum = item.RecurrenceTypeEnum;
            installment.SourceEnum = LineSourceNum.Additive;
            installment.Sequence = item.Sequence;
            if (Verify.IsValidDate(item.ReferenceDateInitial))
                installment.ReferenceDateInitial = item.ReferenceDateInitial;
            if (Verify.IsValidDate(item.ReferenceDateFinal))
                installment.ReferenceDateFinal = item.ReferenceDateFinal;
            installment.DaysForProrated = item.DaysForProrated;
            installment.DiscPercent = item.DiscPercent;


            return installment;
        }

        /// <summary>
        /// Field-by-field copy of an additive apportionment. The effective date is left for the
        /// caller to set.
        /// </summary>
        public Apportionment CreateApportionment(ContractAdditiveApportionment item)
        {
            Apportionment apportionment = DBContractOne.CreateObject<Apportionment>();
            apportionment.LineNum = item.LineNum;
            apportionment.CardCode = item.CardCode;
            apportionment.CardName = item.CardName;
            apportionment.CompanyId = item.CompanyId;
            apportionment.ContractId = item.ContractId;
            apportionment.ContractLineId = item.ContractLineId;
            apportionment.ItemCode = item.ItemCode;
            apportionment.ItemName = item.ItemName;
            apportionment.Percentage = item.Percentage;
            apportionment.PriceUnit = item.PriceUnit;
            apportionment.Quantity = item.Quantity;
            apportionment.Usages = item.Usages;
            apportionment.Value = item.Value;
            apportionment.WhsCode = item.WhsCode;
            apportionment.AlternativeItemName = item.AlternativeItemName;

            return apportionment;
        }

        /// <summary>
        /// Loads the additive line's items first, then adds a copy of each one to the contract
        /// line.
        /// </summary>
        private void CreateContractLineItemsByAdditiveLines(ContractAdditiveLine line, ContractLine contractLine)
        {
            line.FillLineItems();

            foreach (ContractAdditiveLineItem item in line.LineItems)
                CreateContractLineItemByAdditiveLine(item, contractLine);
        }

        private void CreateContractLineItemByAdditiveLine(ContractAdditiveLineItem item, ContractLine contractLine)
        {
            ContractLineItem contractLineItem = DBContractOne.CreateObject<ContractLineItem>();
            contractLineItem.FillByAdditiviLineItem(item);

            contractLine.LineItems.Add(contractLineItem);
        }

        /// <summary>
        /// Ranges are loaded and checked against the line's range type before copying;
        /// ValidSaleRepType throws before any range is added.
        /// </summary>
        private void CreateContractLineSaleRepRanges(ContractAdditiveLine line, ContractLine contractLine)
        {
            line.FillSaleRepRanges();
            line.ValidSaleRepType();

            foreach (AdditiveLineSaleRepRange item in line.SaleRepRanges)
            {
                ContractLineSaleRepRange range = DBContractOne.CreateObject<ContractLineSaleRepRange>();

                range.FillByBy(item);
                contractLine.SaleRepRanges.Add(range);
            }
        }

        /// <summary>
        /// Negotiations are copied only for lines that can use expression parameters.
        /// </summary>
        private void CreateContractLineLimitValue(ContractAdditiveLine line, ContractLine contractLine)
        {
            if (!line.CanUseExpressionParam())
                return;

            line.FillExpressionParams();

            foreach (var item in line.Negotiations)
            {
                ContractLineNegotiation negotiation = DBContractOne.CreateObject<ContractLineNegotiation>();
                negotiation.FillBy(item);
                contractLine.Negotiations.Add(negotiation);
            }
        }


        /// <summary>
        /// Builds a contract document from an additive document. It loads the attachments, and each
        /// attachment's archive, before copying file name, extension, archive Id and archive
        /// content.
        /// </summary>
        private ContractDocument CreateContractDocument(ContractAdditiveDocument contractAdditiveDocument)
        {
            contractAdditiveDocument.FillAttachments();
            ContractDocument contractDocument = DBContractOne.CreateObject<ContractDocument>();

            contractDocument.ContractId = ContractId;
            contractDocument.Description = contractAdditiveDocument.Description;
            contractDocument.NeedAttach = contractAdditiveDocument.NeedAttach;
            contractDocument.NeedAttachInTheLastMeasurement = contractAdditiveDocument.NeedAttachInTheLastMeasurement;

            foreach (ContractAdditiveDocumentAttach itemAttach in contractAdditiveDocument.Attachments)
            {
                itemAttach.FillArchive();

                ContractDocumentAttach contractDocumentAttach = DBContractOne.CreateObject<ContractDocumentAttach>();
                contractDocumentAttach.FileName = itemAttach.FileName;
                contractDocumentAttach.ExtensionFile = itemAttach.ExtensionFile;
                contractDocumentAttach.ArchiveId = itemAttach.ArchiveId;
                contractDocumentAttach.Archive = itemAttach.Archive;

                contractDocument.Attachments.Add(contractDocumentAttach);
            }

            return contractDocument;
        }

        /// <summary>
        /// Searches the contract's loaded lines for the one the additive line references, and
        /// throws with the line and contract Ids when it is absent.
        /// </summary>
        public ContractLine GetFirstLine(Contract contract, ContractAdditiveLine line)
        {
            ContractLine contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);

            if (contractLine is null)
                throw new Exception(LanguageExtension.i18n("Linha {0} do contrato [{1}] não foi encontrada", line.ContractLineId, ContractId));

            return contractLine;
        }

        /// <summary>
        /// Participation additives never change installments here. Readjust additives always go to
        /// the readjustment service. Service additives go there only when the line adds a non-zero
        /// quantity to an existing contract line. The service receives the new total balance and
        /// the birthday date held before the update.
        /// </summary>
        public void UpdateInstallmentsOfLines(ContractAdditiveLine line, ContractLine contractLine, Contract contract, DateTime? oldBirthdayDate)
        {
            _readjustmentService = new ReadjustmentService();
            if (IsAdditiveOfReadjust() && !AdditiveByParticipation)
                _readjustmentService.SetInstallmentsAndContractLine(line, contractLine, contract, line.AdditiveNewTotalBalance, oldBirthdayDate);

            if (IsServiceAdditive() && line.AdditiveQuantity != 0 && line.ContractLineId != 0 && !AdditiveByParticipation)
                _readjustmentService.SetInstallmentsAndContractLine(line, contractLine, contract, line.AdditiveNewTotalBalance, oldBirthdayDate);
        }

        /// <summary>
        /// Customer contracts close linked sales documents and other contracts close linked
        /// purchase documents. Each helper checks that ObjTypeSbo matches its own document type, so
        /// at most one of them acts per call.
        /// </summary>
        public void CloseLinesOfDocumentSbo(Contract contract)
        {
            if (contract.IsConstumerContract())
            {
                CloseLinesOfQuotation();
                CloseLinesOfOrder(onlyCloseDocument: true);
            }
            else
            {
                CloseLinesOfPurchaseQuotation(onlyCloseDocument: true);
                CloseLinesOfPurchaseOrder(onlyCloseDocument: true);
                CloseLinesOfPurchaseRequest(onlyCloseDocument: true);
            }
        }

        /// <summary>
        /// Same two modes as the other purchase helpers, applied to an attached purchase request.
        /// </summary>
        void CloseLinesOfPurchaseRequest(bool onlyCloseDocument)
        {
            if (!IsServiceAdditive() || !HasPurchaseRequestAtached())
                return;

            Documents request = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseRequest, DocEntrySbo);
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(request, ContractId);

                IEnumerable<string> itemCodes = this.Lines.Select(c => c.ItemCode);
                ContractSboService.CloseLinesSbo(request, itemCodes);
                ContractSboService.UpdateDocSbo(request);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(request))
                    ContractSboService.CloseDocSbo(request);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseRequest, ContractId, DocEntrySbo);
            }
        }

        /// <summary>
        /// Unless NotCopyUserFieldsToNewItem is set, each user field defined on the contract line
        /// takes the value of the same prefixed column on the additive line. Fields the additive
        /// line lacks are skipped. The value is written both to UserFieldItems and to the field
        /// definition object.
        /// </summary>
        public void FillUserFieldFromAdditive(ContractLine contractLine, ContractAdditiveLine additiveLine)
        {
            if (NotCopyUserFieldsToNewItem)
                return;

            foreach (UserFieldD item in contractLine.UserFields)
            {
                TableAdapterField tableAdapterField = additiveLine.Collumns[Prefix.UserFieldName(item.FieldName)];
                if (tableAdapterField == null)
                    continue;

                ((IDictionary<string, object>)contractLine.UserFieldItems)[Prefix.UserFieldName(item.FieldName)] = tableAdapterField.Value;
                item.Value = tableAdapterField.Value;
            }
        }

        public bool IsReadjustPriceGuarantee()
        {
            return ContractAdditiveReadjustTypeEnum == ContractAdditiveReadjustTypeEnum.PriceGuarantee;
        }

        /// <summary>
        /// Only service and reactivation additives are checked. Empty Lines or a null line throws
        /// before the line's own item checks run.
        /// </summary>
        public void ValidateApportionment(ContractAdditiveLine line)
        {
            if (!IsServiceAdditiveOrReativationAdditive())
                return;

            if (Lines.IsEmpty() || line.IsNull())
                throw new Exception(LanguageExtension.i18n("Nenhum item informado"));

            line.CheckImpeditiveLineItensForApportionment();
        }

        /// <summary>
        /// These helpers run one per-line method over every line in Lines, whatever its record
        /// state.
        /// </summary>
        public void FillLineItemsOnLines()
        {
            Lines.ToList().ForEach(c => c.FillLineItems());
        }

        public void FillSaleRepRangesOnLines()
        {
            Lines.ToList().ForEach(c => c.FillSaleRepRanges());
        }

        void SetNotUseListItemIfNotAllowed()
        {
            Lines.ToList().ForEach(c => c.SetNotUseListItemIfNotAllowed());
        }

        /// <summary>
        /// Restricts only contracts flagged AvailableProduct. There, every line must bill by
        /// calculation with the expression calculation type, and every line needs a product price
        /// source.
        /// </summary>
        public void ValidAvailableProduct()
        {
            Contract contract = new ContractQuery().GetContractById(ContractId);

            if (!contract.AvailableProduct)
                return;

            if (Lines.Any(c => !c.IsBillingByCalculation() || !c.IsCalculationTypeExpression()))
                throw new Exception(LanguageExtension.i18n("É possível adicionar apenas itens com tipo de faturamento calculado e tipo de cálculo expressão quando contrato é referente ao processo de produto disponível."));

            if (Lines.Any(c => c.IsProductPriceSourceNone()))
                throw new Exception(LanguageExtension.i18n("Necessário informar origem do preço do produto em processo de produtos disponíveis"));
        }

        /// <summary>
        /// Runs only while the additive is New or Modified and some line uses the minimum value
        /// calculation type. It then refuses if the contract already has such a line with open
        /// installments, if the additive has more than one such line, or if the contract is not a
        /// customer contract.
        /// </summary>
        public void ValidCalculationTypeMinimumValue()
        {
            if ((!IsEqualStateRecord(eState.New) && !IsEqualStateRecord(eState.Modified)) || !Lines.Any(c => c.IsCalculationTypeMinimumValue()))
                return;

            ContractQuery query = new ContractQuery();
            bool existLineWithMinValueAndInststOpen = query.ExistLineWithcalcTypeMinimumValueAndInstOpen(ContractId);
            if (existLineWithMinValueAndInststOpen)
                throw new Exception(LanguageExtension.i18n("Não é possível adicionar item com tipo de cálculo valor mínimo. Já existe item com tipo de cálculo informado e parcelas em aberto no contrato."));

            if (Lines.Where(c => c.IsCalculationTypeMinimumValue()).Count() > 1)
                throw new Exception(LanguageExtension.i18n("É possível ter apenas um item com tipo de cálculo valor mínimo e parcelas em aberto no aditivo."));

            if (Lines.Any(c => c.IsCalculationTypeMinimumValue() && (IsEqualStateRecord(eState.New) || IsEqualStateRecord(eState.Modified)) && !IsConstumerContract()))
                throw new Exception(LanguageExtension.i18n("Tipo de cálculo valor mínimo disponível apenas para contratos de cliente."));
        }

        /// <summary>
        /// Skipped for contracts whose sale report type is by item. Otherwise the non-deleted new
        /// additive lines with the report calculation type are checked against one another. The
        /// checks cover reference dates before birth dates, duplicate reference and birthday dates,
        /// and overlapping ranges.
        /// </summary>
        public void ValidReferenceDateFromLines(Contract contract)
        {
            if (contract.IsSaleReportTypeByItem())
                return;

            IEnumerable<ContractAdditiveLine> linesWithCalcTypeReport = Lines
                .ToList()
                .NotDeleteds()
                .Where(c => c.IsSourceNewAdditive() && c.IsCalculationTypeReport());

            foreach (var Additiveline in linesWithCalcTypeReport)
            {
                Additiveline.ValidIfReferenceDateisSmallerThanBirthDate();
                Additiveline.CheckIfExistDuplicateReferenceDate(linesWithCalcTypeReport);
                Additiveline.CheckIfExistDuplicateBirthdayDate(linesWithCalcTypeReport);
                Additiveline.CheckIfExistOverlappedReferenceDate(linesWithCalcTypeReport);
            }
        }

        /// <summary>
        /// New report-type lines must start after the latest birthday date among the contract's
        /// report-type lines. Example: a latest birthday of 10/03 allows reference dates from
        /// 11/03, and a reference date of 10/03 throws. The check is skipped for sale report by
        /// item, and when no valid birthday date or no such additive line exists.
        /// </summary>
        public void ValidReferenceDateBetweenContractAndAdditive(Contract contract, IEnumerable<ContractLine> contractLines)
        {
            if (contract.IsSaleReportTypeByItem())
                return;

            // Max over nullable dates gives null when no contract line has the report type; that
            // becomes MinValue and ends the check below.
            DateTime biggerBirthDateFromCntLine = contractLines
                .Where(c => c.IsCalculationTypeReport())
                .Max(c => c.BirthdayDate) ?? DateTime.MinValue;

            IEnumerable<ContractAdditiveLine> linesWithCalcTypeReport = Lines
                .ToList()
                .NotDeleteds()
                .Where(c => c.IsSourceNewAdditive() && c.IsCalculationTypeReport());

            if (!Verify.IsValidDate(biggerBirthDateFromCntLine) || !linesWithCalcTypeReport.Any())
                return;

            // Used only in the error message, as the first date that would be accepted.
            var ReferenceDateAllowed = biggerBirthDateFromCntLine.AddDays(1);
            if (linesWithCalcTypeReport.Any(c => c.ReferenceDate <= biggerBirthDateFromCntLine))
                throw new Exception(LanguageExtension.i18n("Os itens com tipo de cálculo informativo de venda devem possuir data de referência igual ou superior a data [{0}]{1}Existe item com tipo de cálculo informativo de venda com data de aniversário conflitante com os novos itens do aditivo", $"{ReferenceDateAllowed:dd/MM/yyyy}", Environment.NewLine));
        }

        /// <summary>
        /// Applies the per-line refresh to each line billed by contract; the per-line result is not
        /// used here.
        /// </summary>
        public void RefreshInstallmentsByDateEnd(DateTime dateEnd)
        {
            var lines = Lines.Where(c => c.IsBillingByContract());
            foreach (var Additiveline in lines)
                RefreshInstallmentsByDateEnd(dateEnd, Additiveline);
        }

        /// <summary>
        /// Stretches a line's installments up to a new end date. Returns false when the additive is
        /// not editable, when the line does not bill by contract, or when its due date is already
        /// on or after the end date. The last installment then gets a prorated value from the
        /// line's prorated base.
        /// </summary>
        public bool RefreshInstallmentsByDateEnd(DateTime dateEnd, ContractAdditiveLine line)
        {
            if (!IsEditable() || !line.IsBillingByContract() || (line.DueDate.Date.Equals(dateEnd.Date) || line.DueDate.Date > dateEnd.Date))
                return false;

            IInstallmentProratedService iPServ = new InstallmentProratedService();
            // Ending on the same day of the month as the due date adds no months. Any other day
            // adds the months of one recurrence period from GetMonthsQtdByRecurrence, so the
            // refreshed range covers the partial last period.
            int monthQtd = dateEnd.Day.Equals(line.DueDate.Day) ? 0 : iPServ.GetMonthsQtdByRecurrence(line.RecurrenceTypeEnum);
            dateEnd = dateEnd.Date;

            if (!line.RefreshInstallmentsBy(dateEnd.AddMonths(monthQtd)))
                return false;

            // Quantity becomes the new installment count and the line is marked prorated.
            line.Quantity = line.InstallmentsTotal;
            line.Prorated = true;
            decimal value = line.GetProratedBaseValue(0);
            List<InstallmentProrated> proratedList = iPServ.CreateInstProrateds(line.Installments);
            iPServ.SetLastProratedDocTotalFromDateEnd(proratedList, value, dateEnd, monthQtd);

            List<InstallmentContractAdditive> installments = proratedList.Select(c => c.InstallmentAdditive).ToList();

            line.SetInstFromProrated(proratedList, value, this);
            line.CleanProratedValuesFromInstallments(this);
            line.VerifyTotalInstallments(installments.Sum(c => c.DocTotal));

            // The changed-count flag is only ever raised, never cleared. Because the method
            // returned earlier when the additive was not editable, it ends up true here.
            if (!line.QuantityOfInstallmentsHasChanged)
                line.QuantityOfInstallmentsHasChanged = IsEditable();
            return true;
        }

        /// <summary>
        /// Only for business partner change additives. On update, a missing AdditiveBusinessPartner
        /// is loaded from storage and must exist. On add, the current object is handed to the
        /// service as it is.
        /// </summary>
        private void SaveAdditiveBusinessPartner()
        {
            if (!IsBusinessPartnerChange())
                return;

            IAdditiveBusinessPartnerService service = new AdditiveBusinessPartnerService();

            if (!IsEqualStateRecord(eState.New) && AdditiveBusinessPartner == null)
                AdditiveBusinessPartner = GetAndValidAdditiveBusinessPartner(service);

            service.Save(AdditiveBusinessPartner, this);
        }

        /// <summary>
        /// Applies an approved partner change. The change record must exist and pass
        /// ValidateDocLinkedContract, then the contract header takes the new code and name. For
        /// customer contracts with ChangeApportionment, every line with partial or no disagreement
        /// moves its installments to the new partner and gets its apportionments replaced. The
        /// contract is saved last.
        /// </summary>
        private void UpdateContractBusinessPartnerChange()
        {
            IAdditiveBusinessPartnerService service = new AdditiveBusinessPartnerService();
            AdditiveBusinessPartner = GetAndValidAdditiveBusinessPartner(service);
            service.ValidateDocLinkedContract(ContractId, Id);

            ApportionmentService apportionmentService = new ApportionmentService();

            Contract contract = DBContractOne.GetByKey<Contract>(ContractId, LanguageExtension.i18n("Contrato"));

            contract.CardCode = AdditiveBusinessPartner.NewCardCode;
            contract.CardName = AdditiveBusinessPartner.NewCardName;

            if (contract.IsConstumerContract() && AdditiveBusinessPartner.ChangeApportionment)
            {
                IEnumerable<ContractLine> lyncLines = contract.Lines.Where(c => c.IsDisagreementParcialOrNone());

                foreach (ContractLine line in lyncLines)
                {
                    UpdateInstallmentsBusinessPartner(line, AdditiveBusinessPartner);
                    CreateDefaultApportionmentIfNecessary(line, contract, apportionmentService);
                }
            }

            contract.Update();
        }

        /// <summary>
        /// Marks every stored apportionment of the line deleted and builds the default
        /// apportionment before saving those deletions, then adds the new one.
        /// </summary>
        private void CreateDefaultApportionmentIfNecessary(ContractLine line, Contract contract, ApportionmentService apportionmentService)
        {
            var apportionments = DBContractOne.GetAll<Apportionment>(new KeyValuePair<string, object>(Apportionment.FieldsName.ContractId, line.ContractId), new KeyValuePair<string, object>(Apportionment.FieldsName.ContractLineId, line.Id));
            apportionments.ForEach(c => c.StateRecord = eState.Deleted);

            Apportionment apportionment = apportionmentService.CreateDefaultApportionment(contract, line);
            DBContractOne.SaveLines(apportionments);

            apportionment.Add();
        }

        /// <summary>
        /// Every installment of the line is moved to the new partner and saved one by one, whatever
        /// its status.
        /// </summary>
        private void UpdateInstallmentsBusinessPartner(ContractLine line, AdditiveBusinessPartner additiveBusPartner)
        {
            List<Installment> installments = line.GetInstallments();

            foreach (Installment installment in installments)
            {
                installment.CardCode = additiveBusPartner.NewCardCode;
                installment.CardName = additiveBusPartner.NewCardName;

                installment.SetModifyState();
                installment.Update();
            }
        }

        /// <summary>
        /// Throws when no partner change record exists for this additive's Id.
        /// </summary>
        public AdditiveBusinessPartner GetAndValidAdditiveBusinessPartner(IAdditiveBusinessPartnerService service)
        {
            AdditiveBusinessPartner additiveBusinessPartner = service.GetByAdditiveId(Id);

            if (additiveBusinessPartner == null)
                throw new Exception(LanguageExtension.i18n("Não encontrado registro de alteração de PN"));

            return additiveBusinessPartner;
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
        /// Each line checks its own quantity and throws on failure.
        /// </summary>
        public void ValidQuantityInLines()
        {
            Lines.ForEach(c => c.ValidQuantity());
        }

        /// <summary>
        /// Adds each distribution value's readjustment to the stored reference value and saves it.
        /// Example: a reference of 1000 with a readjustment of 50 becomes 1050, and a negative
        /// readjustment lowers it.
        /// </summary>
        private void UpdateContractLineDistributionValue()
        {
            if (!IsProcessDistributionValueReadjustment())
                return;

            foreach (var additiveLine in this.Lines)
            {
                additiveLine.FillDistributionValues();

                foreach (AdditiveLineDistributionValue additiveDistributionValue in additiveLine.DistributionValues)
                {
                    ContractLineDistributionValue distribution = DBContractOne.GetByKey<ContractLineDistributionValue>(additiveDistributionValue.ContractLineDistributionValueId);
                    distribution.ReferenceValue += additiveDistributionValue.ReadJustmentValue;
                    distribution.StateRecord = eState.Modified;
                    distribution.Update();
                }
            }
        }

        /// <summary>
        /// For lines that can use distribution values, the contract line's birthday date changes
        /// only when it differs from the additive line's. The last argument to UpdateBirthdayDate
        /// is false here and true in UpdateContractService.
        /// </summary>
        private void UpdateContractLineBirthdayDate(Contract contract)
        {
            if (!IsProcessDistributionValueReadjustment())
                return;

            foreach (var additiveLine in this.Lines)
            {
                if (!additiveLine.CanUseDistributionValue())
                    continue;

                ContractLine contractLine = GetFirstLine(contract, additiveLine);

                if (additiveLine.BirthdayDate != contractLine.BirthdayDate)
                    contractLine.UpdateBirthdayDate(additiveLine.BirthdayDate, false);
            }

        }
        /// <summary>
        /// The difference process bypasses the pending-additive rule, and the distribution value
        /// process takes the short path in UpdateContractService.
        /// </summary>
        public bool IsProcessContractReadjustment() => ContractAdditiveProcessEnum.ContractReadjustment.Equals(ContractAdditiveProcessEnum);

        public bool IsProcessAdditiveDifference() => ContractAdditiveProcessEnum.AdditiveDifference.Equals(ContractAdditiveProcessEnum);

        public bool IsProcessDistributionValueReadjustment() => ContractAdditiveProcessEnum.DistributionValueReadjustment.Equals(ContractAdditiveProcessEnum);
        public void SetProcessContractReadjustment() => ContractAdditiveProcessEnum = ContractAdditiveProcessEnum.ContractReadjustment;

        public void SetProcessAdditiveDifference() => ContractAdditiveProcessEnum = ContractAdditiveProcessEnum.AdditiveDifference;

        public void SetProcessDistributionValueReadjustment() => ContractAdditiveProcessEnum = ContractAdditiveProcessEnum.DistributionValueReadjustment;

        /// <summary>
        /// Checked first in the before-add hook; FillByContract copies the type from the contract.
        /// </summary>
        public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
        #endregion

        /// <summary>
        /// Puts the status back to pending approval and raises CreatedByContractModification. A
        /// later add then skips approval in the after-add hook and passes the pending-additive
        /// check.
        /// </summary>
        public void SetPendingAprovationAndEnableContractModification()
        {
            SetPendingAprovation();
            CreatedByContractModification = true;
        }
    }
}
