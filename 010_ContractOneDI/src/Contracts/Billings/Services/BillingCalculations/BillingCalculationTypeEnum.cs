namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    /// <summary>
    /// Where a billing calculation row comes from (BillingCalculation.AllowBillType): the structure
    /// queries write 2 for installments and 4 for extra costs.
    /// </summary>
    public enum BillingCalculationTypeEnum
    {
        None = 0,
        MeasurementResult = 1,
        InstallmentsResult = 2,
        CalculatedResult = 3,
        ExtraCostResult = 4
    }

    /// <summary>
    /// Source of a condominium measurement line (BillingCalculation.CondominiumMeasurementLineSource):
    /// the structure queries write 1 for contract lines and 2 for extra costs.
    /// </summary>
    public enum CondMsrLineSourceEnum
    {
        None = 0,
        ContractLine = 1,
        MsrExtraCost = 2
    }
}
