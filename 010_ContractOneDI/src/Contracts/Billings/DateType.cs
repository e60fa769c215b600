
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
        // The same dates by the names the screens' date filters and the provision repositories use.
        Maturity = DueDate,
        DueAt = DueDate,
        VENCIMENTO = DueDate,
        BillingDate = DateBilling,
        InvoiceDate = DateBilling,
        AddDate = DateAdd,
        Created = DateAdd,
        RentMsrOrderAddDate = DateAdd,
        EmissaoNf = DateAdd,
        DUE_DATE = DateAdd,
        REFERENCIA = ReferenceDate,
        DocumentDate = DocDate,
    }
}
