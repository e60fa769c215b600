/*
 * Service-level list of business places for a user code.
 */
namespace ContractOne.Domain.Sbo.BusinessPlaces;

public interface IBusinessPlaceService
{
    List<BusinessPlaceDto> GetBusinessPlaces(string userCode);
}
