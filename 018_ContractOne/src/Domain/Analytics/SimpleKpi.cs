/*
 * Common shape for Analytic's count and amount KPIs, split into customer and provider parts. Each
 * KPI fills only the members it uses and leaves the rest at their defaults. For several KPIs
 * AnalyticService derives the two percentages so they sum to 100, and it sets Detail as the
 * display text.
 */
namespace ContractOne.Domain.Analytics
{
    public class SimpleKpi
    {
        public decimal CustomerPercentage { get; set; }
        public decimal ProviderPercentage { get; set; }
        public decimal Balance { get; set; }
        public decimal CustomerValue { get; set; }
        public decimal CustomerBalance { get; set; }
        public int CustomerCount { get; set; }
        public decimal ProviderValue { get; set; }
        public decimal ProviderBalance { get; set; }
        public int ProviderCount { get; set; }
        public decimal Value { get; set; }
        /// <summary>
        /// AnalyticService sets this to CustomerCount plus ProviderCount for the active-contracts
        /// KPI only; the other KPIs keep the repository's value.
        /// </summary>
        public int Count { get; set; }
        public string Detail { get; set; }
        /// <summary>
        /// The first pending contracts of each type by name, and the average days they wait.
        /// </summary>
        public List<string> CustomerDetail { get; set; }
        public List<string> ProviderDetail { get; set; }
        public double CustomerDaysStopped { get; set; }
        public double ProviderDaysStopped { get; set; }
    }
}
