/*
 * Maps rows of the ODRF table, keyed by DocEntry, exposing only the object type column.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.ApprovalRequests
{
    [Table(Name = "ODRF")]
    public class DraftDocumentSbo
    {
        [Column(IsPrimaryKey = true, IsIdentity = false)]
        public int DocEntry { get; set; }

        [Column]
        public string ObjType { get; set; }
    }
}
