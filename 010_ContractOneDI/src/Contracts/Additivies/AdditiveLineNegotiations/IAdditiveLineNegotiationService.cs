/*
 * Reads an additive line's negotiation entries within an effective-date range, builds new entries
 * from an additive line, and saves a supplied temporary list into that line.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations {
    using System;
    using System.Collections.Generic;

    public interface IAdditiveLineNegotiationService {
        List<AdditiveLineNegotiation> GetExpressionParamsBy(
            int additiveLineId, DateTime effDateInitial, DateTime effDateFinal);

        List<AdditiveLineNegotiation> CreateExpressionParamsBy(ContractAdditiveLine additiveLine);

        void SaveInContractLine(ContractAdditiveLine additiveLine, List<AdditiveLineNegotiation> tempExpParams);
    }
}
