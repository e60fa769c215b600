namespace ContractOne.DI.Contracts {
    /// <summary>
    /// Classifies balance lines. None (0) is what an unset field holds.
    /// </summary>
    public enum BalanceLineTypeEnum {
        None = 0,
        Contract = 1,
        InitialMeasurement = 2,
        Additive = 3,
        Dissolution = 4,
        Measurement = 5,
        Billing = 6,
        // The same types by the names the balance and approval screens use.
        Empty = None,
        CONTRACT = Contract,
        FirstLevel = InitialMeasurement,
        MeasurementLine = Billing,
        DisagreementContract = Dissolution,
    }
}
