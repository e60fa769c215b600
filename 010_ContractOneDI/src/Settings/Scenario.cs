/*
 * Numbers 46 scenarios from 0 to 45 without gaps, grouped by prefix: contract, guarantee payment,
 * contract line source, measurement, additive, disagreement, contract down, and line disagreement
 * outcome. There is no None member, so default(Scenario) is ContractPendingApproval.
 */
namespace ContractOne.DI.Settings
{
    public enum Scenario
    {
        /// <summary>
        /// Each member has an explicit value, so reordering lines does not renumber them; reusing a
        /// number would make two names equal.
        /// </summary>
        ContractPendingApproval = 0,
        ContractApproved = 1,
        ContractDisapproved = 2,
        ContractActive = 3,
        ContractCanceled = 4,
        ContractClosed = 5,
        ContractBlocked = 6,
        ContractPendingCorrection = 7,
        ContractDisagreement = 8,
        ContractGuaranteePaymentPendingApproval = 9,
        ContractGuaranteePaymentApproved = 10,
        ContractGuaranteePaymentDisapproved = 11,
        ContractGuaranteePaymentActive = 12,
        ContractGuaranteePaymentCanceled = 13,
        ContractGuaranteePaymentClosed = 14,
        ContractGuaranteePaymentBlocked = 15,
        ContractGuaranteePaymentPendingCorrection = 16,
        /// <summary>
        /// Values 17 and 18 separate a line's contract or additive origin, between the guarantee
        /// payment and measurement blocks.
        /// </summary>
        ContractLineSourceContract = 17,
        ContractLineSourceAdditive = 18,
        MeasurementPendingApproved = 19,
        MeasurementDisapproved = 20,
        MeasurementApproved = 21,
        MeasurementPaymentProvisioned = 22,
        MeasurementCanceled = 23,
        AdditivePendingApproval = 24,
        AdditiveApproved = 25,
        AdditiveDisapproved = 26,
        AdditiveActive = 27,
        AdditiveCanceled = 28,
        AdditiveClosed = 29,
        DisagreementPendingApproval = 30,
        DisagreementApproved = 31,
        DisagreementDisapproved = 32,
        DisagreementActive = 33,
        DisagreementCanceled = 34,
        DisagreementClosed = 35,
        ContractDownPendingApproval = 36,
        ContractDownApproved = 37,
        ContractDownPaymentProvisioned = 38,
        ContractDownDisapproved = 39,
        ContractDownActive = 40,
        ContractDownCanceled = 41,
        ContractDownClosed = 42,
        /// <summary>
        /// The last three values describe line-level disagreement results, not a document status.
        /// </summary>
        ContractLineDisagreementConclusion = 43,
        ContractLineDisagreementParcial = 44,
        ContractLineDisagreementTotal = 45
    }
}
