/*
 * Passes a card code to IBusinessPlaceRepository and returns its list unchanged. Unlike the
 * partner and item services, it adds no not-found check.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Sbo.BusinessPlaces;

public class BusinessPlaceService : IBusinessPlaceService
{
    private readonly IBusinessPlaceRepository _businessPlaceRepository;

    public BusinessPlaceService(IBusinessPlaceRepository businessPartnerRepository)
    {
        _businessPlaceRepository = businessPartnerRepository;
    }

    public List<BusinessPlaceDto> GetBusinessPlaces(string cardCode)
    {
        // Whatever the repository returns, empty or not, reaches the caller as is.
        return _businessPlaceRepository.GetBusinessPlaces(cardCode);
    }
}
