/*
 * Condominium index types: common charges or condominium fee, with None as zero.
 */
namespace ContractOne.DI.Contracts {

    public enum CondominiumIndexTypeEnum {
        None = 0,

        CommonCharges = 1,

        CondominiumFee = 2,

    }
}
