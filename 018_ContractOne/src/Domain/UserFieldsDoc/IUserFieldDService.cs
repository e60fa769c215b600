/*
 * Service around UserFieldD that lists fields by approval place and line type, builds a select
 * query, reads column values and fills marketing documents and their lines from user fields.
 * IUserFieldDWithValueParamsBuilder assembles a UserFieldDWithValueParams through chained setters,
 * and that result feeds the GetUserFieldsWithValue overloads.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Approvals;
using System.Collections.Generic;

namespace ContractOne.Domain.UserFieldsDoc
{
    public interface IUserFieldDService
    {
        UserFieldD GetUserFieldD(int id);

        List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType);
        List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap);

        void CreateUserFieldD(UserFieldD userFieldD);

        void UpdateUserFieldD(UserFieldD userFieldD);

        /// <summary>
        /// Shares its parameter list with GetUserFieldColumns below; the repository's
        /// GetUserFieldColumns takes a query string instead.
        /// </summary>
        string BuildSelectQuery(List<UserFieldD> userFields, string tableName, string primaryKey, int id);

        Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName, string primaryKey, int id);

        /// <summary>
        /// Takes the builder itself and an eYesNo flag, while the next overloads take a built
        /// UserFieldDWithValueParams and an optional bool.
        /// </summary>
        List<UserFieldD> GetUserFieldsWithValue(IUserFieldDWithValueParamsBuilder builder, eYesNo existOnSap);
        List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams);
        List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams, bool existOnSap);

        void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs);

        void FillDocumentLineByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs);

        IMarketingDocumentUserField FillDocumentField(UserFieldD field);
    }

    /// <summary>
    /// Each setter returns the builder so calls chain, ending in Build.
    /// </summary>
    public interface IUserFieldDWithValueParamsBuilder
    {
        IUserFieldDWithValueParamsBuilder SetKeyFieldName(string keyFieldName);

        IUserFieldDWithValueParamsBuilder SetKeyValue(int keyValue);

        IUserFieldDWithValueParamsBuilder SetPlace(ApprovalPlaceEnum place);

        IUserFieldDWithValueParamsBuilder SetLineType(UserFieldDocumentLineTypeEnum lineType);

        UserFieldDWithValueParams Build();
    }
}
