
/*
 * Covers the life cycle of distribution events and their lines: creation, lookup through
 * IDistributionEventFilters, removal, cancel, release, line status updates and a model sheet
 * exported to a file.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public interface IDistributionEventService
    {
        /// <summary>
        /// Takes one parameter object and returns a list of the same type rather than a single
        /// result.
        /// </summary>
        List<IDistributionEventParameter> CreateDistributionEvent(
            IDistributionEventParameter parameter);

        void RemoveDistributionEvents(List<DistributionEvent> distributionEvents);
        List<DistributionEvent> GetDistributionEventsBy(IDistributionEventFilters filters);
        List<DistributionEventLine> GetDistributionEventLinesBy(IDistributionEventFilters filters);
        /// <summary>
        /// Unlike the other batch operations, which return nothing, this one returns a bool.
        /// </summary>
        bool CancelDistributionEventLine(List<DistributionEventLine> distributionEventLines);
        void ReleaseDistributionEvents(List<DistributionEvent> distributionEvents);
        void UpdateEventLine(int eventLineId, DistributionEventStatusEnum statusEnum);
        void ExportEventModelSheet(string filePath);
    }
}
