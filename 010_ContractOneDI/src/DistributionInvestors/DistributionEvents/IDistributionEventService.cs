/*
 * Declares the distribution event service. It creates events from one IDistributionEventParameter
 * and returns a list of parameters, and queries events and event lines by
 * IDistributionEventFilters. It also cancels lines with a bool result, releases or removes events,
 * sets a line's DistributionEventStatusEnum, exports a model sheet to a path, and integrates or
 * removes events from a DistributionCalculationPrejudice.
 */
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    public interface IDistributionEventService
    {
        List<IDistributionEventParameter> CreateDistributionEvent(IDistributionEventParameter parameter);
        void RemoveDistributionEvents(List<DistributionEvent> distributionEvents);
        List<DistributionEvent> GetDistributionEventsBy(IDistributionEventFilters filters);
        List<DistributionEventLine> GetDistributionEventLinesBy(IDistributionEventFilters filters);

        bool CancelDistributionEventLine(List<DistributionEventLine> distributionEventLines);
        void ReleaseDistributionEvents(List<DistributionEvent> distributionEvents);
        void UpdateEventLine(int eventLineId, DistributionEventStatusEnum statusEnum);
        void ExportEventModelSheet(string filePath);
        void IntegrationEvent(DistributionCalculationPrejudice distributionCalculationPrejudice);
        void RemoveEvent(DistributionCalculationPrejudice distributionCalculationPrejudice);
    }
}
