/*
 * Loads user-field definitions for a document place and line level, reads their current values
 * from the document's table with one generated SELECT, and copies them into marketing document
 * user fields. Callers first get definitions filled through GetUserFieldsWithValue; the Fill
 * methods then read each Value. Only OnSap fields with a non-null value are copied. The repository
 * does all storage and SQL execution.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;

using ContractOne.Common.Verifications;
using ContractOne.Domain.Approvals;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.UserFieldsDoc
{
    public class UserFieldDService : IUserFieldDService
    {
        private readonly IUserFieldDRepository _userFieldDRepository;

        public UserFieldDService(IUserFieldDRepository userFieldDRepository)
        {
            _userFieldDRepository = userFieldDRepository;
        }

        public UserFieldD GetUserFieldD(int id)
        {
            return _userFieldDRepository.Get(id);
        }

        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
        {
            return _userFieldDRepository.GetUserFieldsDBy(place, lineType);
        }

        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType,
            bool onSap)
        {
            return _userFieldDRepository.GetUserFieldsDBy(place, lineType, onSap);
        }

        public void CreateUserFieldD(UserFieldD userFieldD)
        {
            _userFieldDRepository.Add(userFieldD);
        }

        public void UpdateUserFieldD(UserFieldD userFieldD)
        {
            _userFieldDRepository.Update(userFieldD);
        }

        /// <summary>
        /// Produces one statement with each field quoted and prefixed U_; fields A and B on table T
        /// with key DocEntry and id 5 give SELECT "U_A","U_B" FROM "T" WHERE "DocEntry" = 5;. The
        /// callers below never pass an empty list, since they return early.
        /// </summary>
        public string BuildSelectQuery(List<UserFieldD> userFields, string tableName, string primaryKey, int id)
        {
            var fields = userFields.Select(c => "\"U_" + c.FieldName + "\"");
            var fieldList = string.Join(",", fields);
            var sql = $"SELECT {fieldList} FROM \"{tableName}\" WHERE \"{primaryKey}\" = {id};";

            return sql;
        }

        /// <summary>
        /// Builds the SELECT and lets the repository run it. The resulting column-to-value map is
        /// matched later by U_ plus each field name.
        /// </summary>
        public Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName,
            string primaryKey, int id)
        {
            var sql = BuildSelectQuery(userFields, tableName, primaryKey, id);

            return _userFieldDRepository.GetUserFieldColumns(sql);
        }

        /// <summary>
        /// None (undefined) reads every field for the place; Yes or No filters on OnSap matching
        /// (existOnSap == Yes), as the contract and measurement services do.
        /// </summary>
        public List<UserFieldD> GetUserFieldsWithValue(IUserFieldDWithValueParamsBuilder builder, eYesNo existOnSap)
        {
            if (existOnSap != eYesNo.None)
                return GetUserFieldsWithValue(builder.Build(), existOnSap == eYesNo.Yes);

            return GetUserFieldsWithValue(builder.Build());
        }

        /// <summary>
        /// Fetches every definition for the place and line level regardless of OnSap, then fills
        /// each Value from a single row read.
        /// </summary>
        public List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams)
        {
            var placeFields = GetUserFieldsDBy(
                userFieldDWithValueParams.Place,
                userFieldDWithValueParams.LineType
            );

            // Returning early avoids building a SELECT with an empty column list.
            if (!placeFields.Any())
                return new();

            // The table name comes from the first field, so all fields for a place are assumed to
            // share one table.
            var userFieldsDict = GetUserFieldColumns(placeFields, placeFields.First().SboTableName,
                userFieldDWithValueParams.KeyFieldName, userFieldDWithValueParams.KeyValue);

            foreach (var userField in placeFields)
            {
                // A field with no matching column gets the default pair, so its Value becomes null
                // rather than the lookup throwing.
                var keyValue = userFieldsDict.FirstOrDefault(c => c.Key == "U_" + userField.FieldName);
                userField.Value = keyValue.Value;
            }

            return placeFields;
        }

        /// <summary>
        /// Works like the overload above, except that only definitions whose OnSap equals
        /// existOnSap are fetched and filled.
        /// </summary>
        public List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams,
            bool existOnSap)
        {
            var placeFields = GetUserFieldsDBy(
                userFieldDWithValueParams.Place,
                userFieldDWithValueParams.LineType,
                existOnSap
            );

            if (!placeFields.Any())
                return new();

            var userFieldsDict = GetUserFieldColumns(placeFields, placeFields.First().SboTableName,
                userFieldDWithValueParams.KeyFieldName, userFieldDWithValueParams.KeyValue);

            foreach (var userField in placeFields)
            {
                var keyValue = userFieldsDict.FirstOrDefault(c => c.Key == "U_" + userField.FieldName);
                userField.Value = keyValue.Value;
            }

            return placeFields;
        }

        /// <summary>
        /// Copies only OnSap fields, and skips those whose Value is null or DBNull, so no entry is
        /// added for them.
        /// </summary>
        public void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs)
        {
            var fieldsWithValues = userFieldDs.Where(c => c.OnSap);

            foreach (var field in fieldsWithValues)
            {
                if (Verify.IsNullOrDbNull(field.Value))
                    continue;

                var newField = FillDocumentField(field);

                document.UserFields.Add(newField);
            }
        }

        /// <summary>
        /// Uses the same filtering as FillDocumentByUserFields, but adds the entries to a document
        /// line's UserFields.
        /// </summary>
        public void FillDocumentLineByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs)
        {
            var fieldsWithValues = userFieldDs.Where(c => c.OnSap);

            foreach (var field in fieldsWithValues)
            {
                if (Verify.IsNullOrDbNull(field.Value))
                    continue;

                var newField = FillDocumentField(field);

                documentLine.UserFields.Add(newField);
            }
        }

        /// <summary>
        /// Builds a new user-field entry with the definition's DbType, its bare name without the U_
        /// prefix, and its current Value.
        /// </summary>
        public IMarketingDocumentUserField FillDocumentField(UserFieldD field)
        {
            IMarketingDocumentUserField userField = new MarketingDocumentUserField();
            userField.FieldType = field.TypeEnum;
            userField.FieldName = field.FieldName;
            userField.FieldValue = field.Value;

            return userField;
        }
    }
}
