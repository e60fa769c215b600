/*
 * Manages SAP Business One user-defined field metadata and the table rows that hold those fields.
 * Existence and id lookups query the CUFD table by SQL. The public Add, Delete, Update and
 * RemoveValidValue methods check existence first, then load a UserFieldsMD object, change it and
 * save it, raising the company's last error on a nonzero return code. Most operations open their
 * own transaction from the shared ControleDeTransacoes and complete it once their work succeeds,
 * while AddUserField runs on the Company the caller passes. Every metadata object is released as a
 * COM object in a finally block.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.UserFieldsDoc;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO
{
    public class UserFieldRepository : IUserFieldRepository
    {
        /// <summary>
        /// Source of per-call transactions; each method that touches the database asks it for a
        /// transaction on the logged-in company and disposes it when its using block ends.
        /// </summary>
        private readonly ControleDeTransacoes<Company> _controleDeTransacao;

    public UserFieldRepository(ControleDeTransacoes<Company> controleDeTransacao)
    {
        _controleDeTransacao = controleDeTransacao;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; null passes through as null, which string interpolation renders as empty
    /// text.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value?.Replace("'", "''");
    }

    /// <summary>
    /// Counts CUFD rows for the table given either bare or with the '@' user-table prefix, with the
    /// alias compared as written and no Upper applied; true when at least one row matches.
    /// </summary>
    public bool ColumnExistsCaseSensitive(string tableName, string fieldName)
    {
        var sql = SqlFormat.FormatQuery($@"Select Count('A') AS [Count] From [CUFD] Where ([TableID] = '{EscapeSql(tableName)}' OR [TableID] = '@{EscapeSql(tableName)}') And [AliasID] = '{EscapeSql(fieldName)}'");
        using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
        {
            var company = transacao.ObterEmpresaLogada();
            var count = company.SqlExecuteScalar<int>(sql);
            transacao.Complete();
            return count != 0;
        }
    }

    /// <summary>
    /// Same lookup as ColumnExistsCaseSensitive, but upper-cases both the stored alias and the
    /// argument, so 'status' and 'Status' count as one field. Add, Delete, Update and
    /// RemoveValidValue all use this check as their guard.
    /// </summary>
    public bool ColumnExists(string tableName, string fieldName)
    {
        var sql = SqlFormat.FormatQuery($@"Select Count('A') AS [Count] From [CUFD] Where ([TableID] = '{EscapeSql(tableName)}' OR [TableID] = '@{EscapeSql(tableName)}') And Upper([AliasID]) = Upper('{EscapeSql(fieldName)}')");
        using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
        {
            var company = transacao.ObterEmpresaLogada();
            var count = company.SqlExecuteScalar<int>(sql);
            transacao.Complete();
            return count != 0;
        }
    }

        /// <summary>
        /// Returns the alias spelling stored in CUFD for a field matched case-insensitively; TOP 1
        /// keeps a single value when both the bare and the '@' table id match.
        /// </summary>
        public string GetFieldName(string tableName, string fieldName)
        {
            var sql = SqlFormat.FormatQuery($@"Select TOP 1 [AliasID] AS [Count] From [CUFD] Where ([TableID] = '{EscapeSql(tableName)}' OR [TableID] = '@{EscapeSql(tableName)}') And Upper([AliasID]) = Upper('{EscapeSql(fieldName)}')");
            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var returnVariable = company.SqlExecuteScalar<string>(sql);
                transacao.Complete();
                return returnVariable;
            }
        }
        /// <summary>
        /// Creates the field only when ColumnExists finds no match, so repeated runs do not add it
        /// twice; the caller's Company is used and no transaction is opened here.
        /// </summary>
        public void Add(UserField userField, Company company)
    {
        if (!ColumnExists(userField.GetTableName(), userField.FieldName)) AddUserField(userField, company);
    }

    /// <summary>
    /// Removes the field metadata only when it exists; a missing field is silently ignored.
    /// </summary>
    public void Delete(UserField userField)
    {
        if (ColumnExists(userField.GetTableName(), userField.FieldName)) DeleteUserField(userField);
    }

    /// <summary>
    /// Applies the UserField's settings to an existing field; a missing field is silently ignored
    /// rather than created.
    /// </summary>
    public void Update(UserField userField)
    {
        if (ColumnExists(userField.GetTableName(), userField.FieldName)) UpdateUserField(userField);
    }

    public void UpdateLine(UserField userField, string newVal, string lastVal)
    {
            UpdateExistentLine(userField, newVal, lastVal);
    }

        /// <summary>
        /// Rewrites every row of SboTableName whose field equals lastVal, e.g. lastVal 'A' and
        /// newVal 'B' turns all 'A' entries into 'B'. The statement runs through SqlExecuteScalar
        /// and its returned value is discarded.
        /// </summary>
        private void UpdateExistentLine(UserField userField, string newVal, string lastVal)
        {
            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var sql = SqlFormat.FormatQuery($@"Update [{userField.SboTableName}] set [{userField.FieldName}] = '{EscapeSql(newVal)}' where [{userField.FieldName}] = '{EscapeSql(lastVal)}' ");
                company.SqlExecuteScalar<int>(sql);
                transacao.Complete();
            }
        }
        public void DeleteLine(UserField userField, string toDel)
    {
            DeleteExistentLine(userField, toDel);
        }

        /// <summary>
        /// Deletes every row of SboTableName whose field equals toDel, then completes the
        /// transaction.
        /// </summary>
        private void DeleteExistentLine(UserField userField, string toDel)
        {
            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var sql = SqlFormat.FormatQuery($@"Delete from [{userField.SboTableName}] where [{userField.FieldName}] = '{EscapeSql(toDel)}'");
                company.SqlExecuteScalar<int>(sql);
                transacao.Complete();
            }
        }


        /// <summary>
        /// Reads the numeric FieldID that UserFieldsMD.GetByKey needs. Unlike ColumnExists, it
        /// matches TableID and AliasID exactly, with no '@' alternative and no upper-casing, so the
        /// arguments must carry the stored spelling.
        /// </summary>
        public int GetFieldId(string tableName, string fieldName)
        {
            var sql = SqlFormat.FormatQuery($@"Select [FieldID] AS [Count] From [CUFD] Where [TableID] = '{EscapeSql(tableName)}' And [AliasID] = '{EscapeSql(fieldName)}'");
            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var returnVariable = company.SqlExecuteScalar<int>(sql);
                transacao.Complete();
                return returnVariable;
            }
        }

    /// <summary>
    /// Loads the existing field by key, overlays the non-empty attributes and, when ValidValues is
    /// set, merges the value list, then saves with Update. A nonzero return raises the company's
    /// last error, so Complete is reached only on success.
    /// </summary>
    private void UpdateUserField(UserField userField)
    {
        using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
        {
            var company = transacao.ObterEmpresaLogada();
            var userFieldMd = company.GetUserFieldMd() as UserFieldsMD;

            try
            {
                // GetByKey comes first so userFieldMd is positioned on the stored field and the
                // setters that follow change that field.
                GetUserFieldSap(userFieldMd, userField);
                SetFieldsFromUserFieldSap(userFieldMd, userField);

                if (userField.ValidValues != null)
                    AddUpdateOrRemoveValidValues(userFieldMd, userField);

                var returnVal = userFieldMd.Update();
                if (returnVal != 0)
                {
                    var msgComplementar = $"Atualização do Campo de Usuário [{userField.GetTableName()}:{userField.FieldName}]";
                    company.ThrowExceptionForLastError(msgComplementar);
                }

                transacao.Complete();
            }
            finally
            {
                ExtensionsForIMigrationInfoSbo.ReleaseCom(userFieldMd);
            }
        }
    }


    /// <summary>
    /// Deletes one entry from a field's value list when the field exists; otherwise does nothing.
    /// </summary>
    public void RemoveValidValue(UserField userField, UserFieldValidValue validValue)
    {
        if (ColumnExists(userField.GetTableName(), userField.FieldName))
            DeleteValidValue(userField, validValue);
    }


    /// <summary>
    /// Loads the field, deletes each SAP value line whose Value equals validValue.Value, then
    /// saves. When the UserField has no ValidValues dictionary it returns before Update, leaving
    /// the transaction uncompleted while the finally block still releases the COM object.
    /// </summary>
    private void DeleteValidValue(UserField userField, UserFieldValidValue validValue)
    {
        using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
        {
            var company = transacao.ObterEmpresaLogada();
            var userFieldMd = company.GetUserFieldMd() as UserFieldsMD;

            try
            {
                GetUserFieldSap(userFieldMd, userField);

                if (userField.ValidValues == null) return;

                for (var i = 0; i < userFieldMd.ValidValues.Count; i++)
                {
                    userFieldMd.ValidValues.SetCurrentLine(i);

                    if (userFieldMd.ValidValues.Value == validValue.Value) userFieldMd.ValidValues.Delete();
                }

                var returnVal = userFieldMd.Update();
                if (returnVal != 0)
                {
                    var msgComplementar = $"Atualização do Campo de Usuário [{userField.GetTableName()}:{userField.FieldName}]";
                    company.ThrowExceptionForLastError(msgComplementar);
                }

                transacao.Complete();
            }
            finally
            {
                ExtensionsForIMigrationInfoSbo.ReleaseCom(userFieldMd);
            }
        }
    }


    /// <summary>
    /// Resolves the FieldID, loads the metadata by table and id, and removes it; a field GetByKey
    /// cannot find raises an exception naming field and table, and a nonzero Remove result raises
    /// the company's last error.
    /// </summary>
    private void DeleteUserField(UserField userField)
    {
        using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
        {
            var company = transacao.ObterEmpresaLogada();
            var userFieldMd = company.GetUserFieldMd() as UserFieldsMD;

            try
            {
                var fieldId = GetFieldId(userField.GetTableName(), userField.FieldName);
                if (!userFieldMd.GetByKey(userField.GetTableName(), fieldId))
                {
                    throw new Exception("Não foi encontrado o campo [{0}] na tabela [{1}]".Fmt(userField.FieldName, userField.GetTableName()));
                }

                var returnVal = userFieldMd.Remove();
                if (returnVal != 0)
                {
                    var msgComplementar = "Remover do Campo de Usuário [{0}:{1}]".Fmt(userField.GetTableName(), userField.FieldName);
                    company.ThrowExceptionForLastError(msgComplementar);
                }

                transacao.Complete();
            }
            finally
            {
                ExtensionsForIMigrationInfoSbo.ReleaseCom(userFieldMd);
            }
        }
    }

    /// <summary>
    /// Builds a new field definition from the UserField and calls Add on the caller's Company.
    /// Linked table, subtype, edit size and default are set only when they hold a value, so
    /// platform defaults apply otherwise.
    /// </summary>
    private void AddUserField(UserField userField, Company company)
    {
        UserFieldsMD userFieldMd = null;
        // Forces a collection and waits for finalizers so COM wrappers left by earlier metadata
        // objects are released before a new UserFieldsMD is requested.
        GC.Collect();
        GC.WaitForPendingFinalizers();
            userFieldMd = company.GetUserFieldMd() as UserFieldsMD;

        try
        {
            userFieldMd.TableName = userField.GetTableName();
            userFieldMd.Name = userField.FieldName;
            userFieldMd.Description = userField.FieldDescription;
            userFieldMd.Type = userField.Type;
            userFieldMd.Mandatory = userField.Mandatory;

            if (!string.IsNullOrWhiteSpace(userField.LinkedTo))
            {
                userFieldMd.LinkedTable = userField.LinkedTo;
            }

            if (userField.SubType != BoFldSubTypes.st_None)
                userFieldMd.SubType = userField.SubType;

            if (userField.EditSize != 0) userFieldMd.EditSize = userField.EditSize;
            if (!string.IsNullOrWhiteSpace(userField.DefaultValue)) userFieldMd.DefaultValue = userField.DefaultValue;


            if (userField.ValidValues != null)
            {
                // The value collection starts on one line, so the first pair fills it and each
                // later pair calls Add to open a new line first; three pairs therefore make two
                // Add calls. Keys become Value and dictionary values become Description.
                var isFirstItem = true;
                foreach (var validValue in userField.ValidValues)
                {
                    if (isFirstItem)
                        isFirstItem = false;
                    else
                        userFieldMd.ValidValues.Add();

                    userFieldMd.ValidValues.Value = validValue.Key;
                    userFieldMd.ValidValues.Description = validValue.Value;
                }
            }

            var returnVal = userFieldMd.Add();
            if (returnVal != 0)
            {
                var msgComplementar = "Criação de Campo de Usuário [{0} - {1}]".Fmt(userField.GetTableName(), userField.FieldName);
                company.ThrowExceptionForLastError(msgComplementar);
            }
        }
        finally
        {
            ExtensionsForIMigrationInfoSbo.ReleaseCom(userFieldMd);
        }
    }

        /// <summary>
        /// Loader shared by the update and delete-value paths: finds the FieldID by SQL and
        /// positions userFieldMd on that field, throwing when GetByKey finds nothing.
        /// </summary>
        public void GetUserFieldSap(UserFieldsMD userFieldMd, UserField userField)
        {
            var fieldId = GetFieldId(userField.GetTableName(), userField.FieldName);
            if (!userFieldMd.GetByKey(userField.GetTableName(), fieldId))
            {
                throw new Exception($"Não foi encontrado o campo [{userField.FieldName}] na tabela [{userField.GetTableName()}]");
            }
        }

        /// <summary>
        /// Copies only attributes that carry data, so an empty LinkedTo, LinkedToUdo, DefaultValue
        /// or description and an EditSize of 0 keep what SAP already stores. Type, subtype and the
        /// mandatory flag are not touched here.
        /// </summary>
        private void SetFieldsFromUserFieldSap(UserFieldsMD userFieldMd, UserField userField)
        {
            if (!string.IsNullOrWhiteSpace(userField.LinkedTo)) userFieldMd.LinkedTable = userField.LinkedTo;
            if (!string.IsNullOrWhiteSpace(userField.LinkedToUdo)) userFieldMd.LinkedUDO = userField.LinkedToUdo;
            if (userField.EditSize != 0) userFieldMd.EditSize = userField.EditSize;
            if (!string.IsNullOrWhiteSpace(userField.DefaultValue)) userFieldMd.DefaultValue = userField.DefaultValue;
            if (!string.IsNullOrEmpty(userField.FieldDescription)) userFieldMd.Description = userField.FieldDescription;
        }

        /// <summary>
        /// Loads the stored UserFieldD record by id and deserializes its camel-case JSON
        /// ValidValues into a list.
        /// </summary>
        private List<UserFieldValidValue> GetValidValuesOnDb(int userFieldDId)
        {
            var unitWork = DBContractOne.GetByKey<UserFieldD>(userFieldDId);
            var validValuesDb = unitWork.ValidValues.DeserializeCamelCase<List<UserFieldValidValue>>();
            return validValuesDb;
        }

        /// <summary>
        /// Walks the SAP value lines, selecting each with SetCurrentLine before adding the
        /// collection object to the list.
        /// </summary>
        public List<ValidValuesMD> GetListValidValuesSap(UserFieldsMD userFieldMd)
        {
            var validValueSaps = new List<ValidValuesMD>();
            for (var i = 0; i < userFieldMd.ValidValues.Count; i++)
            {
                userFieldMd.ValidValues.SetCurrentLine(i);
                validValueSaps.Add(userFieldMd.ValidValues);
            }
            return validValueSaps;
        }


        /// <summary>
        /// For each position i, selects line i and, when the field's dictionary contains that
        /// line's Value, rewrites Value and Description from the dictionary; lines whose value is
        /// not in the dictionary keep their current data.
        /// </summary>
        public void UpdateValidValuesMd(List<ValidValuesMD> validValuesMd, UserField userField)
        {
            for (var i = 0; i < validValuesMd.Count; i++)
            {
                var currentValidValuesMd = validValuesMd[i];
                currentValidValuesMd.SetCurrentLine(i);
                if (userField.ValidValues.ContainsKey(currentValidValuesMd.Value))
                {
                    var keyValue = userField.ValidValues.FirstOrDefault(c => c.Key == currentValidValuesMd.Value);

                    currentValidValuesMd.Value = keyValue.Key;
                    currentValidValuesMd.Description = keyValue.Value;
                }
            }
        }

        /// <summary>
        /// Gathers the values already on SAP lines, then appends a new line for each dictionary key
        /// not among them. Example: SAP holds A and B, the dictionary holds A, B and C, so one Add
        /// call creates C with its description.
        /// </summary>
        public void AddValidValuesMd(UserFieldsMD userFieldMd, List<ValidValuesMD> validValuesMd, UserField userField)
        {
            var existingKeys = new List<string>();
            for (var i = 0; i < validValuesMd.Count; i++)
            {
                validValuesMd[i].SetCurrentLine(i);
                existingKeys.Add(validValuesMd[i].Value);
            }

            for (var x = 0; x < userField.ValidValues.Count; x++)
            {
                if (!existingKeys.Contains(userField.ValidValues.Keys.ElementAt(x)))
                {
                    userFieldMd.ValidValues.Add();
                    userFieldMd.ValidValues.Value = userField.ValidValues.Keys.ElementAt(x);
                    userFieldMd.ValidValues.Description = userField.ValidValues[userField.ValidValues.Keys.ElementAt(x)];
                }
            }
        }
        /// <summary>
        /// Merges the field's dictionary into the loaded metadata: existing lines get their
        /// descriptions refreshed first, then missing keys are appended, all before UpdateUserField
        /// calls Update.
        /// </summary>
        private void AddUpdateOrRemoveValidValues(UserFieldsMD userFieldMd, UserField userField)
        {
            var currentValidValuesMds = GetListValidValuesSap(userFieldMd);

            UpdateValidValuesMd(currentValidValuesMds, userField);

            AddValidValuesMd(userFieldMd, currentValidValuesMds, userField);
        }

        /// <summary>
        /// With the default userId "0", every row whose ID is not 0 receives newVal.
        /// </summary>
        public void UpdateAllLinesWhereIdDifferentZero(UserField userField, int newVal, string userId = "0")
        {
            UpdateLinesExist(userField, newVal, userId);
        }

        /// <summary>
        /// Does nothing when CheckIfFiedlWasFilled finds no null in the field; otherwise sets the
        /// field to newVal on every row whose ID differs from userId, not only the null ones.
        /// Example: newVal 5 and userId 0 gives Update [T] set [F] = 5 where [ID] &lt;&gt; 0.
        /// </summary>
        private void UpdateLinesExist(UserField userField, int newVal, string userId)
        {
            var check = CheckIfFiedlWasFilled(userField);
            if (check == 0) { return; }

            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var campo = "ID";
                var sql = SqlFormat.FormatQuery($@"Update [{userField.UserTableName}] set [{userField.FieldName}] = {newVal} where [{campo}] <> {userId}");
                company.SqlExecuteScalar<int>(sql);
                transacao.Complete();
            }
        }

        /// <summary>
        /// Returns how many rows of UserTableName hold null in the field; 0 means every row already
        /// has a value.
        /// </summary>
        public int CheckIfFiedlWasFilled(UserField userField)
        {
            using (IControleDeTransacao<Company> transacao = _controleDeTransacao.ObterTransacaoEmpresaLogada())
            {
                var company = transacao.ObterEmpresaLogada();
                var sql = SqlFormat.FormatQuery($@"select COUNT(*) from [{userField.UserTableName}] where [{userField.FieldName}] is null");
                var returnVariable = company.SqlExecuteScalar<int>(sql);

                return returnVariable;
            }
        }
    }
}
