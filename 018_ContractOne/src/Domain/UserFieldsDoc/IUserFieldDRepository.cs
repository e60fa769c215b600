/*
 * Repository for UserFieldD offering get by id, add, update, lists filtered by approval place and
 * line type, and a query-string read.
 */
using ContractOne.Domain.Approvals;
using System.Collections.Generic;

namespace ContractOne.Domain.UserFieldsDoc
{
    public interface IUserFieldDRepository
    {
        UserFieldD Get(int id);

        List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType);

        /// <summary>
        /// Overload adding an onSap flag to the same filter.
        /// </summary>
        List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap);

        void Add(UserFieldD userFieldD);
        void Update(UserFieldD userFieldD);

        Dictionary<string, object> GetUserFieldColumns(string query);
    }
}
