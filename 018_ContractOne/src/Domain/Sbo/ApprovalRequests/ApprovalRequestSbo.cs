/*
 * Maps rows of the OWDD table by WddCode and reports whether a request is still pending.
 */
using System;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.ApprovalRequests
{
    [Table(Name = "OWDD")]
    public class ApprovalRequestSbo
    {
        private const string Pending = "W";

        [Column(IsPrimaryKey = true, IsIdentity = false)]
        public int WddCode { get; set; }

        [Column]
        public string Status { get; set; }

        [Column]
        public string ProcesStat { get; set; }

        [Column]
        public int DraftEntry { get; set; }

        [Column]
        public string DraftType { get; set; }
        
        /// <summary>
        /// Both status columns must equal "W"; calling Equals on the constant means a null Status
        /// or ProcesStat gives false instead of throwing.
        /// </summary>
        public bool IsPending() => Pending.Equals(Status) && Pending.Equals(ProcesStat);
    }
}
