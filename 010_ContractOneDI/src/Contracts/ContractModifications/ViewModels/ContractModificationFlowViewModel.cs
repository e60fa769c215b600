/*
 * Read model for a contract modification row together with its approval flow fields. Each column
 * is a TableAdapterField named from FieldsName and labelled from FieldsDescription. A typed
 * property reads each column with the matching Get method and writes Value directly. Integer code
 * columns get enum views by plain cast, and the Is* predicates compare those views against single
 * members. Compared with ContractModificationViewModel, it adds AlternateNumber, Reason and
 * EffectiveDate, plus FlowId, FlowStatusId and PendingSeq.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.ContractModifications;

namespace ContractOne.DI.Contracts.ContractModifications.ViewModels;

public class ContractModificationFlowViewModel : TableAdapter
{
    /// <summary>
    /// Column names handed to each TableAdapterField. Renaming one changes the name the field is
    /// built with, so it must stay in step with whatever fills this model.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string CreateDate = "CreateDate";
        public static readonly string StatusId = "StatusId";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string ContractId = "ContractId";
        public static readonly string AlternateNumber = "AlternateNumber";
        public static readonly string ContractTypeId = "ContractTypeId";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string Comments = "Comments";
        public static readonly string CreatedBy = "CreatedBy";
        public static readonly string ApprovalBy = "ApprovalBy";
        public static readonly string Reason = "Reason";
        public static readonly string EffectiveDate = "EffectiveDate";

        public static readonly string FlowId = "FlowId";
        public static readonly string FlowStatusId = "FlowStatusId";
        public static readonly string PendingSeq = "PendingSeq";
    }

    /// <summary>
    /// Labels pass through i18n once, when the static fields are initialised, so a label keeps the
    /// translation resolved at that time for the life of the process.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Id".i18n();
        public static readonly string CreateDate = "Data de Cadastro".i18n();
        public static readonly string StatusId = "Status".i18n();
        public static readonly string CompanyId = "Empresa".i18n();
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string AlternateNumber = "Nº Alternativo".i18n();
        public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
        public static readonly string CardCode = "Código do Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string Comments = "Observações".i18n();
        public static readonly string CreatedBy = "Criado por".i18n();
        public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
        public static readonly string Reason = "Histórico".i18n();
        public static readonly string EffectiveDate = "Vigência".i18n();

        public static readonly string FlowId = "Fluxo Aprovação".i18n();
        public static readonly string FlowStatusId = "Status do Fluxo".i18n();
        public static readonly string PendingSeq = "Pendente terceiro".i18n();
    }

    /// <summary>
    /// Create is overridden with an empty body, so this model adds nothing at that step.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// Each field is an instance member created per object. The property below goes through
    /// GetInt32, so the value it sees is whatever that conversion yields for the stored Value.
    /// </summary>
    readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }

    readonly TableAdapterField m_CreateDate = new(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
    public DateTime CreateDate
    {
        get { return m_CreateDate.GetDateTime(); }
        set { m_CreateDate.Value = value; }
    }

    readonly TableAdapterField m_StatusId = new(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
    public int StatusId
    {
        get { return m_StatusId.GetInt32(); }
        set { m_StatusId.Value = value; }
    }

    /// <summary>
    /// A plain cast with no range check: an unknown StatusId gives an undefined enum value, and
    /// every IsStatus* predicate then returns false. The setter is private, so outside code changes
    /// the status through StatusId.
    /// </summary>
    public EContractModificationStatus StatusEnum
    {
        get { return (EContractModificationStatus)StatusId; }
        private set { StatusId = value.To<int>(); }
    }

    readonly TableAdapterField m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
    public int CompanyId
    {
        get { return m_CompanyId.GetInt32(); }
        set { m_CompanyId.Value = value; }
    }

    readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    public int ContractId
    {
        get { return m_ContractId.GetInt32(); }
        set { m_ContractId.Value = value; }
    }

    /// <summary>
    /// Text fields pass a number instead of a DbType: 100 here, 15 for CardCode, 20 for CardName,
    /// 4000 for Comments and 400 for Reason.
    /// </summary>
    readonly TableAdapterField m_AlternateNumber = new(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, 100);
    public string AlternateNumber
    {
        get { return m_AlternateNumber.GetString(); }
        set { m_AlternateNumber.Value = value; }
    }

    readonly TableAdapterField m_ContractTypeId = new(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
    public int ContractTypeId
    {
        get { return m_ContractTypeId.GetInt32(); }
        set { m_ContractTypeId.Value = value; }
    }

    /// <summary>
    /// Unlike StatusEnum, this setter is public and writes through To&lt;int&gt;(), so setting it
    /// updates ContractTypeId.
    /// </summary>
    public ContractTypeEnum ContractTypeEnum
    {
        get { return (ContractTypeEnum)ContractTypeId; }
        set { ContractTypeId = value.To<int>(); }
    }

    readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 15);
    public string CardCode
    {
        get { return m_CardCode.GetString(); }
        set { m_CardCode.Value = value; }
    }

    readonly TableAdapterField m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 20);
    public string CardName
    {
        get { return m_CardName.GetString(); }
        set { m_CardName.Value = value; }
    }

    readonly TableAdapterField m_Comments = new(FieldsName.Comments, FieldsDescription.Comments, 4000);
    public string Comments
    {
        get { return m_Comments.GetString(); }
        set { m_Comments.Value = value; }
    }

    readonly TableAdapterField m_CreatedBy = new(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
    public int CreatedBy
    {
        get { return m_CreatedBy.GetInt32(); }
        set { m_CreatedBy.Value = value; }
    }

    /// <summary>
    /// CreatedByEnum and ApprovalByEnum convert with a direct (int) cast, while the other enum
    /// views use To&lt;int&gt;(). Either way, the int column is the only storage.
    /// </summary>
    public SourceApplicationEnum CreatedByEnum
    {
        get { return (SourceApplicationEnum)CreatedBy; }
        set { CreatedBy = (int)value; }
    }

    readonly TableAdapterField m_ApprovalBy = new(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);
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

    readonly TableAdapterField m_Reason = new(FieldsName.Reason, FieldsDescription.Reason, 400);
    public string Reason
    {
        get { return m_Reason.GetString(); }
        set { m_Reason.Value = value; }
    }

    /// <summary>
    /// EffectiveDate, like CreateDate, is read with GetDateTime, so an unset value comes back as
    /// whatever that method returns for it.
    /// </summary>
    readonly TableAdapterField m_EffectiveDate = new(FieldsName.EffectiveDate, FieldsDescription.EffectiveDate, DbType.DateTime);
    public DateTime EffectiveDate
    {
        get { return m_EffectiveDate.GetDateTime(); }
        set { m_EffectiveDate.Value = value; }
    }

    /// <summary>
    /// FlowId and FlowStatusId carry the approval flow side of the row, separate from the
    /// modification's own StatusId.
    /// </summary>
    readonly TableAdapterField m_FlowId = new(FieldsName.FlowId, FieldsDescription.FlowId, DbType.Int32);
    public int FlowId
    {
        get { return m_FlowId.GetInt32(); }
        set { m_FlowId.Value = value; }
    }

    readonly TableAdapterField m_FlowStatusId = new(FieldsName.FlowStatusId, FieldsDescription.FlowStatusId, DbType.Int32);
    public int FlowStatusId
    {
        get { return m_FlowStatusId.GetInt32(); }
        set { m_FlowStatusId.Value = value; }
    }

    /// <summary>
    /// A cast without validation, like StatusEnum. A FlowStatusId outside ApprovalFlowStatusEnum
    /// matches none of the IsFlowStatus* predicates.
    /// </summary>
    public ApprovalFlowStatusEnum FlowStatusEnum
    {
        get { return (ApprovalFlowStatusEnum)FlowStatusId; }
        set { FlowStatusId = value.To<int>(); }
    }

    /// <summary>
    /// Boolean column read with GetBoolean, backing the PendingSeq label in FieldsDescription.
    /// </summary>
    readonly TableAdapterField m_PendingSeq = new(FieldsName.PendingSeq, FieldsDescription.PendingSeq, DbType.Boolean);
    public bool PendingSeq
    {
        get { return m_PendingSeq.GetBoolean(); }
        set { m_PendingSeq.Value = value; }
    }

    /// <summary>
    /// Each predicate tests one member, so at most one of the three is true for a given
    /// ContractTypeId.
    /// </summary>
    public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
    public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;
    public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;

    /// <summary>
    /// Five predicates, one per status seeded in the ContractModificationStatus table.
    /// </summary>
    public bool IsStatusNone() => StatusEnum == EContractModificationStatus.None;
    public bool IsStatusPendingApproval() => StatusEnum == EContractModificationStatus.PendingApproval;
    public bool IsStatusApproved() => StatusEnum == EContractModificationStatus.Approved;
    public bool IsStatusDisapproved() => StatusEnum == EContractModificationStatus.Disapproved;
    public bool IsStatusPendingCorrection() => StatusEnum == EContractModificationStatus.PendingCorrection;

    /// <summary>
    /// Flow predicates compare FlowStatusEnum, not StatusEnum, so a row can be, for example,
    /// approved in status while its flow status reads differently.
    /// </summary>
    public bool IsFlowStatusNone() => FlowStatusEnum == ApprovalFlowStatusEnum.None;
    public bool IsFlowStatusPending() => FlowStatusEnum == ApprovalFlowStatusEnum.Pending;
    public bool IsFlowStatusPengingSeq() => FlowStatusEnum == ApprovalFlowStatusEnum.PengingSeq;
    public bool IsFlowStatusCorrectionRequest() => FlowStatusEnum == ApprovalFlowStatusEnum.CorrectionRequest;
    /// <summary>
    /// Despite their names, this predicate and the next two test for the Approve, Disaprove and
    /// Cancel flow statuses.
    /// </summary>
    public bool IsFlowStatusCorrectionApprove() => FlowStatusEnum == ApprovalFlowStatusEnum.Approve;
    public bool IsFlowStatusCorrectionDisaprove() => FlowStatusEnum == ApprovalFlowStatusEnum.Disaprove;
    public bool IsFlowStatusCorrectionCancel() => FlowStatusEnum == ApprovalFlowStatusEnum.Cancel;
}
