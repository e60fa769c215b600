/*
 * Origin of a guarantee payment line: a measurement, or an unrelated document.
 */
namespace ContractOne.DI.Contracts {
    public enum ContractGuaranteePaymentLineOriginEnum {
        None = 0,
        Measurement = 1,
        DocUnrelated = 2,
    }
}
