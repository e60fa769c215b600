/*
 * Manages user field definitions and reads their values from Business One tables. Add and Update
 * refuse a field the repository already finds in the database, then validate it, save it and write
 * a history entry through the history service; Remove saves the removal entry. Reading values goes
 * from the field list for a place and line type, to a SELECT built from their names, to a
 * dictionary of column values copied back onto each field. The Fill methods then turn fields
 * flagged OnSap that hold a value into marketing document user fields.
 */
using ContractOne.Domain;
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;

namespace ContractOne.Business.Sbo.UserDataDefinitions
{
    public class UserFieldDService : IUserFieldDService
    {
        private readonly IUserFieldDRepository _userFieldDRepository;
        private readonly IUserFieldDHistService _userFieldDHistService;

        public UserFieldDService(IUserFieldDRepository userFieldDRepository,
            IUserFieldDHistService userFieldDHistService)
        {
            _userFieldDRepository = userFieldDRepository;
            _userFieldDHistService = userFieldDHistService;
        }

        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
        {
            return _userFieldDRepository.GetUserFields(place, lineType);
        }

        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap)
        {
            return _userFieldDRepository.GetUserFieldsDBy(place, lineType, onSap);
        }

        public void Add(UserFieldD userFieldD, string userName)
        {
            // The existence check runs before Validate, so a duplicate is refused even if it would
            // also fail validation; the history entry is written only after the repository save
            // returns.
            if (_userFieldDRepository.ExistFieldInDatabase(userFieldD))
            { throw new Exception(MessageService.Message(MessageSystem.ExistentUserFieldD)); }
            userFieldD.Validate();
            _userFieldDRepository.Add(userFieldD);
            AddHist(userFieldD, userName);
        }

        public UserFieldD GetByKey(int id)
        {
            return _userFieldDRepository.GetByKey(id);
        }

        public void Remove(UserFieldD userFieldD, string userName)
        {
            _userFieldDRepository.Remove(userFieldD);
            AddHistOnRemove(userFieldD, userName);
        }

        public void Update(UserFieldD userFieldD, string userName)
        {
            if (_userFieldDRepository.ExistFieldInDatabase(userFieldD))
            { throw new Exception(MessageService.Message(MessageSystem.ExistentUserFieldD)); }
            userFieldD.Validate();
            _userFieldDRepository.Update(userFieldD);
            AddHist(userFieldD, userName);
        }

        private void AddHist(UserFieldD userFieldD, string userName)
        {
            // Updates also log the DocumentCriation message with HistTypeEnum.Add, since Add and
            // Update both go through this method.
            _userFieldDHistService.Add(new UserFieldDHist(userName, MessageService.Message(MessageSystem.DocumentCriation), userFieldD, HistTypeEnum.Add));
        }

        private void AddHistOnRemove(UserFieldD userFieldD, string userName)
        {
            _userFieldDHistService.Add(new UserFieldDHist(userName, MessageService.Message(MessageSystem.DocumentRemove), userFieldD, HistTypeEnum.Remove));
        }

        public string BuildSelectQuery(List<UserFieldD> userFields, string tableName, string primaryKey, int id)
        {
            // Each identifier is wrapped in double quotes, with any embedded quotes doubled, and
            // field names get a U_ prefix; a null name, table or key becomes empty text. Example:
            // fields Obs and Cost, table OPOR, key DocEntry and id 5 give SELECT "U_Obs","U_Cost"
            // FROM "OPOR" WHERE "DocEntry" = 5;
            var columns = userFields.Select(c => "\"U_" + (c.FieldName ?? string.Empty).Replace("\"", "\"\"") + "\"");
            var columnString = string.Join(",", columns);
            var safeTableName = (tableName ?? string.Empty).Replace("\"", "\"\"");
            var safePrimaryKey = (primaryKey ?? string.Empty).Replace("\"", "\"\"");
            var query = $"SELECT {columnString} " +
                  $"FROM \"{safeTableName}\" WHERE \"{safePrimaryKey}\" = {id};";
            return query;
        }

        public Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName, string primaryKey, int id)
        {
            var query = BuildSelectQuery(userFields, tableName, primaryKey, id);

            return _userFieldDRepository.GetUserFieldColumns(query);
        }

        public List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams)
        {
            var userFields = GetUserFieldsDBy(userFieldDWithValueParams.Place, userFieldDWithValueParams.LineType);
            if (!userFields.Any())
            {
                return userFields;
            }

            // The table name comes from the first field only, so every field in the list is read
            // from that one table and row.
            var queryValues = GetUserFieldColumns(userFields, userFields.First().SboTableName,
                userFieldDWithValueParams.KeyFieldName, userFieldDWithValueParams.KeyValue);
            foreach (var userField in userFields)
            {
                // A column missing from the result gives the default pair, so the field's Value
                // becomes null; a DBNull in the dictionary is copied as is and filtered out later
                // by the Fill methods.
                var value = queryValues.FirstOrDefault(c => c.Key == "U_" + userField.FieldName);
                userField.Value = value.Value;
            }
            return userFields;
        }

        public List<UserFieldD> GetUserFieldsWithValue(UserFieldDWithValueParams userFieldDWithValueParams, bool existOnSap)
        {
            var userFields = GetUserFieldsDBy(userFieldDWithValueParams.Place, userFieldDWithValueParams.LineType, existOnSap);
            // Unlike the overload above, an empty result returns a new list rather than the one
            // from the repository.
            if(!userFields.Any())
            {
                return new List<UserFieldD>();    
            }

            var queryValues = GetUserFieldColumns(userFields, userFields.First().SboTableName,
                userFieldDWithValueParams.KeyFieldName, userFieldDWithValueParams.KeyValue);
            foreach (var userField in userFields)
            {
                var value = queryValues.FirstOrDefault(c => c.Key == "U_" + userField.FieldName);
                userField.Value = value.Value;
            }
            return userFields;
        }

        public void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs)
        {
            // Only fields with OnSap true and a Value that is neither null nor DBNull become
            // document user fields; the others are skipped without error.
            foreach (var @field in userFieldDs.Where(c => c.OnSap == true))
            {
                if (!(@field.Value is DBNull) && @field.Value != null)
                {
                    var docField = FillDocumentField(field);
                    document.UserFields.Add(docField);
                }
            }
        }

        /// <summary>
        /// Uses the same filter as FillDocumentByUserFields, applied to a document line's user
        /// field collection.
        /// </summary>
        public void FillDocumentLineByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs)
        {
            foreach (var @field in userFieldDs.Where(c => c.OnSap == true))
            {
                if (!(@field.Value is DBNull) && @field.Value != null)
                {
                    var docField = FillDocumentField(field);
                    documentLine.UserFields.Add(docField);
                }
            }
        }

        public IMarketingDocumentUserField FillDocumentField(UserFieldD field)
        {
            // Copies type, name and value as they are; the name has no U_ prefix here, unlike the
            // column names in BuildSelectQuery.
            IMarketingDocumentUserField userField = new MarketingDocumentUserField();
            userField.FieldType = field.TypeEnum;
            userField.FieldName = field.FieldName;
            userField.FieldValue = field.Value;
            return userField;
        }
    }
}
