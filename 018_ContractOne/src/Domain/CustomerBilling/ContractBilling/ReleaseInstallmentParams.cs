/*
 * Holds the shared inputs the release service needs to turn one installment into a measurement,
 * and lets only its nested builder fill them. The properties have private setters and the
 * constructor is private, so values come in only through the builder's Set methods. The builder
 * creates one instance up front and changes it in place. Build returns that same instance rather
 * than a copy, so any Set call made after Build changes params already handed out.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Settings;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.CustomerBilling.ContractBilling
{
    public class ReleaseInstallmentParams
    {
        public DateTime ServerDate { get; private set; }
        public Setting Setting { get; private set; }
        public BillingCalculationProcess BillingCalculationProcess { get; private set; }
        public Classification Classification { get; private set; }
        public Contract Contract { get; private set; }
        public ContractLine ContractLine { get; private set; }
        public List<Apportionment> Apportionments { get; private set; }

        /// <summary>
        /// Private so callers can't create an instance directly; only the nested builder, which can
        /// reach private members, constructs one.
        /// </summary>
        private ReleaseInstallmentParams() { }

        public class ReleaseInstallmentParamsBuilder : IReleaseInstallmentParamsBuilder
        {
            /// <summary>
            /// Created once per builder and written by every setter; properties never set stay at
            /// their defaults, which is null, or DateTime.MinValue for ServerDate.
            /// </summary>
            private ReleaseInstallmentParams _params = new ReleaseInstallmentParams();

            /// <summary>
            /// Can be called any number of times; each call returns the same object, never a new
            /// one.
            /// </summary>
            public ReleaseInstallmentParams Build()
            {
                return _params;
            }

            public ReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate)
            {
                _params.ServerDate = serverDate;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetSetting(Setting setting)
            {
                _params.Setting = setting;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess)
            {
                _params.BillingCalculationProcess = billingCalculationProcess;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetClassification(Classification classification)
            {
                _params.Classification = classification;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetContract(Contract contract)
            {
                _params.Contract = contract;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetContractLine(ContractLine contractLine)
            {
                _params.ContractLine = contractLine;
                return this;
            }

            public ReleaseInstallmentParamsBuilder SetApportionments(List<Apportionment> apportionments)
            {
                _params.Apportionments = apportionments;
                return this;
            }
        }
    }
}
