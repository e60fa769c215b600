/*
 * Declares DefaultReason management. GetAll takes an optional reason filter that defaults to null.
 * The other members fetch by id, create (returning an int), update (returning the reason) and
 * delete by id. GetDefaultReasonPlace lists DefaultReasonPlaceEnum values.
 */
using ContractOne.Domain.Settings.DeafultReasons;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_DefaultReason
{
    public interface IDefaultReasonService
    {
        List<DefaultReason> GetAll(string reason=null);

        DefaultReason GetById(int id);

        int Create(DefaultReason defaultReason);

        DefaultReason Update(DefaultReason defaultReason);

        void Delete(int id);

        List<DefaultReasonPlaceEnum> GetDefaultReasonPlace();
    }
}
