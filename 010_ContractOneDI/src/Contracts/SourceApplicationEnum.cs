/*
 * Applications a record can come from, numbered 1 to 3; None is zero.
 */
namespace ContractOne.DI.Contracts {
    public enum SourceApplicationEnum {
        None = 0,
        ContractPlus = 1,
        ContractWeb = 2,
        ServiceMeasurement = 3,
    }    
}
