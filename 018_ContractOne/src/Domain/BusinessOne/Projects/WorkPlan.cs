using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.BusinessOne.Projects
{


    public class WorkPlan
    {
        public List<Rubricas> Rubricas { get; private set; }
        public decimal Realized { get; private set; }
        public decimal Budget { get; private set;}
        public decimal Percent { get; private set; }
        public decimal Remaning { get; private set; }
        public string Manager { get; set; }
        public string Cordinator { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }

        public WorkPlan(List<Rubricas> rubricas)
        {
            BuildWorkPlan(rubricas);
        }

        /// <summary>
        /// Budget is summed before the ForEach, because each item's share is taken against the
        /// whole budget. A zero Budget gives a percent of zero in both the ForEach and
        /// _getPercent.
        /// </summary>
        private void BuildWorkPlan(List<Rubricas> rubricas)
        {
            Rubricas = rubricas;
            Budget = rubricas.Sum(x => x.BGTValue);
            Realized = rubricas.Sum(x => x.Realized);
            // This writes to the Rubricas objects passed in, so the caller sees the change.
            rubricas.ForEach( x => x.PercentUnderBudget = Budget == 0 ? 0 : System.Math.Round((100/ Budget) * x.Realized,2) );
            Remaning = System.Math.Round(Budget - Realized, 2);
            // The header code and name come from the first item. With an empty list they are null,
            // and the percent is zero.
            PrjCode = rubricas.FirstOrDefault()?.PrjCode;
            PrjName = rubricas.FirstOrDefault()?.PrjName;
            Percent = _getPercent();
        }

        private decimal _getPercent()
        {
            return Budget == 0 ? 0 : System.Math.Round((100 / Budget) * Realized, 2); ;
        }
    }
}
