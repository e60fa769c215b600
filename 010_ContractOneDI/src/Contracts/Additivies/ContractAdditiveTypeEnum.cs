namespace ContractOne.DI.Contracts.Additivies {

    /// <summary>
    /// Values are explicit and stored. Append new additive types with new numbers, and never
    /// renumber.
    /// </summary>
    public enum ContractAdditiveTypeEnum {
        None = 0,
        DateConclusion = 1, //Adt Prz Fim
        Readjust = 2, //Reajuste
        Service = 3, //Adt Serviço
        ReactivationAdditive = 4, //Aditivo de reativação
        MultipleAdjustments = 5, //Ajuste MUltiplo
        BusinessPartnerChange = 6, //trocaParceiroNegocio
        // The same types by the names the contract manager screens use.
        Reactivation = ReactivationAdditive,
        BusinessPartner = BusinessPartnerChange,
        Readjustment = Readjust,
    }
}
