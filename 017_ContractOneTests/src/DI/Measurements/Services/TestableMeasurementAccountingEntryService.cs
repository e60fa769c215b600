/*
 * Subclass of MeasurementAccountingEntryService that replaces its setting, discount,
 * company-source and account-code lookups with in-memory values that tests prepare before invoking
 * the service.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;

namespace ContractOne.Tests.DI.Measurements.Services
{
    internal sealed class TestableMeasurementAccountingEntryService : MeasurementAccountingEntryService
    {
        public Setting SettingStub { get; } = new Setting();

        public CompanySource CompanySourceStub { get; } = new CompanySource();

        /// <summary>
        /// Account codes are handed out first-in first-out, one per GetAccountCodeForContractLine
        /// call. Once the queue is empty, every call returns the fixed fallback code.
        /// </summary>
        public Queue<string> AccountCodes { get; } = new Queue<string>();

        /// <summary>
        /// This is null until a test assigns it.
        /// </summary>
        public ContractMeasurementDiscount DiscountStub { get; set; }

        protected override Setting GetSettingForAccountingEntry()
        {
            return SettingStub;
        }

        /// <summary>
        /// contractId is ignored, so every contract gets the same discount.
        /// </summary>
        protected override ContractMeasurementDiscount GetContractMeasurementDiscount(int contractId)
        {
            return DiscountStub;
        }

        protected override CompanySource GetCompanySource(Measurement measurement, int companyId)
        {
            return CompanySourceStub;
        }

        protected override string GetAccountCodeForContractLine(Contract contract, Measurement measurment, MeasurementLine measurementLine, ContractTypeEnum provider)
        {
            return AccountCodes.Count > 0 ? AccountCodes.Dequeue() : "4.1.1.99";
        }
    }
}
