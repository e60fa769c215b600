/*
 * Manages UserFieldD definitions, with each add, update or remove given a user name. Also reads
 * field values and copies fields onto marketing documents and document lines.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Sbo.UserDataDefinitions
{
    public interface IUserFieldDService
    {
        void Add(UserFieldD userFieldD, string userName);
        void Remove(UserFieldD userFieldD, string userName);
        void Update(UserFieldD userFieldD, string userName);
        UserFieldD GetByKey(int id);
        /// <summary>
        /// Takes the field list, a table name, a primary-key name and a row id, and returns text as
        /// a string; GetUserFieldColumns takes the same four arguments and returns a
        /// string-to-object dictionary instead.
        /// </summary>
        string BuildSelectQuery(List<UserFieldD> userFields, string tableName, string primaryKey, int id);
        Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName, string primaryKey, int id);
        List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams);

        List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams, bool existOnSap);

        void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs);

        void FillDocumentLineByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs);
        IMarketingDocumentUserField FillDocumentField(UserFieldD field);
    }
}
