/*
 * Carries the paging, status, document type, owner and user criteria for a document search. The
 * parameterless constructor starts Status at DocumentStatus.Open.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.DocumentsPurchase
{
    public class DocumentFilterForSearch
    {
        public DocumentFilterForSearch()
        {
            Status = DocumentStatus.Open;
        }

        public DocumentFilterForSearch(string status, int objType, int ownerCode, string userCode)
        {
            Status = status;
            ObjType = objType;
            OwnerCode = ownerCode;
            UserCode = userCode;
        }

        public int Skip { get; set; }
        public int Take { get; set; }
        public int Page { get; set; }
        public string Status { get; set; }
        public bool IsDraft { get; set; }
        public int DocEntry { get; set; }
        public int ObjType { get; set; }
        public string UserCode { get; set; }
        public int UserId { get; set; }
        public int OwnerCode { get; set; }
        /// <summary>
        /// Comments has an internal setter, so only code in this assembly can assign it.
        /// </summary>
        public string Comments { get; internal set; }
    }
}
