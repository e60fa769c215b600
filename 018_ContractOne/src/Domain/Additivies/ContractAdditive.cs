/*
 * Maps one contract additive row of table IV_C1_ContractAdditive through LinqToDB, with each coded
 * value stored as an int column. A NotColumn enum property casts each int both ways, so callers
 * can read and write enums while only the int is saved. The status helpers near the end read and
 * write through StatusEnum and so act on StatusId. DateConclusion and MultipleAdjustments hold
 * related records whose tables carry a ContractAdditiveId column.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Domain.Additivies;

[Table(Name = "IV_C1_ContractAdditive")]
public class ContractAdditive
{
    [Column (IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    
    [Column]
    public int StatusId { get; set; } 
    
    /// <summary>
    /// The enum cast does no range check, so a stored StatusId with no matching ContractStatusEnum
    /// member comes back as that raw number.
    /// </summary>
    [NotColumn]
    public ContractStatusEnum StatusEnum
    {
        get => (ContractStatusEnum) StatusId;
        set => StatusId = (int) value;
    }
    
    [Column]
    public int ContractId { get; set; }
    
    [Column]
    public int CompanyId { get; set; }
    
    [Column]
    public string CardCode { get; set; }
    [Column]
    public string CardName { get; set; }
    
    [Column]
    public int SequenceNumber { get; set; } 
    
    [Column]
    public DateTime DateAdd { get; set; } 
    [Column] 
    public string UserName { get; set; } 
    [Column] 
    public string Comments { get; set; }
    [Column] 
    public int TypeId { get; set; }
    [NotColumn]
    public ContractAdditiveTypeEnum TypeEnum
    {
        get => (ContractAdditiveTypeEnum) TypeId;
        set => TypeId = (int) value;
    }
    [Column] 
    public decimal DocTotal { get; set; }
    [Column] 
    public int QuotationId { get; set; } 
    [Column] 
    public int OrderId { get; set; } 
    [Column] 
    public bool AdditiveByParticipation { get; set; }
    [Column] 
    public int TypeDocumentId { get; set; }
    /// <summary>
    /// The setter is private, so code outside the class can only change the document type by
    /// writing TypeDocumentId directly; the setter converts through the To&lt;int&gt; extension
    /// rather than a plain cast.
    /// </summary>
    [NotColumn]
    public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
    {
        get => (ObjectTypeDocumentEnum)TypeDocumentId;
        private set => TypeDocumentId = value.To<int>();
    }
    [Column] 
    public int ContractAdditiveReadjustType { get; set; }
    [NotColumn]
    public ContractAdditiveReadjustTypeEnum ContractAdditiveReadjustTypeEnum
    {
        get => (ContractAdditiveReadjustTypeEnum)ContractAdditiveReadjustType;
        set => ContractAdditiveReadjustType = (int) value;
    }
    [Column] 
    public int ObjTypeSbo { get; set; }
    
    /// <summary>
    /// ObjTypeSbo keeps the BoObjectTypes value from the SAPbobsCOM library as an int, and
    /// DocEntrySbo next to it is a separate plain int column.
    /// </summary>
    [NotColumn]
    public BoObjectTypes ObjTypeSboEnum
    {
        get => (BoObjectTypes) ObjTypeSbo;
        set => ObjTypeSbo = value.To<int>();
    }
    [Column] 
    public int DocEntrySbo { get; set; }

    [Column]
    public int CreatedBy { get; set; }
    [NotColumn]
    public SourceApplicationEnum CreatedByEnum
    {
        get => (SourceApplicationEnum) CreatedBy;
        set => CreatedBy = (int) value;
    }
    [Column]
    public int ApprovalBy { get; set; }
    [NotColumn]
    public SourceApplicationEnum ApprovalByEnum
    {
        get => (SourceApplicationEnum) ApprovalBy;
        set => ApprovalBy = (int) value;
    }
    
    [Column]
    public int ContractAdditiveProcessId { get; set; }
    [NotColumn]
    public ContractAdditiveProcessEnum ContractAdditiveProcessEnum
    {
        get => (ContractAdditiveProcessEnum) ContractAdditiveProcessId;
        set => ContractAdditiveProcessId = (int) value;
    }

    [Column]
    public bool NotCopyUserFieldsToNewItem { get; set; }

    [Column]
    public DateTime CreateDate { get; set; }
    
    [Column]
    public int ContractTypeId { get; set; }
    [NotColumn]
    public ContractTypeEnum ContractTypeEnum
    {
        get => (ContractTypeEnum) ContractTypeId;
        set => ContractTypeId = value.To<int>();
    }
    [Column]
    public bool CreatedByContractModification { get; set; }
    
    /// <summary>
    /// Marked NotColumn, so this flag lives only on the in-memory object and is not read back when
    /// the row is loaded.
    /// </summary>
    [NotColumn]
    public bool NotGenerateApprovalSequence { get; set; }
    

    /// <summary>
    /// Each check compares StatusEnum, so it tests the persisted StatusId; for example, a StatusId
    /// that casts to PendingApproval makes only IsPendingApprovation true.
    /// </summary>
    public bool IsPendingCorrection() => StatusEnum == ContractStatusEnum.PendingCorrection;
    public bool IsPendingApprovation() => StatusEnum == ContractStatusEnum.PendingApproval;
    public bool IsAproved() => StatusEnum == ContractStatusEnum.Approved;
    /// <summary>
    /// Only sets StatusId to the Approved value on this object; nothing here saves the change.
    /// </summary>
    public void SetAproved() => StatusEnum = ContractStatusEnum.Approved;

    /// <summary>
    /// These two references have no Column attribute.
    /// </summary>
    public ContractAdditiveDateConclusion DateConclusion { get; set; }
    public ContractAdditiveMultipleAdjustment MultipleAdjustments { get; set; }
}
