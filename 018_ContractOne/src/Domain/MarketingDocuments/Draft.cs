/*
 * A plain holder for a draft's DocEntry, the CANCELED and WddStatus strings, and the integers
 * BPLId, GroupNum, Project, UserSign and ObjType.
 */
namespace ContractOne.Domain.MarketingDocuments
{
    public class Draft
    {
        public int DocEntry { get; set; }
        public string CANCELED { get; set; }
        public string WddStatus { get; set; }
        public int BPLId { get; set; }
        public int GroupNum { get; set; }
        public int Project { get; set; }
        public int UserSign { get; set; }
        public int ObjType { get; set; }
    }
}
