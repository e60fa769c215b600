/*
 * Creates and removes user-defined fields in the SAP Business One company through the DI API,
 * checking the CUFD metadata table first so each action runs only when needed. Existence is tested
 * with a COUNT query built as text. Removal looks up the numeric FieldID through a TableQuery,
 * then loads the UserFieldsMD object by table name and that key. Each UserFieldsMD COM object
 * comes from the repository and is released in a finally block.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1.UserTables;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Text;

namespace ContractOne.DI.Sbo {
    class UserFieldCreateProxy
    {
        private ISboRepository _sboRepository;
        public UserFieldCreateProxy(ISboRepository sboRepository)
        {
            _sboRepository = sboRepository;
        }
        /// <summary>
        /// Adds the field only when CUFD has no row for the table and alias; a repeated call with
        /// the same table and name does nothing.
        /// </summary>
        internal void AddUserFieldIfNotExists(string pTableName, string pName, string pDescription, BoFieldTypes pType, BoFldSubTypes pSubType = BoFldSubTypes.st_None, int pEditSize = 0, Dictionary<string, string> validValues = null)
        {
            if (!ExistUserField(pTableName, pName))
                AddUserField(pTableName, pName, pDescription, pType, pSubType, pEditSize, validValues);
        }
        /// <summary>
        /// Removes the field when CUFD shows it exists and does nothing otherwise.
        /// </summary>
        internal void RemoveUserFieldIfNotExists(string pTableName, string pName, string pDescription, BoFieldTypes pType, BoFldSubTypes pSubType = BoFldSubTypes.st_None, int pEditSize = 0, Dictionary<string, string> validValues = null)
        {
            if (ExistUserField(pTableName, pName))
                RemoveUserField(pTableName, pName);
        }

        private void RemoveUserField(string pTableName, string pName)
        {
            if (ExistUserField(pTableName, pName))
            {
                UserFieldsMD userField = null;
                try {
                    userField = _sboRepository.CreateDocument<UserFieldsMD>(BoObjectTypes.oUserFields);
                    // Remove runs only if GetByKey finds the field; a nonzero return from Remove
                    // becomes an InvalidOperationException, while a failed GetByKey ends the
                    // method without error.
                    if (userField.GetByKey(pTableName, GetUserFieldKey(pTableName, pName)) && userField.Remove() != 0)
                        throw new System.InvalidOperationException("Erro ao remover registro no SAP.");
                }
                finally
                {
                    // Releases the COM object even when an exception was thrown.
                    ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(userField);
                }
            }
        }
        private int GetUserFieldKey(string pTableName, string pName)
        {
            // Reads CUFD of the repository's company database through the UserField adapter.
            var cufd = new UserField(_sboRepository.Company.CompanyDB);
            var query = new TableQuery(cufd, false);
            query.Where.Add(new QueryParam(cufd.Collumns[UserField.FieldsName.TableID], pTableName));
            query.Where.Add(new QueryParam(cufd.Collumns[UserField.FieldsName.AliasID], pName));
            // Takes the first matching row; the caller reaches this only after ExistUserField saw
            // a count above zero.
            return cufd.FillCollection<UserField>(query)[0].FieldID;
        }
        private bool ExistUserField(string pTableName, string pName)
        {
            // GetFieldId returns a row count, not an ID, so any value other than 0 means the field
            // exists.
            return GetFieldId(pTableName, pName) != 0;
        }
        private int GetFieldId(string pTableName, string pName)
        {
            var query = new StringBuilder();
            // Single quotes in table and alias and closing brackets in the database name are
            // doubled so each value stays inside its literal or identifier delimiters.
            query.Append(SqlFormat.FormatQuery($@"Select Count(FieldID) From [{_sboRepository.Company.CompanyDB?.Replace("]", "]]")}]..[CUFD] Where [TableID] = '{pTableName?.Replace("'", "''")}' And [AliasID] = '{pName?.Replace("'", "''")}'"));
            return Connection.Instance.SqlExecuteScalar<int>(query.ToString());
        }

        private void AddUserField(string pTableName, string pName, string pDescription, BoFieldTypes pType, BoFldSubTypes pSubType = BoFldSubTypes.st_None, int pEditSize = 0, Dictionary<string, string> validValues = null)
        {
            UserFieldsMD userField = null;
            try {
                userField = _sboRepository.CreateDocument<UserFieldsMD>(BoObjectTypes.oUserFields);
                userField.TableName = pTableName;
                userField.Name = pName;
                userField.Description = pDescription;
                userField.Type = pType;
                // Subtype and edit size are set only when given, otherwise the object keeps its
                // own defaults.
                if (pSubType != BoFldSubTypes.st_None)
                    userField.SubType = pSubType;
                if (pEditSize != 0)
                    userField.EditSize = pEditSize;
                if (validValues != null)
                {
                    // ValidValues starts with one entry, so the first pair fills it and each later
                    // pair calls Add first. Example: three pairs give one direct fill and two Add
                    // calls.
                    bool isFirstTime = true;
                    foreach (var validValue in validValues)
                    {
                        if (!isFirstTime)
                            userField.ValidValues.Add();
                        userField.ValidValues.Value = validValue.Key;
                        userField.ValidValues.Description = validValue.Value;
                        isFirstTime = false;
                    }
                }
                // The repository performs the add and receives the message to use if it fails.
                _sboRepository.Add(userField, "Erro ao adicionar registro no SAP.");
            }
            finally
            {
                // Release happens only for an object that was created, so a failure inside
                // CreateDocument leaves nothing to release.
                if (userField != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(userField)) System.Runtime.InteropServices.Marshal.ReleaseComObject(userField);
            }
        }
    }
}
