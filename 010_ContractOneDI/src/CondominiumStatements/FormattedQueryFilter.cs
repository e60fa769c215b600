/*
 * Carries the criteria for looking up formatted queries: an undertaking, a name, a date range and
 * a DRE number, all set by the constructor and writable afterwards.
 */
using System;

namespace ContractOne.DI.CondominiumStatements
{
        public class FormattedQueryFilter
        {
                public FormattedQueryFilter(
                        int undertakingId,
                        string name,
                        DateTime startDate,
                        DateTime endDate,
                        int dre)
                {
                        // The dre argument is stored in Dre, while FormattedQuery names its field
                        // DreId, and the dates are stored as StartDate and EndDate.
                        UndertakingId = undertakingId;
                        Name = name;
                        StartDate = startDate;
                        EndDate = endDate;
                        Dre = dre;
                }

                public int UndertakingId { get; set; }

                public int Dre { get; set; }

                public string Name { get; set; }

                public DateTime StartDate { get; set; }

                public DateTime EndDate { get; set; }
        }
}
