/*
 * Holds the criteria for selecting condominium statements: an undertaking, a reference date range
 * and a status, all set by the constructor and still writable afterwards.
 */
using System;

namespace ContractOne.DI.CondominiumStatements
{
    public class CondominiumStatementFilter
    {
        public CondominiumStatementFilter(
            int undertakingId,
            DateTime referenceDateInitial,
            DateTime referenceDateFinal,
            CondominiumStatementEnum status)
        {
            // The reference-date arguments are stored as StartDate and EndDate, not under the
            // ReferenceDateInitial and ReferenceDateFinal names that CondominiumStatement uses.
            UndertakingId = undertakingId;
            StartDate = referenceDateInitial;
            EndDate = referenceDateFinal;
            Status = status;
        }

        public int UndertakingId { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public CondominiumStatementEnum Status { get; set; }
    }
}
