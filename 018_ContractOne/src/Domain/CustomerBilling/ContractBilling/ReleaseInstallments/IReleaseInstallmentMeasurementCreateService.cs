using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseInstallmentMeasurementCreateService
    {
        /// <summary>
        /// Create measurement and fill header.  
        /// </summary>
        Measurement CreateMeasurementAndFillHeader(Contract contract, List<Installment> installments, DateTime serverDate);
        
        /// <summary>
        /// Create measurement and set its values.
        /// </summary>
        Measurement CreateMeasurementAndSetValues(Contract contract, List<Installment> installments, BillingCalculationProcess billingCalculationProcess, DateTime serverDate);

        /// <summary>
        /// Create measurement line and fill values. 
        /// </summary>
        MeasurementLine CreateMeasurementLineAndFill(Contract contract, ContractLine contractLine, BillingCalculationProcess billCalcProcess, Installment installment);

        /// <summary>
        /// Valid contract line balance values. 
        /// </summary>
        void ValidContractLineBalanceValues(ContractLine contractLine);
    }
}
