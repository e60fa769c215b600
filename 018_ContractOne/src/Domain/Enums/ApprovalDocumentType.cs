using ContractOne.Domain.Extensions;
using Obberel.DI;

namespace ContractOne.Domain.Enums;

/// <summary>
/// Only names its table; all behaviour comes from
/// TableAdapterDomain&lt;ApprovalDocumentTypeEnum&gt;.
/// </summary>
public class ApprovalDocumentType : TableAdapterDomain<ApprovalDocumentTypeEnum>
{
    public ApprovalDocumentType() : base(Prefix.DefaultTableName("ApprovalDocumentType"))
    {
    }
}
