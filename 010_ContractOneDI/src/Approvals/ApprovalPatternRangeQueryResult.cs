using System.Data;

namespace ContractOne.DI.Approvals
{
    /// <summary>
    /// Holds the result of running a range query. QueryFinal keeps the query text as run, after the
    /// parameter is substituted.
    /// </summary>
    public class ApprovalPatternRangeQueryResult
    {
        public DataTable Table { get; set; }

        public string QueryFinal { get; set; }
        /// <summary>
        /// ExecuteQuery never sets Result; the value is read by GetQueryValue.
        /// </summary>
        public int Result { get; set; }
    }
}
