/*
 * Handles negotiation expression parameters of a contract line: reads them by line id within an
 * effective-date window, builds a list from a ContractLine, and stores a temporary list back on a
 * line.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineNegotiations
{
    public interface IContractLineNegotiationService
    {
        List<ContractLineNegotiation> GetExpressionParamsBy(int contractLineId, DateTime effDateInitial, DateTime effDateFinal);
        List<ContractLineNegotiation> CreateExpressionParamsBy(ContractLine contractLine);
        void SaveInContractLine(ContractLine contractLine, List<ContractLineNegotiation> tempExpParams);

    }
}
