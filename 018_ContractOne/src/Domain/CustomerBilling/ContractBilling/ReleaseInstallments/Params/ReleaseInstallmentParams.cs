/*
 * Carries the server date, settings, billing calculation process and classification DTO needed to
 * release installments, all behind read-only getters. The nested builder fills the values: each
 * setter writes onto one shared instance and returns the builder so calls can be chained, then
 * Build hands that instance back.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Settings;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params
{
    public class ReleaseInstallmentParams : IReleaseInstallmentParams
    {
        public DateTime ServerDate { get; private set; }
        public Setting Setting { get; private set; }
        public BillingCalculationProcess BillingCalculationProcess { get; private set; }
        public ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; private set; }
        /// <summary>
        /// The constructor is private, so instances come only from the nested builder, which can
        /// reach the private setters because it is nested in this class.
        /// </summary>
        private ReleaseInstallmentParams()
        {
            
        }

        public class ReleaseInstallmentParamsBuilder : IReleaseInstallmentParamsBuilder
        {
            /// <summary>
            /// Build returns this same instance, not a copy, so setter calls made after Build still
            /// change the object already handed out. Any property never set keeps its default,
            /// which is DateTime.MinValue for the date and null for the others.
            /// </summary>
            private ReleaseInstallmentParams _params = new ReleaseInstallmentParams();


            public IReleaseInstallmentParams Build()
            {
                return _params;
            }

            public IReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate)
            {
                _params.ServerDate = serverDate;
                return this;
            }

            public IReleaseInstallmentParamsBuilder SetSetting(Setting setting)
            {
                _params.Setting = setting;
                return this;
            }

            public IReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess)
            {
                _params.BillingCalculationProcess = billingCalculationProcess;
                return this;
            }

            public IReleaseInstallmentParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto)
            {
                _params.ClassificationDto = classificationDto;
                return this;
            }
        }
    }
}
