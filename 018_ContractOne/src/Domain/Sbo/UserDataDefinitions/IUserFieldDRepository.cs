/*
 * Declares persistence for UserFieldD definitions. They can be queried by approval place and line
 * type, optionally narrowed by an onSap flag. The interface also has a database existence check
 * and a raw query for column values.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldDRepository
{
    List<UserFieldD> GetUserFields(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType);

    List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap);

    void Add(UserFieldD userFieldD);

    void Remove(UserFieldD userFieldD);

    void Update(UserFieldD userFieldD);

    UserFieldD GetByKey(int id);

    bool ExistFieldInDatabase(UserFieldD userFieldD);

    Dictionary<string, object> GetUserFieldColumns(string query);
}
