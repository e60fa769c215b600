/*
 * Carries the nine inputs for releasing an order: apportionment, measurement, contract, settings,
 * billing calculation parameters, business place id, server date, calculation process and
 * classification. The values are bundled so one object can be passed around instead of a long
 * argument list. Instances come only from the nested builder, whose setters fill a single shared
 * instance and return the builder. Build returns that instance without checking anything, so a
 * value never set stays at its default: null for references, 0 for BplId and DateTime.MinValue for
 * ServerDate.
 */
using System;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    /// <summary>
    /// Read-only view handed to consumers; the properties have private setters, so only the builder
    /// can change them.
    /// </summary>
    public interface IReleaseOrderParams
    {
        MeasurementApportionment MsrApportionment { get; }
        Measurement Measurement { get; }
        Contract Contract { get; }
        Setting Setting { get; }
        IBillingCalcParams BillingCalcParams { get; }
        int BplId { get; }
        DateTime ServerDate { get; }
        BillingCalculationProcess BillingCalculationProcess { get; }
        ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; }
    }
    /// <summary>
    /// Each setter returns the builder so calls can be chained in any order before Build.
    /// </summary>
    public interface IReleaseOrderParamsBuilder
    {
        IReleaseOrderParams Build();
        IReleaseOrderParamsBuilder SetMsrApportionment(MeasurementApportionment msrApportionment);
        IReleaseOrderParamsBuilder SetMeasurement(Measurement measurement);
        IReleaseOrderParamsBuilder SetContract(Contract contract);
        IReleaseOrderParamsBuilder SetSetting(Setting setting);
        IReleaseOrderParamsBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);
        IReleaseOrderParamsBuilder SetBplId(int bplId);
        IReleaseOrderParamsBuilder SetServerDate(DateTime serverDate);
        IReleaseOrderParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);
        IReleaseOrderParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto);
    }
    public class ReleaseOrderParams: IReleaseOrderParams
    {
        /// <summary>
        /// Nested so it can reach the private constructor and private setters.
        /// </summary>
        public class ReleaseOrderParamsBuilder : IReleaseOrderParamsBuilder
        {
            /// <summary>
            /// One instance per builder; every setter writes here.
            /// </summary>
            private ReleaseOrderParams _params = new ReleaseOrderParams();

            /// <summary>
            /// No validation is done, and the same object comes back on each call, so reusing a
            /// builder for a second order would change the first one too.
            /// </summary>
            public IReleaseOrderParams Build()
            {
                return _params;
            }

            public IReleaseOrderParamsBuilder SetMsrApportionment(MeasurementApportionment msrApportionment)
            {
                _params.MsrApportionment = msrApportionment;
                return this;
            }

            public IReleaseOrderParamsBuilder SetMeasurement(Measurement measurement)
            {
                _params.Measurement = measurement;
                return this;
            }

            public IReleaseOrderParamsBuilder SetContract(Contract contract)
            {
                _params.Contract = contract;
                return this;
            }

            public IReleaseOrderParamsBuilder SetSetting(Setting setting)
            {
                _params.Setting = setting;
                return this;
            }

            public IReleaseOrderParamsBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams)
            {
                _params.BillingCalcParams = billingCalcParams;
                return this;
            }

            /// <summary>
            /// A plain int; nothing here checks it, and 0 is what an unset value looks like.
            /// </summary>
            public IReleaseOrderParamsBuilder SetBplId(int bplId)
            {
                _params.BplId = bplId;
                return this;
            }

            /// <summary>
            /// Stored as given, with no conversion or time-zone handling.
            /// </summary>
            public IReleaseOrderParamsBuilder SetServerDate(DateTime serverDate)
            {
                _params.ServerDate = serverDate;
                return this;
            }

            public IReleaseOrderParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess)
            {
                _params.BillingCalculationProcess = billingCalculationProcess;
                return this;
            }
            public IReleaseOrderParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto)
            {
                _params.ClassificationDto = classificationDto;
                return this;
            }

        }
        /// <summary>
        /// Private, so the builder is the only way to create one.
        /// </summary>
        private ReleaseOrderParams()
        {
            
        }
        /// <summary>
        /// Property setters are private; values arrive only through the builder's Set methods.
        /// </summary>
        public MeasurementApportionment MsrApportionment { get; private set; }
        public Measurement Measurement { get; private set; }
        public Contract Contract { get; private set; }
        public Setting Setting { get; private set; }
        public int BplId { get; private set; }
        public DateTime ServerDate { get; private set; }
        public BillingCalculationProcess BillingCalculationProcess { get; private set; }
        public IBillingCalcParams BillingCalcParams { get; private set; }
        public ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; private set; }
    }
}
