/*
 * Lists the measured-installment lines of one contract.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services
{
    public interface IMeasuredInstallmentContractLineQuery
    {
        List<MeasuredInstallmentContractLine> GetMsrInstContractLines(int contractId);
    }
}
