/*
 * Holds the two settings for grouped installment billing, and only the nested fluent builder can
 * create an instance. The builder makes one instance up front, each setter writes into it and
 * returns the builder for chaining, and Build hands back that same object. Values never set stay
 * null and false.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup
{
    public interface IBillingInstallmentGroupParams
    {
        IBillingCalcParams BillingCalcParams { get; }
        bool NotGenerateDocSap { get; }
    }

    public class BillingInstallmentGroupParams : IBillingInstallmentGroupParams
    {
        public class BillingInstallmentGroupParamBuilder : IBillingInstallmentGroupParamBuilder
        {
            /// <summary>
            /// Made once per builder, so every Build call returns this one object, and setters
            /// called after Build still change what the caller already holds.
            /// </summary>
            private readonly BillingInstallmentGroupParams _params = new BillingInstallmentGroupParams();

            public IBillingInstallmentGroupParams Build()
            {
                return _params;
            }

            public IBillingInstallmentGroupParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams)
            {
                _params.BillingCalcParams = billingCalcParams;
                return this;
            }
            public IBillingInstallmentGroupParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap)
            {
                _params.NotGenerateDocSap = notGenerateDocSap;
                return this;
            }
        }


        /// <summary>
        /// Private, so instances come only from the nested builder.
        /// </summary>
        private BillingInstallmentGroupParams()
        {
        }

        public IBillingCalcParams BillingCalcParams { get; private set; }
        public bool NotGenerateDocSap { get; private set; }
    }

    public interface IBillingInstallmentGroupParamBuilder
    {
        IBillingInstallmentGroupParams Build();
        IBillingInstallmentGroupParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);
        IBillingInstallmentGroupParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap);
    }
}
