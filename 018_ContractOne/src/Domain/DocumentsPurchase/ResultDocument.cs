/*
 * Value type carrying a document's object type id, its entry number and whether it has an approval
 * template.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.DocumentsPurchase
{
    public struct ResultDocument
    {
        public string ObjTypeId { get; set; }
        public int DocEntry { get; set; }
        public bool HasApprovalTemplate { get; set; }
    }
}
