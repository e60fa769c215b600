/*
 * Document kinds (document, discount or retention), numbered 1 to 3; None is zero.
 */
namespace ContractOne.DI.Contracts {

    public enum DocumentTypeEnum {
        None = 0,
        Document = 1,
        Discount = 2,
        Retention = 3
    }
}
