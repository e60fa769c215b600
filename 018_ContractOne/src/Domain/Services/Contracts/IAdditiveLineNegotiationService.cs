/*
 * A single-method contract that saves a list of AdditiveLineNegotiation items against a
 * ContractAdditiveLine.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IAdditiveLineNegotiationService
    {
        void SaveInContractLine(ContractAdditiveLine additiveLine, List<AdditiveLineNegotiation> tempExpParams);
    }
}
