/*
 * One line of an accounting scenario, tied to its header by AccountingScenarioId, with a
 * percentage, account fields, history text and audit fields; its nature is stored as an int.
 */
using ContractOne.Business.Accountings;
using System;

namespace ContractOne.Business.DistributionInvestors.AccountingScenarios
{
    public class AccountingScenarioLine
    {
        public int Id { get; set; }
        public int AccountingScenarioId { get; set; }
        public int ReleaseTypeId { get; set; }
        public int Nature { get; set; }
        public decimal ValuePercentage { get; set; }
        public string Accountv { get; set; }
        public string AccountName { get; set; }
        public string LaunchHistory { get; set; }
        public DateTime DateChange { get; set; }
        public string UserChange { get; set; }
        /// <summary>
        /// Reads and writes Nature through a cast, so the two always agree, and an undefined int
        /// passes through unchanged.
        /// </summary>
        public TypeNatureEnum NatureEnum
        {
            get => (TypeNatureEnum)Nature;
            set => Nature = (int)value;
        }
    }
}
