/*
 * Lists business places for a given user code.
 */
namespace ContractOne.Domain.Sbo.BusinessPlaces;

public interface IBusinessPlaceRepository
{
    List<BusinessPlaceDto> GetBusinessPlaces(string userCode);
}
