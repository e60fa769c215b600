/*
 * Brings a measurement's additional expenses in line with a list of create commands.
 */
using ContractOne.DI.Measurements;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses
{
    public interface IMeasurementAdditionalExpenseService
    {
        void SynchronizeAdditionalExpenses(Measurement measurement, List<CreateMeasurementAdditionalExpenseCommand> command);
    }
}
