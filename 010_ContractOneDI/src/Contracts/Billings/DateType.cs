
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

    public static class DateTypeExtensions
    {
        /// <summary>
        /// The name of the date's column: its first name above. The other names share its value, so
        /// ToString may give any of them.
        /// </summary>
        public static string ColumnName(this DateType dateType)
        {
            switch (dateType)
            {
                case DateType.DueDate: return nameof(DateType.DueDate);
                case DateType.DateBilling: return nameof(DateType.DateBilling);
                case DateType.DateAdd: return nameof(DateType.DateAdd);
                case DateType.ReferenceDate: return nameof(DateType.ReferenceDate);
                case DateType.DocDate: return nameof(DateType.DocDate);
                default: return dateType.ToString();
            }
        }
    }
}
