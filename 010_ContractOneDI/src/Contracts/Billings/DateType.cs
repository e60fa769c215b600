
namespace ContractOne.DI.Contracts.Billings {
    /// <summary>
    /// DueDate is 0, so an unset DateType field means due date.
    /// </summary>
    public enum DateType {
        DueDate = 0,
        DateBilling = 1,
        DateAdd = 2,
        ReferenceDate = 3,
        DocDate = 4,
    }
}
