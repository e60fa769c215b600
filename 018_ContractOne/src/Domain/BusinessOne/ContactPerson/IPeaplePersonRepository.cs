/*
 * Lists PeaplePerson records that belong to one card code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.ContactPerson
{
    public interface IPeaplePersonRepository
    {
        public List<PeaplePerson> GetAllByCardCode(string cardCode);
    }
}
