/*
 * Holds the inputs for releasing an order from a measurement apportionment, together with its
 * measurement, contract, settings, billing calculation data, BplId, server date, calculation
 * process and classification. Instances come only from the nested builder. The constructor is
 * private, and the private setters are reachable only from the class and its nested type. Each
 * builder setter fills one property and returns the builder for chaining. Properties that are
 * never set keep their defaults: null, 0 or DateTime.MinValue.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public class ReleaseOrderParams : IReleaseOrderParams
{
    public MeasurementApportionment MsrApportionment { get; private set; }
    public Measurement Measurement { get; private set; }
    public Contract Contract { get; private set; }
    public Setting Setting { get; private set; }
    public IBillingCalcParams BillingCalcParams { get; private set; }
    public int BplId { get; private set; }
    public DateTime ServerDate { get; private set; }
    public BillingCalculationProcess BillingCalculationProcess { get; private set; }
    public ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; private set; }
    private ReleaseOrderParams() { }

    /// <summary>
    /// Build returns the same object the setters write to. A setter called after Build therefore
    /// changes params already handed out, and two Build calls on one builder yield one shared
    /// instance.
    /// </summary>
    public class ReleaseOrderParamsBuilder : IReleaseOrderParamsBuilder
    {
        /// <summary>
        /// Created together with the builder, so every setter on this builder fills this single
        /// instance.
        /// </summary>
        private ReleaseOrderParams _params = new ReleaseOrderParams();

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

        public IReleaseOrderParamsBuilder SetBplId(int bplId)
        {
            _params.BplId = bplId;
            return this;
        }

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
}
