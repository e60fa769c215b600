/*
 * Creates and removes user-defined fields through UserFieldsMD, checking CUFD with a count first,
 * so Add skips a field that exists and Delete skips one that does not. Removal needs the numeric
 * FieldID, which GetFieldId reads from CUFD before the metadata object is loaded by table and id.
 * Add, Delete, ColumnExists and GetFieldId each open a connectionControl transaction scope and
 * complete it. Metadata objects are released through ReleaseCom in finally blocks, and Update
 * always throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Infra.Data.UserDataDefinitions
{
    public class UserFieldRepository : BaseRepository<UserField>, IUserFieldRepository
    {
        private readonly SboCompany _sboCompany;

        public UserFieldRepository(IConnectionControl conn, SboCompany sboCompany) : base(conn)
        {
            _sboCompany = sboCompany;
        }

        public void Add(UserField userField)
        {
            using var connection = connectionControl.StartTrans();
            if (!ColumnExists(userField.GetTableName(), userField.FieldName))
            {
                AddUserField(userField, _sboCompany);
            }
            connection.Complete();
        }

        private void AddUserField(UserField userField, SboCompany sboCompany)
        {
            UserFieldsMD userFieldsMd = null;
            // Forcing a collection and waiting for pending finalizers lets wrappers of COM objects
            // that are no longer referenced be finalized before another metadata object is
            // requested.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            userFieldsMd = sboCompany.Company.GetUserFieldMd();
            try
            {
                userFieldsMd.TableName = userField.GetTableName();
                userFieldsMd.Name = userField.FieldName;
                userFieldsMd.Description = userField.FieldDescription;
                userFieldsMd.Type = (BoFieldTypes)userField.Type.Value;
                userFieldsMd.Mandatory = (BoYesNoEnum)userField.Mandatory;
                if (!string.IsNullOrWhiteSpace(userField.LinkedTo))
                {
                    userFieldsMd.LinkedTable = userField.LinkedTo;
                }
                if (userField.SubType != FieldSubTypeEnum.st_None)
                {
                    // The subtype is mapped by name: the FieldSubTypeEnum member's name must match
                    // a BoFldSubTypes member, or Enum.Parse throws ArgumentException.
                    userFieldsMd.SubType = (BoFldSubTypes)Enum.Parse(typeof(BoFldSubTypes), userField.SubType.ToString());
                }
                // An EditSize of 0 leaves EditSize unset on the metadata object.
                if (userField.EditSize != 0)
                {
                    userFieldsMd.EditSize = userField.EditSize;
                }
                if (!string.IsNullOrWhiteSpace(userField.DefaultValue))
                {
                    userFieldsMd.DefaultValue = userField.DefaultValue;
                }
                if (userField.ValidValues !=null)
                {
                    // The ValidValues collection starts with one line, so the first pair fills it
                    // and each later pair is preceded by Add: three pairs give two Add calls.
                    var firstTime = true;
                    foreach (var validValue in userField.ValidValues)
                    {
                        if (firstTime)
                        {
                            firstTime = false;
                        }
                        else
                        {
                            userFieldsMd.ValidValues.Add();
                        }
                        userFieldsMd.ValidValues.Value = validValue.Key;
                        userFieldsMd.ValidValues.Description = validValue.Value;
                    }
                }

                // A nonzero result throws with the company's last error; the finally block still
                // releases the metadata object.
                var result = userFieldsMd.Add();
                if (result != 0)
                {
                    throw new Exception(sboCompany.GetSboLastError());
                }
            }
            finally
            {
                userFieldsMd.ReleaseCom();
            }
        }

        public bool ColumnExists(string tableName, string userFieldName)
        {
            using var connection = connectionControl.StartTrans();

            var safeTableName = tableName?.Replace("'", "''");
            var safeFieldName = userFieldName?.Replace("'", "''");
            // Matches TableID either as given or with an @ prefix, so the name CONTRACT finds
            // fields of CONTRACT or @CONTRACT. Quotes are doubled in both names.
            var query =
                $"Select Count('A') AS Count From CUFD Where (\"TableID\" = '{safeTableName}' OR \"TableID\" = '@{safeTableName}') And \"AliasID\" = '{safeFieldName}'";
            var found = _sboCompany.Company.SqlExecuteScalar<int>(query);
            connection.Complete();
            
            return found != 0;
        }

        public void Delete(UserField userField)
        {
            using var connection = connectionControl.StartTrans();
            if (ColumnExists(userField.GetTableName(), userField.FieldName))
            {
                DeleteUserField(userField, _sboCompany);
            }
            connection.Complete();
        }
        private void DeleteUserField(UserField userField, SboCompany sboCompany)
        {
            var userFieldsMd = sboCompany.Company.GetUserFieldMd();
            try
            {
                // GetFieldId matches TableID only as given, without the @ form that ColumnExists
                // also accepts, and the same name is passed to GetByKey.
                var fieldId = GetFieldId(userField.GetTableName(),userField.FieldName);
                if (!userFieldsMd.GetByKey(userField.GetTableName(),fieldId))
                {
                    throw new Exception(
                        $"Não foi encontrado o campo [{userField.FieldName}] na tabela [{userField.SboTableName}]");
                }

                var remove = userFieldsMd.Remove();
                if (remove != 0)
                {
                    var processoOperacao = $"remover do Campo de Usuário [{userField.SboTableName}:{userField.FieldName}]";
                    throw new Exception($"Erro ao {processoOperacao}" + "-" + sboCompany.GetSboLastError());
                }
            }
            finally
            {
                userFieldsMd.ReleaseCom();
            }
        }

        public int GetFieldId(string tableName, string fieldName)
        {
            using var connection = connectionControl.StartTrans();

            var safeTableName = tableName?.Replace("'", "''");
            var safeFieldName = fieldName?.Replace("'", "''");
            // Returns the FieldID of the matching row; the column is aliased Count but holds the
            // id.
            var query =
                $"Select \"FieldID\" AS Count From CUFD Where (\"TableID\" = '{safeTableName}') And \"AliasID\" = '{safeFieldName}'";
            var found = _sboCompany.Company.SqlExecuteScalar<int>(query);
            connection.Complete();
          
            return found;
        }

        public void Update(UserField userField)
        {
            throw new NotSupportedException();
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            
        }
    }
}
