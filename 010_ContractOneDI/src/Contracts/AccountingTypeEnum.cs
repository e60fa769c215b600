/*
 * Accounting type of a line: material, service, or both, which is zero and so the default value.
 */
namespace ContractOne.DI.Contracts {

    //Tipo Contábil
    public enum AccountingTypeEnum {
        Both = 0,
        Material = 1,
        Service = 2,
    }
}
