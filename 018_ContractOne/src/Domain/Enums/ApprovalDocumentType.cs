using ContractOne.Domain.Extensions;
using Obberel.DI;

namespace ContractOne.Domain.Enums;

/// <summary>
/// Has no members of its own; all behaviour comes from
/// TableAdapterDomain&lt;ApprovalDocumentTypeEnum&gt;.
/// </summary>
public class ApprovalDocumentType : TableAdapterDomain<ApprovalDocumentTypeEnum>
{
}
