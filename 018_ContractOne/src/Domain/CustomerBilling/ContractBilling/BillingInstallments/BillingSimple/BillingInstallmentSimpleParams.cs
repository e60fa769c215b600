/*
 * Holds the calculation parameters and the flag for not generating a document, for simple
 * installment billing. A nested fluent builder owns the only route to an instance. Each setter
 * mutates one shared instance and returns the builder, and Build returns that instance, so unset
 * values stay null and false.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple
{
    public interface IBillingInstallmentSimpleParams
    {
        IBillingCalcParams BillingCalcParams { get; }
        bool  NotGenerateDocSap { get; }
    }
    public class BillingInstallmentSimpleParams : IBillingInstallmentSimpleParams
    {
        public class BillingInstallmentSimpleParamBuilder : IBillingInstallmentSimpleParamBuilder
        {
            /// <summary>
            /// Created with the builder; repeated Build calls return this same object rather than a
            /// copy.
            /// </summary>
            private BillingInstallmentSimpleParams _params = new BillingInstallmentSimpleParams();
            public IBillingInstallmentSimpleParams Build()
            {
                return _params;
            }

            public IBillingInstallmentSimpleParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams)
            {
                _params.BillingCalcParams = billingCalcParams;
                return this;
            }
            public IBillingInstallmentSimpleParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap)
            {
                _params.NotGenerateDocSap = notGenerateDocSap;
                return this;
            }
        }


        /// <summary>
        /// Private, so callers must go through the nested builder.
        /// </summary>
        private BillingInstallmentSimpleParams()
        {

        }

        public IBillingCalcParams BillingCalcParams { get; private set; }
        public bool NotGenerateDocSap { get; private set; }
    }
    public interface IBillingInstallmentSimpleParamBuilder
    {
        IBillingInstallmentSimpleParams Build();
        IBillingInstallmentSimpleParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);
        IBillingInstallmentSimpleParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap);
    }
}
