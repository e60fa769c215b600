using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using ContractOne.DI.Measurements;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using Newtonsoft.Json.Linq;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ContractOne.DI.UserFieldsDoc
{
    /// <summary>Classe responsável por apoiar toda a gestão de campos de usuário</summary>
    public class UserFieldHelper : IUserFieldHelper
    {
        /// <summary>
        /// Set by AddAndFillUserFields before the private fill methods run, which read it. It holds
        /// whichever document user was passed last.
        /// </summary>
        private IDocUser _docUser;

        /// <summary>Adicionar e preenxer os campos de usuário na consulta passada, sendo assim os dados dos fields retornará na listagem das consultas</summary>
        /// <param name="tableQuery">Consulta representada com os valores vindo do SAP</param>
        /// <param name="approvalPlace">Tipo da origem do documento</param>
        /// <param name="userFieldDocLineType">Tipo da linha do documento</param>
        /// <remarks>Realizado esse método para que não confunda a clase TableAdapterField que tem o mesmo nome para o alias</remarks>
        public void AddUserFieldsColumns(TableQuery tableQuery, ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum userFieldDocLineType)
        {
            var userFieldD = Factory.DBContractOne.CreateObject<UserFieldD>();
            var userFields = userFieldD.GetUserFields(approvalPlace, userFieldDocLineType);

            // With no configured fields the query is left unchanged.
            if (userFields.IsEmpty()) return;

            for (int i = 0; i < userFields.Count; i++)
            {
                var field = userFields[i];
                // Each configured field becomes one column, named by UserFieldName() and typed by
                // the field's DbType.
                tableQuery.Fields.Add(new TableAdapterField(field.FieldName.UserFieldName(), field.FieldDescription, field.Type));
            }
        }

        /// <summary>Adicionar e preenxer os campos de usuário na consulta passada, sendo assim os dados dos fields retornará na listagem das consultas</summary>
        /// <param name="tableQuery">Consulta representada com os valores vindo do SAP</param>
        /// <param name="approvalPlace">Tipo da origem do documento</param>
        /// <param name="userFieldDocLineType">Tipo da linha do documento</param>
        /// <remarks>Realizado esse método para que não confunda a clase TableAdapterField que tem o mesmo nome para o alias</remarks>
        public void AddUserFieldsColumnsAlias(TableQuery tableQuery, ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum userFieldDocLineType, TableQuery tableQueryAlias)
        {
            var userFieldD = Factory.DBContractOne.CreateObject<UserFieldD>();
            var userFields = userFieldD.GetUserFields(approvalPlace, userFieldDocLineType);

            if (userFields.IsEmpty()) return;

            for (int i = 0; i < userFields.Count; i++)
            {
                var field = userFields[i];
                // Same as AddUserFieldsColumns, except every added column is qualified with the
                // alias of the second query, so the fields are read from that table.
                tableQuery.Fields.Add(new TableAdapterField(field.FieldName.UserFieldName(), field.FieldDescription, field.Type)
                {
                    TableAlias = tableQueryAlias.Alias
                });
            }
        }

        /// <summary>
        /// Adicionar e preencher os valores dos campos de usuário no documento passado como parâmetro, sendo assim, pode utilizar os campos de usuários na lógica de criação de documento
        /// </summary>
        /// <param name="docUser">Documento do usuário do sistema</param>
        /// <param name="documents">Documentos para adição de campos de usuário</param>
        /// <param name="approvalPlace">Tipo da origem do documento</param>
        /// <param name="userFieldDocLineType">Tipo da linha do documento</param>
        public void AddAndFillUserFields<T>(IDocUser docUser, List<T> documents, ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum userFieldDocLineType)
        {
            // Must be assigned before AddAndFillColumns, because SetColumnsByUserField and the
            // per-document lookup go through it.
            _docUser = docUser;
            var userFieldD = Factory.DBContractOne.CreateObject<UserFieldD>();
            var userFields = userFieldD.GetUserFields(approvalPlace, userFieldDocLineType);

            // Nothing is looked up per document when no fields are configured.
            if (userFields.IsEmpty()) return;

            AddAndFillColumns(documents, userFields);
        }

        /// <summary>
        /// Adicionar e preenche os campos de usuário conforme o que está cadastrado no sistema contrato conforme o tipo de origem
        /// </summary>
        /// <param name="documents">Documentos contendo o parâmetro de id</param>
        /// <param name="userFields">Lista de code dos campos de usuários a ser incluído na consulta</param>
        private void AddAndFillColumns<T>(IList<T> documents, List<UserFieldD> userFields)
        {
            foreach (var document in documents)
            {
                var documentRows = _docUser.GetDocumentById(document, userFields);

                // A null result from the lookup skips this document. Documents after this one are
                // still filled.
                if (documentRows == null) continue;

                SetColumnsByUserField(document, documentRows, userFields);
            }
        }

        /// <summary>
        /// Setar os valores dos códigos dos campos de usuários encontrado no sistema contrato, nas colunas do objeto passado como parâmetro, sendo que irá identificar esses campos de usuários pelo parâmetro dos códigos dos campos de usuários
        /// </summary>
        /// <param name="document">Documento da consulta para configurar o valor do campo do índice</param>
        /// <param name="dataTable">Tabela contendo os campos de usuário</param>
        /// <param name="userFields">Lista de code dos campos de usuários a ser incluído na consulta</param>
        private void SetColumnsByUserField<T>(T document, DataTable dataTable, List<UserFieldD> userFields)
        {
            // Every row returned for the document is applied in turn. When several rows come back,
            // the last non-null value for a field is the one left on the field and the document.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];

                foreach (var field in userFields)
                {
                    string fieldName = field.FieldName.UserFieldName();
                    // A DBNull cell is skipped. The field keeps whatever Value it already had, and
                    // the document column is not touched.
                    if (DBNull.Value.Equals(row[fieldName]))
                        continue;

                    SetFieldValue(row, field, fieldName);
                    // The value has to be set on the shared UserFieldD first, because
                    // AddAndFillColumn receives the field object rather than the value.
                    _docUser.AddAndFillColumn(document, field, fieldName);
                }
            }
        }

        /// <summary>
        /// Setar o valor usuário a partir do campo do banco de dados
        /// </summary>
        /// <param name="row">Linha de dados no DB</param>
        /// <param name="field">Valor conforme a linha no DB, se trouxer o mesmo que a field então pode dar prosseguimento</param>
        /// <param name="fieldName">Campo usuário</param>
        private void SetFieldValue(DataRow row, UserFieldD field, string fieldName)
        {
            // Only these DbTypes are copied. For any other type, Value keeps its previous content
            // and is still passed on to the document.
            switch (field.Type)
            {
                case DbType.String:
                    field.Value = row.Field<string>(fieldName);
                    break;

                case DbType.Int16:
                    field.Value = row.Field<short>(fieldName);
                    break;

                case DbType.Int32:
                    field.Value = row.Field<int>(fieldName);
                    break;

                case DbType.Decimal:
                    field.Value = row.Field<decimal>(fieldName);
                    break;

                case DbType.Boolean:
                    field.Value = row.Field<bool>(fieldName);
                    break;

                case DbType.DateTime:
                    field.Value = row.Field<DateTime>(fieldName);
                    break;

                default:
                    break;
            }
        }

        /// <summary>Realizar consulta em tabelas de usuário</summary>
        public DataTable GetUserTables()
        {
            // Lists only the user tables whose ObjectType is 0 or 1.
            string query = SqlFormat.FormatQuery(@"SELECT [T0].[TableName], [T0].[Descr] 
                           FROM [OUTB] AS T0 
                           WHERE [T0].[ObjectType] = 0 
                           OR [T0].[ObjectType] = 1");
            return Connection.Instance.SqlServerQuery(query);
        }

        /// <summary>Realizar consulta dos códigos das tabela de usuário no banco de dados</summary>
        /// <param name="tableName">Nome da tabela de usuário para listar os campos</param>
        public DataTable GetUserTable(string tableName)
        {
            // User tables are addressed with an "@" prefix, and the name is escaped so that a "]"
            // cannot close the bracketed identifier.
            string query = SqlFormat.FormatQuery($"SELECT [{UserTableSbo.FieldsName.Code}], [{UserTableSbo.FieldsName.Name}] FROM [@{EscapeIdentifier(tableName)}]");
            var result = Connection.Instance.SqlServerQuery(query);
            return result;
        }

        /// <summary>
        /// Verificar o nome da tabela de usuário conforme o código da tabela de usuário pesquisada
        /// </summary>
        /// <param name="tableName">Nome da tabela a ser pesquisado</param>
        /// <param name="code">Código da linha a ser pesquisado</param>
        public string GetUserTableName(string tableName, string code)
        {
            // Single quotes in the code are doubled so that the code stays one string literal. For
            // example, O'Neil becomes 'O''Neil'. A null code yields an empty literal.
            string query = SqlFormat.FormatQuery($"SELECT [{UserTableSbo.FieldsName.Code}], [{UserTableSbo.FieldsName.Name}] FROM [@{EscapeIdentifier(tableName)}] WHERE [Code] = '{code?.Replace("'", "''")}'");
            var result = Connection.Instance.SqlServerQuery(query);
            // The code must exist in the table. With no matching row, Rows[0] throws. Only a null
            // cell falls back to an empty string.
            return result.Rows[0][UserTableSbo.FieldsName.Name] != null ? result.Rows[0][UserTableSbo.FieldsName.Name].To<string>() : string.Empty;
        }

        /// <summary>
        /// Retorna lista de campos de usuários, que está na tabela @CO_VALID_FIELDS
        /// </summary>
        /// <param name="place">Origem do documento</param>
        /// <param name="lineType">Tipo da linha a ser pesquisado</param>
        /// <returns>Retorna lista contendo os campos de usuário</returns>
        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
        {
            // Both filters are stored as the enum's integer value.
            var userFieldDs = Factory.DBContractOne.GetAll<UserFieldD>(new[] {
                new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, (int)place),
                new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentLineType, (int)lineType)
            });

            return userFieldDs;
        }

        /// <summary>
        /// Retorna lista de campos de usuários, que está na tabela @CO_VALID_FIELDS
        /// </summary>
        /// <param name="place">Origem do documento</param>
        /// <param name="lineType">Tipo da linha a ser pesquisado</param>
        /// <param name="onSap">Campos de usuário de sap ou não</param>
        /// <returns>Retorna lista contendo os campos de usuário</returns>
        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap)
        {
            // Same as the overload above, with the extra filter on whether the field is set up on
            // SAP.
            var userFieldDs = Factory.DBContractOne.GetAll<UserFieldD>(new[] {
                new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, (int)place),
                new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentLineType, (int)lineType),
                new KeyValuePair<string, object>(UserFieldD.FieldsName.OnSap, onSap)
            });

            return userFieldDs;
        }

        /// <summary>
        /// Valida campos de usuários, seja pelo valor vindo do web hook ou do value persistido no campo
        /// </summary>
        /// <param name="userFields">Lista de campos de usuário</param>
        /// <exception cref="Exception">Campo de usuário inválido</exception>
        public void ValidUserFields(List<UserFieldD> userFields)
        {
            foreach (var userField in userFields)
            {
                // The required check runs before the null skip, so a required field with a null or
                // empty value always throws.
                if (userField.Required && string.IsNullOrEmpty(userField.Value?.To<string>()))
                    throw new Exception("O campo [{0}] é obrigatório".i18n(userField.FieldDescription));

                // Optional fields with no value are not type-checked.
                if (Verify.IsNullOrDbNull(userField.Value)) continue;

                string validDescription = "Valor inválido para o campo [{0}]".i18n(userField.FieldDescription);
                // Values are checked by parsing their string form. Boolean and String fields pass
                // without a check.
                switch (userField.Type)
                {
                    case DbType.DateTime:
                        if (!DateTime.TryParse(userField.Value.ToString(), out _))
                            throw new Exception(validDescription);
                        break;

                    case DbType.Decimal:
                        if (!decimal.TryParse(userField.Value.ToString(), out _))
                            throw new Exception(validDescription);
                        break;

                    case DbType.Int32:
                        if (!int.TryParse(userField.Value.ToString(), out _))
                            throw new Exception(validDescription);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Validar os campos de usuário informados no objeto da listagem com os campos do usuário da tabela relacionada
        /// </summary>
        /// <param name="userFieldItems">Objeto dos campos de usuário para validar</param>
        /// <param name="userFieldDs">Lista de campos de usuário do documento</param>
        public void ValidUserFields(ExpandoObject userFieldItems, List<UserFieldD> userFieldDs)
        {
            foreach (var userField in userFieldDs)
            {
                bool required = userField.Required;
                // Every configured field must have a key in the expando, named by UserFieldName().
                // A missing key makes the dictionary indexer throw.
                object valor = ((IDictionary<string, object>)userFieldItems)[userField.FieldName.UserFieldName()];

                string requiredDescription = "O campo [{0}] é obrigatório".i18n(userField.FieldDescription);
                string validDescription = "Valor inválido para o campo [{0}]".i18n(userField.FieldDescription);

                if (required && string.IsNullOrEmpty(valor?.To<string>()))
                    throw new Exception(requiredDescription);

                // Optional fields without a value stop here. Only present values go on to the type
                // checks.
                if (Verify.IsNull(valor)) continue;

                switch (userField.Type)
                {
                    case DbType.DateTime:
                        if (!DateTime.TryParse(valor.ToString(), out _))
                            throw new Exception(validDescription);

                        // A required date that parses but is not a valid date per
                        // Verify.IsValidDate is reported as missing, not as invalid.
                        if (required && !Verify.IsValidDate(valor.To<DateTime>()))
                            throw new Exception(requiredDescription);

                        break;

                    case DbType.Decimal:
                        if (!decimal.TryParse(valor.ToString(), out _))
                            throw new Exception(validDescription);

                        // For required decimals, zero counts as not informed. For example, 0.00
                        // throws the "required" message.
                        if (required && new decimal().Equals(valor.To<decimal>()))
                            throw new Exception(requiredDescription);

                        break;

                    case DbType.Int32:
                        if (!int.TryParse(valor.ToString(), out _))
                            throw new Exception(validDescription);

                        // For required integers, zero counts as not informed in the same way.
                        if (required && valor.To<int>() == 0)
                            throw new Exception(requiredDescription);

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Setar os valores dos campos de usuários nos campos do documento
        /// </summary>
        /// <param name="userFieldItems">Campos de usuário – com os valores</param>
        /// <param name="userFieldDs">Campos do documento</param>
        /// <param name="columns">Campo do documento</param>
        public void UserValuesToColumns(ExpandoObject userFieldItems, List<UserFieldD> userFieldDs, TableAdapterFieldCollection columns)
        {
            foreach (var userField in userFieldDs)
            {
                // Columns are matched by UserFieldName(). The expando must contain the same key,
                // or the indexer throws.
                TableAdapterField column = columns[userField.FieldName.UserFieldName()];
                column.TableAlias = "";
                var value = ((IDictionary<string, object>)userFieldItems)[userField.FieldName.UserFieldName()];

                // A null value leaves the column's current Value as it is.
                if (column == null || value == null) continue;

                column.Value = value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados nas colunas da consulta
        /// </summary>
        /// <param name="userFields">Campos de usuário</param>
        /// <param name="columns">Campos que estão na página de contratos</param>
        public void FillColumnsbyUserFields(List<UserFieldD> userFields, TableAdapterFieldCollection columns)
        {
            foreach (var field in userFields)
            {
                // Fields without a matching column are skipped, not reported.
                var column = columns.FirstOrDefault(c => c.Name == field.FieldName.UserFieldName());
                if (column == null) continue;

                // The alias is cleared before the value is assigned to the column.
                column.TableAlias = "";
                column.Value = field.Value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados nas colunas da consulta
        /// </summary>
        /// <param name="userFields">Campos de usuário</param>
        /// <param name="columns">Campos que estão na página de contratos</param>
        public void FillUserFieldsByColumns(List<UserFieldD> userFields, TableAdapterFieldCollection columns, ExpandoObject userFieldItems)
        {
            foreach (var field in userFields)
            {
                var column = columns.FirstOrDefault(c => c.Name == field.FieldName.UserFieldName());
                if (column == null) continue;

                // Both the field object and the expando get the column value, including a null or
                // DBNull value.
                field.Value = column.Value;
                ((IDictionary<string, object>)userFieldItems)[field.FieldName.UserFieldName()] = column.Value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados no documento do sap
        /// </summary>
        /// <param name="document">Documento do sap</param>
        /// <param name="userFields">Campos de usuário</param>
        public void FillUserFieldsByDocument(Documents document, List<UserFieldD> userFields, ExpandoObject userFieldItems)
        {
            // Only fields set up on SAP are read from the DI document.
            var fieldsOnSap = userFields.Where(c => c.OnSap);
            foreach (var field in fieldsOnSap)
            {
                var documentValue = document.UserFields.Fields.Item(field.FieldName.UserFieldName()).Value;
                // A null DI value leaves both the field and the expando entry unchanged.
                if (documentValue == null) continue;

                FillUserField(field, documentValue);

                ((IDictionary<string, object>)userFieldItems)[field.FieldName.UserFieldName()] = field.Value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados no documento
        /// </summary>
        /// <param name="document">Linha de dados do documento</param>
        /// <param name="userFields">Campos de usuário</param>
        public void FillUserFieldsByDocument(DataRow document, List<UserFieldD> userFields, ExpandoObject userFieldItems)
        {
            foreach (var field in userFields)
            {
                // The row is indexed by the bare FieldName, while the expando key uses
                // UserFieldName().
                var documentValue = document[field.FieldName];
                if (documentValue == null) throw new Exception("Campo de usuário [{0}] não encontrado".i18n(field.FieldName));

                FillUserField(field, documentValue);

                ((IDictionary<string, object>)userFieldItems)[field.FieldName.UserFieldName()] = field.Value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados no documento
        /// </summary>
        /// <typeparam name="T">Qualquer classe que seja do tipo TableAdapter</typeparam>
        /// <param name="document">Documento contendo as colunas</param>
        /// <param name="userFields">Campos de usuário</param>
        public void FillUserFieldsByDocument<T>(T document, List<UserFieldD> userFields, ExpandoObject userFieldItems, bool onlySap = true, bool webHook = false) where T : TableAdapter
        {
            // By default only fields set up on SAP are copied. Pass onlySap false to copy every
            // configured field.
            var fieldsOnSap = onlySap ? userFields.Where(c => c.OnSap) : userFields;
            foreach (var field in fieldsOnSap)
            {
                var column = document.Collumns[$"{field.FieldName.UserFieldName()}"];
                if (column == null) throw new Exception("Campo de usuário [{0}] não encontrado".i18n(field.FieldName));

                // With webHook true, FillUserField rejects a value whose runtime type differs from
                // the configured DbType.
                FillUserField(field, column.Value, webHook);

                ((IDictionary<string, object>)userFieldItems)[field.FieldName.UserFieldName()] = field.Value;
            }
        }

        /// <summary>
        /// Preencher campos de usuário com os dados armazenados no json do web hook
        /// </summary>
        /// <param name="json">Documento no formato do json</param>
        /// <param name="userFields">Campos de usuário</param>
        public void FillUserFieldsByJson(string json, List<UserFieldD> userFields, ExpandoObject userFieldItems)
        {
            JObject jsonDocumentObject = JObject.Parse(json);
            var properties = jsonDocumentObject.Properties();
            foreach (var field in userFields)
            {
                // The JSON property is matched by the bare FieldName. The expando key still uses
                // UserFieldName().
                var property = properties.Where(c => c.Name == field.FieldName).FirstOrDefault();
                if (property == null) continue;

                // Web-hook values are always type-checked. For example, a Decimal field sent as 5
                // is a JSON Integer, maps to Int32 and throws. It must be sent as 5.0.
                FillUserField(field, property.Value, true);
                ((IDictionary<string, object>)userFieldItems)[field.FieldName.UserFieldName()] = field.Value;
            }
        }

        /// <summary>
        /// Preencher o código campos de usuários em construção no sistema do DIAPI
        /// </summary>
        /// <param name="stringBuilder">Xml do documento</param>
        /// <param name="userFieldDs">Lista de campos de usuário</param>
        public void FillDocumentByUserFields(StringBuilder stringBuilder, List<UserFieldD> userFieldDs)
        {
            IEnumerable<UserFieldD> userFieldsOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var userField in userFieldsOnSap)
            {
                // Empty values are skipped, so no element is written for them in the XML.
                if (Verify.IsNullOrDbNull(userField.Value)) continue;

                FillDocumentField(userField, stringBuilder);
            }
        }

        /// <summary>
        /// Preencher o código campos de usuários em construção no sistema do DIAPI
        /// </summary>
        /// <param name="document">Sbo documento</param>
        /// <param name="userFieldDs">Lista de campos de usuário</param>
        public void FillDocumentByUserFields(Documents document, List<UserFieldD> userFieldDs)
        {
            IEnumerable<UserFieldD> userFieldsOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var userField in userFieldsOnSap)
            {
                if (Verify.IsNullOrDbNull(userField.Value)) continue;

                FillDocumentField(userField, document.UserFields.Fields);
            }
        }

        /// <summary>
        /// Preencher o código campos de usuários em construção no sistema do DIAPI 
        /// </summary>
        /// <param name="stringBuilder">Xml do documento</param>
        /// <param name="userFieldParams">Parâmetros para o preenchimento dos campos de usuários</param>
        public void FillDocumentByUserFields(StringBuilder stringBuilder, UserFieldHelperParams userFieldParams)
        {
            // The record is read first, and its non-null columns overwrite the Value of the
            // matching SAP fields. Fields with no column, or with a null cell, keep their current
            // Value.
            DataTable document = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = Factory.DBContractOne.CreateObject<UserFieldD>().GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

            var userFieldOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var field in userFieldOnSap)
            {
                // Rows[0] requires the id to match at least one record.
                if (document.Columns.Contains(field.FieldName.UserFieldName()) && !document.Rows[0][field.FieldName.UserFieldName()].IsNullOrDbNull())
                    field.Value = document.Rows[0][field.FieldName.UserFieldName()];
            }

            FillDocumentByUserFields(stringBuilder, userFieldDs);
        }

        /// <summary>
        /// Preencher o código campos de usuários em construção no sistema do DIAPI com os parâmetros passado como parâmetro
        /// </summary>
        /// <param name="document">Documento do SAP</param>
        /// <param name="userFieldParams">Parâmetros para o preenchimento dos campos de usuários</param>
        public void FillDocumentByUserFields(Documents document, UserFieldHelperParams userFieldParams)
        {
            // Same flow as the XML overload, but the values are written straight into the DI
            // header's user fields.
            DataTable docDataTable = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = Factory.DBContractOne.CreateObject<UserFieldD>().GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

            var userFieldOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var field in userFieldOnSap)
            {
                if (docDataTable.Columns.Contains(field.FieldName.UserFieldName()) && !docDataTable.Rows[0][field.FieldName.UserFieldName()].IsNullOrDbNull())
                    field.Value = docDataTable.Rows[0][field.FieldName.UserFieldName()];
            }

            FillDocumentByUserFields(document, userFieldDs);
        }

        /// <summary>
        /// Preencher campos de usuário em linha de documento, realizar processamento com fim de colocar mais performance
        /// </summary>
        /// <param name="documentLine">Linha de documento do SAP</param>
        /// <param name="userFieldDs">Campos de usuário</param>
        public void FillDocumentByUserFields(Document_Lines documentLine, List<UserFieldD> userFieldDs)
        {
            IEnumerable<UserFieldD> userFieldsOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var userField in userFieldsOnSap)
            {
                if (Verify.IsNullOrDbNull(userField.Value)) continue;

                FillDocumentField(userField, documentLine.UserFields.Fields);
            }
        }

        /// <summary>
        /// Preencher campos de usuário em linha de documento com realização de consultas no DB do sap para coletar campos de usuário
        /// </summary>
        /// <param name="documentLine">Linha de documento do SAP</param>
        /// <param name="userFieldParams">Parâmetros de consulta</param>
        public void FillDocumentByUserFields(Document_Lines documentLine, UserFieldHelperParams userFieldParams)
        {
            // Same flow, targeting a document line. The id must match a record, or Rows[0] throws.
            DataTable document = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = Factory.DBContractOne.CreateObject<UserFieldD>().GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

            var userFieldOnSap = userFieldDs.Where(c => c.OnSap);

            foreach (var field in userFieldOnSap)
            {
                if (document.Columns.Contains(field.FieldName.UserFieldName()) && !document.Rows[0][field.FieldName.UserFieldName()].IsNullOrDbNull())
                    field.Value = document.Rows[0][field.FieldName.UserFieldName()];
            }

            FillDocumentByUserFields(documentLine, userFieldDs);
        }

        /// <summary>
        /// Realizar consulta de determinado documento do sap para obter os valores conforme o tipo
        /// </summary>
        /// <param name="tableName">Tabela a ser pesquisada</param>
        /// <param name="fieldName">ID do documento a ser pesquisado</param>
        /// <returns>Data table contendo os dados dos campos do documento</returns>
        public static DataTable GetDocument(string tableName, string fieldName, int id)
        {
            // The id is an int, so it goes into the SQL as a number. Only the table and column
            // names need escaping.
            string query = SqlFormat.FormatQuery($"SELECT * FROM [{EscapeIdentifier(tableName)}] WHERE [{EscapeIdentifier(fieldName)}] = {id}");
            var result = Connection.Instance.SqlServerQuery(query);
            return result;
        }

        /// <summary>
        /// Escapar o nome de um identificador para uso entre colchetes na consulta
        /// </summary>
        /// <param name="name">Nome do identificador</param>
        /// <returns>Nome com os colchetes de fechamento duplicados</returns>
        private static string EscapeIdentifier(string name)
        {
            // Closing brackets are doubled so the name cannot end the bracketed identifier. For
            // example, "a]b" becomes "[a]]b]". A null name stays null.
            return name?.Replace("]", "]]");
        }

        /// <summary>
        /// Preenche os campos de usuário no documento que está em construção realizado no código do sap
        /// </summary>
        /// <param name="field">Campo de usuário</param>
        /// <param name="stringBuilder">Xml do documento que está em construção</param>
        public void FillDocumentField(UserFieldD field, StringBuilder stringBuilder)
        {
            switch (field.Type)
            {
                case DbType.DateTime:
                    // Dates are written as eight digits, year then month then day, with no
                    // separators.
                    stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "U_" + field.FieldName, field.Value.To<DateTime>());
                    break;

                case DbType.Decimal:
                    // Decimals pass through ConvertToDecimalXml, so their text follows that helper
                    // rather than the current culture.
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.Value.To<decimal>().ConvertToDecimalXml());
                    break;

                case DbType.Int32:
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.Value.To<int>());
                    break;

                case DbType.Boolean:
                    // Booleans are written as 1 or 0.
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.Value.To<bool>() ? 1 : 0);
                    break;

                case DbType.String:
                    // Strings are XML-encoded so that characters such as "<" or "&" do not break
                    // the document.
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.Value.To<string>().EncodeXml());
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Preenche os campos de usuário no documento que está em construção realizado no código do sap
        /// </summary>
        /// <param name="field">Campo de usuário</param>
        /// <param name="fields">Campo de usuário do DB do sap</param>
        public void FillDocumentField(UserFieldD field, SAPbobsCOM.Fields fields)
        {
            switch (field.Type)
            {
                case DbType.DateTime:
                    fields.Item(field.FieldName.UserFieldName()).Value = field.Value.To<DateTime>();
                    break;

                case DbType.Decimal:
                    // DI user fields take decimals as double, so the value is converted and can
                    // lose precision beyond double's range.
                    fields.Item(field.FieldName.UserFieldName()).Value = field.Value.To<double>();
                    break;

                case DbType.Int32:
                    fields.Item(field.FieldName.UserFieldName()).Value = field.Value.To<int>();
                    break;

                case DbType.Boolean:
                    fields.Item(field.FieldName.UserFieldName()).Value = field.Value.To<bool>();
                    break;

                case DbType.String:
                    fields.Item(field.FieldName.UserFieldName()).Value = field.Value.To<string>();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Preencher um campo de usuário no sistema contrato conforme o campo de um documento do sap
        /// </summary>
        /// <param name="field">Campo de usuário</param>
        /// <param name="documentField">Campo do documento que veio do sap</param>
        public void FillUserField(UserFieldD field, object documentField, bool isWebHook = false)
        {
            if (documentField == null) return;

            // The type check runs before the DBNull check. A DBNull web-hook value has no
            // supported type code, so ConvertToDbType throws instead of returning.
            if (isWebHook && field.Type != ConvertToDbType(documentField))
                throw new Exception(string.Format("Valor informado não corresponde ao tipo de dado configurado no campo de usuário [{0}].".i18n(), field.FieldName));

            // Outside web hooks, DBNull leaves Value unchanged.
            if (documentField == DBNull.Value) return;

            switch (field.Type)
            {
                case DbType.DateTime:
                    field.Value = documentField.To<DateTime>();
                    break;

                case DbType.Decimal:
                    field.Value = documentField.To<decimal>();
                    break;

                case DbType.Int32:
                    field.Value = documentField.To<int>();
                    break;

                case DbType.Boolean:
                    field.Value = documentField.To<bool>();
                    break;

                case DbType.String:
                    field.Value = documentField.To<string>();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Converter o tipo de dados do valor para o tipo da customização de campos de usuário do sistema contrato
        /// </summary>
        /// <param name="value">Valor a ser convertido para o tipo da customização de campos de usuário do sistema contrato</param>
        /// <returns>Tipo do campo de usuário conforme o valor/objeto passado como parâmetro</returns>
        public static DbType ConvertToDbType(object value)
        {
            var type = value.GetType();
            var typeCode = Type.GetTypeCode(type);

            switch (typeCode)
            {
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.String: return DbType.String;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Decimal: return DbType.Decimal;
                // JValue reports TypeCode.Object, so it is sent to the JValue overload, which
                // reads the JSON token type.
                case TypeCode.Object:
                {
                    if (type == typeof(JValue))
                        return ConvertToDbType((JValue)value);
                    break;
                }
            }

            throw new ArgumentException("Tipo de dados não suportado ao obter valor de campo de usuário.".i18n());
        }

        /// <summary>
        /// Converter o tipo de dados do JSON para o DbType do sistema contrato
        /// </summary>
        /// <param name="value">Valor a ser convertido</param>
        /// <returns>Tipo de dados do DbType</returns>
        public static DbType ConvertToDbType(JValue value)
        {
            switch (value.Type)
            {
                // JSON numbers split by token. Integers map to Int32, and numbers with a fraction
                // map to Decimal.
                case JTokenType.Integer: return DbType.Int32;
                case JTokenType.String: return DbType.String;
                case JTokenType.Boolean: return DbType.Boolean;
                case JTokenType.Float: return DbType.Decimal;
                case JTokenType.Date: return DbType.DateTime;
                case JTokenType.Uri: return DbType.String;
                // An explicit JSON null is rejected here. A missing property is skipped earlier by
                // FillUserFieldsByJson.
                case JTokenType.Null: throw new ArgumentException("Null value is not supported.");
                default:
                    break;
            }

            throw new ArgumentException("Tipo de dados não suportado ao obter valor de campo de usuário.".i18n());
        }

        /// <summary>
        /// Setar valor default na lista dos campos de usuários na listagem dos campos de usuários por expando object
        /// </summary>
        /// <param name="userFields">Campos de usuário</param>
        /// <param name="userFieldsItems">Expando object do response dos campos de usuários</param>
        public void SetDefaultValue(IList<UserFieldD> userFields, ExpandoObject userFieldsItems)
        {
            foreach (var userField in userFields)
            {
                // The default applies only when the field has no value at all. An existing value,
                // even an empty string, is kept.
                if (string.IsNullOrEmpty(userField.DefaultVal) || userField.Value != null)
                    continue;

                // The default is stored as its configured string, not converted to the field's
                // DbType.
                userField.Value = userField.DefaultVal;
                ((IDictionary<string, object>)userFieldsItems)[userField.FieldName.UserFieldName()] = userField.DefaultVal;
            }
        }

        /// <summary>
        /// Preencher campos de usuário no documento do sap referente ao contrato
        /// </summary>
        /// <param name="document">Documento que será o processo de aprovação</param>
        /// <param name="contract">Contrato para pegar os campos do documento</param>
        public void FillUserFieldsInDocumentByContract(Documents document, Contract contract)
        {
            var userFieldsOnSap = contract.UserFields.Where(c => c.OnSap);

            SetUserFields(document, userFieldsOnSap);
        }

        /// <summary>
        /// Fills the user fields in the document by the contract.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="contractId">The contract id.</param>
        public void FillUserFieldsInDocumentByContract(Documents document, int contractId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(Contract.Definition.TableName, Contract.FieldsName.Id, contractId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            FillDocumentByUserFields(document, userFieldParams);
        }

        /// <summary>
        /// Preencher campos de usuário na linha do documento do sap 
        /// </summary>
        /// <param name="line">Linha do documento que estará no processo de aprovação</param>
        /// <param name="contractLine">Linha do contrato para pegar os campos referentes</param>
        public void FillUserFieldsInDocumentLineByCntLine(Document_Lines line, ContractLine contractLine)
        {
            // A null contract line turns into an empty sequence, so nothing is set on the line.
            var userFieldsOnSap = contractLine?.UserFields.Where(c => c.OnSap);

            SetUserFields(line, userFieldsOnSap ?? Enumerable.Empty<UserFieldD>());
        }

        /// <summary>
        /// Preencher os campos de usuários na linha de documento
        /// </summary>
        /// <param name="line">Linha do documento de processo de aprovação</param>
        /// <param name="contractLineId">Linha do contrato para o preenchimento dos campos de usuário na linha de documento do sap</param>
        public void FillUserFieldsInDocumentLineByCntLine(Document_Lines line, int contractLineId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(ContractLine.Definition.TableName, ContractLineAbstract.FieldsName.Id, contractLineId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);

            FillDocumentByUserFields(line, userFieldParams);
        }

        /// <summary>
        /// Preencher campos de usuário no documento do sap referente a medição
        /// </summary>
        /// <param name="document">Documento que será o processo de aprovação</param>
        /// <param name="measurementId">Medição para pegar os campos do documento</param>
        public void FillUserFieldsInDocumentByMeasurement(Documents document, int measurementId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(Measurement.Definition.TableName, Measurement.FieldsName.Id, measurementId, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header);

            FillDocumentByUserFields(document, userFieldParams);
        }

        /// <summary>
        /// Preencher campos de usuário na linha do documento do sap 
        /// </summary>
        /// <param name="line">Linha do documento que estará no processo de aprovação</param>
        /// <param name="measurementLineId">Medição para pegar os campos referentes</param>
        public void FillUserFieldsInDocumentLineByMsrLine(Document_Lines line, int measurementLineId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(MeasurementLine.Definition.TableName, MeasurementLine.FieldsName.Id, measurementLineId, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line);

            FillDocumentByUserFields(line, userFieldParams);
        }

        /// <summary>
        /// Setando os campos de usuário no documento do sap
        /// </summary>
        /// <param name="document">Documento do sap</param>
        /// <param name="userFieldsOnSap">Campos de usuário do contrato</param>
        private void SetUserFields(Documents document, IEnumerable<UserFieldD> userFieldsOnSap)
        {
            foreach (var field in userFieldsOnSap)
            {
                // Mandatory is checked here, not Required. A null value and a value whose string
                // form is empty both count as not informed.
                if (field.Mandatory && (Verify.IsNull(field.Value) || field.Value.To<string>().IsEmpty()))
                    throw new Exception("Campo de usuário [{0}] não informado no contrato".i18n(field.FieldDescription));

                // Empty optional fields are not written, so the DI field keeps its own value.
                if (Verify.IsNull(field.Value) || field.Value.To<string>().IsEmpty()) continue;

                var userField = field.FieldName.UserFieldName();
                // The raw value is assigned without conversion by DbType, unlike
                // FillDocumentField.
                document.UserFields.Fields.Item(userField).Value = field.Value;
            }
        }

        /// <summary>
        /// Setando os campos de usuário na linha do documento do sap
        /// </summary>
        /// <param name="line">Linha do Documento do sap</param>
        /// <param name="userFieldsOnSap">Campos de usuário do contrato</param>
        private void SetUserFields(Document_Lines line, IEnumerable<UserFieldD> userFieldsOnSap)
        {
            foreach (var field in userFieldsOnSap)
            {
                if (field.Mandatory && (Verify.IsNull(field.Value) || field.Value.To<string>().IsEmpty()))
                    throw new Exception("Campo de usuário [{0}] não informado no contrato".i18n(field.FieldDescription));

                if (Verify.IsNull(field.Value) || field.Value.To<string>().IsEmpty()) continue;

                var userField = field.FieldName.UserFieldName();
                line.UserFields.Fields.Item(userField).Value = field.Value;
            }
        }

        /// <summary>
        /// Criar expando para o objeto documento sbo.
        /// </summary>
        /// <param name="document">Documento contendo os campos de usuários.</param>
        /// <param name="docLines">Linhas do documento do sbo.</param>
        /// <returns>Expando object para documento.</returns>
        public ExpandoObject CreateExpandoObjByDocument(DocumentMark document, List<DocumentMarkLine> docLines)
        {
            var documentMarkEx = CreateExpandoObject(document);
            // User fields are assigned through the indexer, so a user field with the same name as
            // a property replaces that property's value.
            FillDocumentByUserFields(documentMarkEx, document.UserFields);

            var documentMarkLines = GetDocumentMarkLine(docLines);

            ((IDictionary<string, object>)documentMarkEx)["DocumentLines"] = documentMarkLines;
            return documentMarkEx;
        }

        /// <summary>
        /// Obter uma lista de expando object do documentmarkline.
        /// </summary>
        /// <param name="documentMarkLines">Todas as linhas de um documentmark.</param>
        /// <returns>Lista de expando object para documentmarkline.</returns>
        private List<ExpandoObject> GetDocumentMarkLine(List<DocumentMarkLine> documentMarkLines)
        {
            var list = new List<ExpandoObject>();
            foreach (var line in documentMarkLines)
            {
                var documentMarkEx = CreateExpandoObject(line);
                FillDocumentByUserFields(documentMarkEx, line.UserFields);
                list.Add(documentMarkEx);
            }
            return list;
        }

        /// <summary>
        /// Obter campos de usuários relacionada ao contrato.
        /// </summary>
        /// <param name="contractId">ID do contrato.</param>
        /// <returns>Lista com os campos de usuários.</returns>
        public List<UserFieldD> GetUserFieldsByContract(int contractId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(Contract.Definition.TableName, Contract.FieldsName.Id, contractId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);
            return GetUserFieldsLinkedSap(userFieldParams);
        }

        /// <summary>
        /// Obter campos de usuários relacionados à linha do contrato.
        /// </summary>
        /// <param name="contractLineId">ID da linha do contrato.</param>
        /// <returns>Lista com os campos de usuários.</returns>
        public List<UserFieldD> GetUserFieldsByCntLine(int contractLineId)
        {
            UserFieldHelperParams userFieldParams = new UserFieldHelperParams(ContractLine.Definition.TableName, ContractLineAbstract.FieldsName.Id, contractLineId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
            return GetUserFieldsLinkedSap(userFieldParams);
        }

        /// <summary>
        /// Obter os campos de usuário.
        /// </summary>
        /// <param name="place">Local do documento.</param>
        /// <param name="lineType">Tipo da linha do documento.</param>
        /// <param name="docId">ID do documento</param>
        /// <returns>Lista com os campos de usuários.</returns>
        public List<UserFieldD> GetUserFieldsBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, int docId)
        {
            // The document's own table is read: the measurement's or the contract's, its header or its line.
            var isLine = UserFieldDocumentLineTypeEnum.Line.Equals(lineType);
            UserFieldHelperParams userFieldParams = ApprovalPlaceEnum.Measurement.Equals(place)
                ? new UserFieldHelperParams(isLine ? MeasurementLine.Definition.TableName : Measurement.Definition.TableName, isLine ? MeasurementLine.FieldsName.Id : Measurement.FieldsName.Id, docId, place, lineType)
                : new UserFieldHelperParams(isLine ? ContractLine.Definition.TableName : Contract.Definition.TableName, isLine ? ContractLineAbstract.FieldsName.Id : Contract.FieldsName.Id, docId, place, lineType);
            return GetUserFieldsLinkedSap(userFieldParams);
        }

        /// <summary>
        /// Criar um objeto expando para objetos genéricos.
        /// </summary>
        /// <param name="document">Objeto que será parseado.</param>
        public ExpandoObject CreateExpandoObject(object document)
        {
            ExpandoObject expando = new();
            IDictionary<string, object> expandoReplace = expando;

            PropertyInfo[] propertyInfos = document.GetType().GetProperties();
            foreach (var property in propertyInfos)
                expandoReplace.Add(property.Name, property.GetValue(document, null));

            return expando;
        }

        /// <summary>
        /// Obter campos de usuário que estão ligados a um documento do SAP.
        /// </summary>
        /// <param name="userFieldParams">Parâmetros de consulta.</param>
        /// <returns>Lista com os campos de usuários.</returns>
        public List<UserFieldD> GetUserFieldsLinkedSap(UserFieldHelperParams userFieldParams)
        {
            DataTable document = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = Factory.DBContractOne.CreateObject<UserFieldD>().GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

            var userFieldOnSap = userFieldDs.Where(c => c.OnSap);

            // Unlike the fill methods, this copies DBNull cells too, so Value can be DBNull.Value.
            // It requires at least one matching row.
            foreach (var field in userFieldOnSap)
                if (document.Columns.Contains(field.FieldName.UserFieldName()))
                    field.Value = document.Rows[0][field.FieldName.UserFieldName()];

            return userFieldDs;
        }

        /// <summary>
        /// Preencher os campos de usuários no ExpandoObject.
        /// </summary>
        /// <param name="document">Documento expando que será preenchido com os campos de usuário.</param>
        /// <param name="userFieldDs">Lista de campos de usuário</param>
        public void FillDocumentByUserFields(ExpandoObject document, List<UserFieldD> userFieldDs)
        {
            // Null values are not written, so the expando keeps whatever it held under that key.
            foreach (var userField in userFieldDs)
                if (!Verify.IsNull(userField.Value))
                    ((IDictionary<string, object>)document)[userField.FieldName.UserFieldName()] = userField.Value;
        }
    }
}
