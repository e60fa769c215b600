/*
 * Builds IBillingCalcParams for tests through BillingCalcParamsBuilder in three shapes: server
 * date only with calculation dates switched off, all three dates given with the switch on, and the
 * switch on with no dates set at all.
 */
using System;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.Helpers;

/// Classe auxiliar para criação de objetos de teste relacionados ao BillingCalcParams
public class BillingCalcParamsHelper
{
    /// <summary>
    /// Uses DateTime.Today, so the server date in these params depends on the day the tests run.
    /// </summary>
    public IBillingCalcParams CriaParamsValido()
    {
        return new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(false)
            .SetServerDate(DateTime.Today)
            .Build();
    }
    
    /// <summary>
    /// dataLancamento goes to SetCalculationDocDate and dataDocumento to SetCalculationTaxDate, so
    /// callers must pass the arguments in this order.
    /// </summary>
    public IBillingCalcParams CriaParamsComDatasDeCalculo(DateTime dataLancamento, DateTime dataDocumento, DateTime dataServidor)
    {
        return new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(true)
            .SetCalculationDocDate(dataLancamento)
            .SetCalculationTaxDate(dataDocumento)
            .SetServerDate(dataServidor)
            .Build();
    }
    
    public IBillingCalcParams CriaParamsComUsarDatasDeCalculoSemDatas()
    {
        return new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(true)
            .Build();
    }
}
