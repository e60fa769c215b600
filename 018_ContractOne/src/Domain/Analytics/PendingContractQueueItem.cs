/*
 * One row of the pending-contract queue, which AnalyticService passes on from the repository
 * unchanged.
 */
namespace ContractOne.Domain.Analytics
{
    public class PendingContractQueueItem
    {
        public string ContractNumber { get; set; }
        public string Name { get; set; }
        public string PendingType { get; set; }
        public int DaysStopped { get; set; }
        public decimal Value { get; set; }
    }
}
