/*
 * Read model for a contract modification header: Id, dates, status, company, contract, partner,
 * comments and the creating and approving source applications. Each column is a TableAdapterField
 * named by FieldsName and labelled by FieldsDescription, read through typed Get methods and
 * written straight to Value. Enum views cast the stored ints, and IsEditable builds on the status
 * predicates.
 */
namespace ContractOne.DI.Contracts.ContractModifications.ViewModels;
/// <summary>
/// Carries the same header fields as ContractModificationFlowViewModel, without the alternate
/// number, reason, effective date and flow columns.
/// </summary>
public class ContractModificationViewModel : TableAdapter
{
    /// <summary>
    /// Field names passed to each TableAdapterField below. They must match the names of whatever
    /// fills this model, since each field is built with one of them.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string CreateDate = "CreateDate";
        public static readonly string StatusId = "StatusId";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string ContractId = "ContractId";
        public static readonly string ContractTypeId = "ContractTypeId";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string Comments = "Comments";
        public static readonly string CreatedBy = "CreatedBy";
        public static readonly string ApprovalBy = "ApprovalBy";
    }

    /// <summary>
    /// Translated once, during static initialisation, so every instance shares the label resolved
    /// at that time.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Id".i18n();
        public static readonly string CreateDate = "Data de Cadastro".i18n();
        public static readonly string StatusId = "Status".i18n();
        public static readonly string CompanyId = "Empresa".i18n();
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
        public static readonly string CardCode = "Código do Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string Comments = "Observações".i18n();
        public static readonly string CreatedBy = "Criado por".i18n();
        public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
    }

    /// <summary>
    /// Empty override; this model adds nothing at the Create step.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// Id reads through GetInt32, and the other Int32 columns below work the same way.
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
    /// A plain cast, so a StatusId outside EContractModificationStatus makes every IsStatus*
    /// predicate, and therefore IsEditable, return false. The setter is private.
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

    readonly TableAdapterField m_ContractTypeId = new(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
    public int ContractTypeId
    {
        get { return m_ContractTypeId.GetInt32(); }
        set { m_ContractTypeId.Value = value; }
    }

    /// <summary>
    /// A public setter, unlike StatusEnum, writing through To&lt;int&gt;() into ContractTypeId.
    /// </summary>
    public ContractTypeEnum ContractTypeEnum
    {
        get { return (ContractTypeEnum)ContractTypeId; }
        set { ContractTypeId = value.To<int>(); }
    }

    /// <summary>
    /// Text sizes are given as numbers: 15 for CardCode, 20 for CardName and 4000 for Comments.
    /// </summary>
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
    /// Both source application views cast directly to and from int, and the int column is their
    /// only storage.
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

    /// <summary>
    /// Each predicate compares one member, so at most one is true for a given ContractTypeId.
    /// </summary>
    public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
    public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;
    public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;

    /// <summary>
    /// One predicate per status seeded in the ContractModificationStatus table.
    /// </summary>
    public bool IsStatusNone() => StatusEnum == EContractModificationStatus.None;
    public bool IsStatusPendingApproval() => StatusEnum == EContractModificationStatus.PendingApproval;
    public bool IsStatusApproved() => StatusEnum == EContractModificationStatus.Approved;
    public bool IsStatusDisapproved() => StatusEnum == EContractModificationStatus.Disapproved;
    public bool IsStatusPendingCorrection() => StatusEnum == EContractModificationStatus.PendingCorrection;

    /// <summary>
    /// Editability depends on status alone: only PendingCorrection allows edits, so a record that
    /// is pending approval, approved, disapproved or None reads as not editable.
    /// </summary>
    public bool IsEditable() => IsStatusPendingCorrection();
}
