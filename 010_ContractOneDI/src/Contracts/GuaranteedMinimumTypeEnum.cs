/*
 * Guaranteed minimum types; besides None, only MinimumValue (1) is defined.
 */
namespace ContractOne.DI.Contracts {
    public enum GuaranteedMinimumTypeEnum {
        None = 0,
        MinimumValue = 1    //Valor mínimo
    }
}
