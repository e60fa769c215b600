/*
 * Negotiation types for expression parameters: negotiated limit or fixed value.
 */
namespace ContractOne.DI.Contracts {
    public enum ExpParamNegotiationTypeEnum {
        None = 0,
        NegotiatedLimit = 1,
        FixedValue = 2,
    }
}
