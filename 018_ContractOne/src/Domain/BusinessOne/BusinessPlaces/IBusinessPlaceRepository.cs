/*
 * Lists business places for a user code, fetches one by an int id, and answers a multi-branch
 * bool.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.BusinessPlaces
{
    public interface IBusinessPlaceRepository
    {
        List<BusinessPlace> GetBusinessPlaces(string userCode);

        BusinessPlace GetBusinessPlace(int BPLId);

        public bool IsMultileBranch();
    }
}
