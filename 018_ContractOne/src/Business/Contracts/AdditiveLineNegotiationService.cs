/*
 * Copies a list of edited negotiation entries onto a contract additive line after checking them as
 * a set. Every entry is validated against the whole list before anything is written, so one
 * failing entry leaves the line untouched. Each entry updates the negotiation it points to through
 * LimitValueRef, or gets a new one that is linked back and appended to the line's Negotiations.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Services.Contracts;

namespace ContractOne.Business.Contracts;

public class AdditiveLineNegotiationService : IAdditiveLineNegotiationService
{
    public void SaveInContractLine(ContractAdditiveLine additiveLine, List<AdditiveLineNegotiation> tempExpParams)
    {
        Validate(tempExpParams);

        // Dates are stored without their time part, so only the calendar day is kept. Existing
        // negotiations are updated in place and are not added to the collection again.
        foreach (AdditiveLineNegotiation expPart in tempExpParams)
        {
            bool isNew = false;
            AdditiveLineNegotiation? line = expPart.LimitValueRef ?? null;
            if (line is null)
            {
                line = new AdditiveLineNegotiation();
                expPart.LimitValueRef = line;
                isNew = true;
            }

            line.EffectiveDateInitial = expPart.EffectiveDateInitial.Date;
            line.EffectiveDateFinal = expPart.EffectiveDateFinal.Date;
            line.NegotiatedValue = expPart.NegotiatedValue;
            line.NegotiationTypeEnum = expPart.NegotiationTypeEnum;

            if (isNew)
            {
                additiveLine.Negotiations.Add(line);
            }
        }
    }
    
    private void Validate(List<AdditiveLineNegotiation> additiveLineExpParams)
    {
        List<AdditiveLineNegotiation> additiveLineExpParam = additiveLineExpParams;
        // Each entry runs its own checks and is then compared with the full list, which includes
        // the entry itself.
        foreach (AdditiveLineNegotiation expPart in additiveLineExpParam)
        {
            AdditiveLineNegotiation e = expPart;
            e.Validate();
            e.CheckIfExistOverlappedDate(additiveLineExpParam);
            e.CheckIfExistDuplicateInitalEffDate(additiveLineExpParam);
            e.CheckIfExistDuplicateEndEffDate(additiveLineExpParam);
        }
    }
}
