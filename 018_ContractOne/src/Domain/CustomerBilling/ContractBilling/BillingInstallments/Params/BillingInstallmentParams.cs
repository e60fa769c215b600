/*
 * Bundles the billing calculation parameters with the flags for a billing installment run, built
 * through a nested builder that alone can use the private setters. Values never set stay at their
 * defaults: null parameters and currency, and NotGenerateDocSap false.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params
{
    public class BillingInstallmentParams : IBillingInstallmentParams
    {
        public IBillingCalcParams BillingCalcParams { get; private set; }
        public bool NotGenerateDocSap { get; private set; }
        public string SysCurrency { get; private set; }
        
        private BillingInstallmentParams() { }
        
        public class BillingInstallmentParamBuilder : IBillingInstallmentParamBuilder
        {
            /// <summary>
            /// Build returns this same instance on every call, so setter calls made after Build
            /// change objects already handed out.
            /// </summary>
            private readonly BillingInstallmentParams _params = new BillingInstallmentParams();
            public IBillingInstallmentParams Build()
            {
                return _params;
            }
            public IBillingInstallmentParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams)
            {
                _params.BillingCalcParams = billingCalcParams;
                return this;
            }
            public IBillingInstallmentParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap)
            {
                _params.NotGenerateDocSap = notGenerateDocSap;
                return this;
            }
            public IBillingInstallmentParamBuilder SetSysCurrency(string docCurrency)
            {
                _params.SysCurrency = docCurrency;
                return this;
            }
        }
    }
}
