/*
 * A read-only repository contract for AdditiveLineNegotiation records. It lists all of them, or
 * those for one additive line id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts.ContractAdditives
{
    public interface IAdditiveLineNegotiationRepository
    {
        List<AdditiveLineNegotiation> GetAll();
        List<AdditiveLineNegotiation> GetAllByAdditiveLineId(int additiveLineId);
    }
}
