/*
 * A plain data row pairing an AuthrID with a SubsttID over a FromDate to ToDate span, with Active
 * kept as a string.
 */
using System;

namespace ContractOne.Domain.MarketingDocuments
{
    public class SubistituteAuthorize
    {
        public int AuthrID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Active { get; set; }
        public int SubsttID { get; set; }
    }
}
