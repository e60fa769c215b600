/*
 * Measurement recurrences from Weekly (1) to Yearly (5); None is zero and so the default.
 */
namespace ContractOne.DI.Contracts {

    //Recorrências
    public enum RecurrenceMeasurementEnum {
        None = 0, //Nenhuma
        Weekly = 1,
        Biweekly = 2, //Quinzenal
        Monthly = 3, //Mensal
        SixMonthly = 4,
        Yearly = 5,
    }
}
