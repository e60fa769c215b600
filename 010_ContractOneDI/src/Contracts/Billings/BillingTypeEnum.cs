namespace ContractOne.DI.Contracts.Billings {

    /// <summary>
    /// None (0) is the default value when no billing type is set.
    /// </summary>
    public enum BillingTypeEnum {
        None = 0,
        Measurement = 1,
        Installment = 2,
        Recurrence = 3,
        Calculation = 4,
        MeasuredInstallment = 5,
        // The same types by the names some callers use: no billing type means the line is not billed.
        NotBilling = None,
        NoBillType = None,
        Recurrent = Recurrence,
        PerDocument = Measurement,
        Informada = Calculation,
        Calculated = Calculation,
        // The names the distribution readjustment's tests use: billing by a formula or by the incoming value is calculated; by stock consumption is measured; a fixed value is billed in instalments.
        CalculoValorEntrante = Calculation,
        UnicoComFormula = Calculation,
        CalculoTratamentoQueimaEstoqueFisicoFutura = Measurement,
        FixedValue = Installment,
        Recorrente = Recurrence,
        NotSet = None,
    }
}
