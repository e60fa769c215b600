/*
 * Holds the dates, tax models and branch id that drive a billing calculation, with private setters
 * so values can only be set through the nested builder. When UseDatesFromBillCalc is true, the
 * calculation dates take the place of the server date. The validation methods then require those
 * dates to be given, treating DateTime.MinValue, the default of an unset date, as missing.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Settings.TaxModelUsers;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params
{
    public class BillingCalcParams : IBillingCalcParams
    {
        public bool UseDatesFromBillCalc { get; private set; }
        public DateTime CalculationDocDate { get; private set; }
        public DateTime CalculationTaxDate { get; private set; }
        public DateTime ServerDate { get; private set; }
        public PurchaseTaxModelUser PurchaseTaxModelUser { get; private set; }
        public TaxModelUser TaxModelUser { get; private set; }
        public int BplId { get; private set; }

        private BillingCalcParams() { }
        /// <summary>
        /// Validates first, so with calculation dates on and no tax date it throws instead of
        /// returning MinValue. The fallback is the serverDate argument, not the ServerDate
        /// property.
        /// </summary>
        public DateTime GetEffectiveDate(DateTime serverDate)
        {
            ValidCalculationTaxDate();
            return UseDatesFromBillCalc ? CalculationTaxDate : serverDate;
        }
        /// <summary>
        /// The doc date is checked before the tax date, so when both are missing the doc date
        /// message is the one thrown.
        /// </summary>
        public void ValidateCalculationDocDates()
        {
            if (!UseDatesFromBillCalc)
                return;

            if (CalculationDocDate == DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Data de lançamento não informada"));

            if (CalculationTaxDate == DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Data do documento não informada"));
        }
        /// <summary>
        /// Checks only the tax date and, like the full check, does nothing when calculation dates
        /// are off.
        /// </summary>
        public void ValidCalculationTaxDate()
        {
            if (!UseDatesFromBillCalc)
                return;

            if (CalculationTaxDate == DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Data do documento não informada"));
        }

        /// <summary>
        /// Nested so it can reach the private setters, and every setter returns the builder for
        /// chaining.
        /// </summary>
        public class BillingCalcParamsBuilder : IBillingCalcParamsBuilder
        {
            /// <summary>
            /// There is one instance per builder, and Build hands out this same object each time.
            /// Setters called after Build therefore change the instance already returned.
            /// </summary>
            private BillingCalcParams _params = new BillingCalcParams();
            public BillingCalcParams Build()
            {
                return _params;
            }
            /// <summary>
            /// An explicit interface implementation, so callers through IBillingCalcParamsBuilder
            /// get the interface type while direct callers get the concrete class.
            /// </summary>
            IBillingCalcParams IBillingCalcParamsBuilder.Build() => Build();
            public IBillingCalcParamsBuilder SetDatesFromBillCalc(bool useDatesFromBillCalc)
            {
                _params.UseDatesFromBillCalc = useDatesFromBillCalc;
                return this;
            }
            public IBillingCalcParamsBuilder SetCalculationDocDate(DateTime calculationDocDate)
            {
                _params.CalculationDocDate = calculationDocDate;
                return this;
            }
            public IBillingCalcParamsBuilder SetCalculationTaxDate(DateTime calculationTaxDate)
            {
                _params.CalculationTaxDate = calculationTaxDate;
                return this;
            }
            public IBillingCalcParamsBuilder SetServerDate(DateTime serverDate)
            {
                _params.ServerDate = serverDate;
                return this;
            }
            public IBillingCalcParamsBuilder SetPurchaseTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser)
            {
                _params.PurchaseTaxModelUser = purchaseTaxModelUser;
                return this;
            }
            public IBillingCalcParamsBuilder SetTaxModelUser(TaxModelUser taxModelUser)
            {
                _params.TaxModelUser = taxModelUser;
                return this;
            }
            public IBillingCalcParamsBuilder SetBplId(int bplId)
            {
                _params.BplId = bplId;
                return this;
            }
        }
    }
}
