/*
 * Keeps a user-defined field in step across the add-on's own tables, the SAP Business One
 * user-field definitions and the field's saved validation query. Each public method ending in D
 * runs inside a "default" TransManager scope plus a ConnTrans, and commits only after every step
 * has succeeded. The steps run in order: column work (CreateUserField, UpdateUserField or
 * RemoveUserField), then SaveQuery, then persisting Field itself. Column changes go to the field's
 * own table and, depending on DocumentType, to its Log table, the contract additive line tables
 * and the document import tables; removal drops columns from the same set. SAP is touched through
 * UserFieldRepository on the UI company only when Field.OnSap is set, and every helper reads the
 * Field property, so one instance serves one field.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.Common.Verifications;


using ContractOne.DI.Sbo;
using ContractOne.DI.Factory;
using ContractOne.DI.Approvals;
using ContractOne.DI.Importations;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Repositories;
using Obberel.DI.B1;

namespace ContractOne.DI.Migration.SBO
{    
    public class MigrationAddOn : DataBaseAdapter
    {
        /// <summary>
        /// Query repository shared with _service; RemoveUserFieldD also reads queries through it
        /// directly.
        /// </summary>
        private IUserFieldQueryRepository _repository;
        private IUserFieldQueryService _service;

        /// <summary>
        /// The field passed here is the one every create, update and remove helper below works on.
        /// </summary>
        public MigrationAddOn(UserFieldD userField)
        {
            _repository = new UserFieldQueryRepository();
            _service = new UserFieldQueryService(_repository);
            Field = userField; 
        }

        public UserFieldD Field { get; set; }


        #region ADD ON
        
        /// <summary>
        /// Creates the field's columns, saves its query, persists the field, flags its base field
        /// and, when asked, repeats the creation for a measurement copy, all under one commit.
        /// </summary>
        public void AddUserFieldD()
        {
            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    // Columns (and the SAP field, when needed) are created before Field.Add, so an
                    // error here leaves nothing committed.
                    CreateUserField();
                    // SaveQuery runs before Field.Add because it writes the saved query's Id into
                    // Field.UserFieldQueryId, which Add then persists.
                    SaveQuery(Field.UserFieldQuery, Field);
                    Field.Add();
                    
                    // Passing true marks the base field as already copied to measurement.
                    UpdateFieldBaseIfNecessary(true);
                    
                    // Runs inside the same connection transaction, so the measurement copy is
                    // committed together with the original field.
                    CopyFieldToMeasurement(Field);
                    // If any earlier step throws, both Commit and trans.Complete are skipped.
                    conn.Commit();
                }
                trans.Complete();
            }
        }

        /// <summary>
        /// Changes only the SAP definition, the query and the field record; no column in the
        /// company database is altered here.
        /// </summary>
        public void UpdateUserFieldD()
        {
            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    UpdateUserField();
                    SaveQuery(Field.UserFieldQuery, Field);
                    Field.Update();
                    conn.Commit();
                }
                trans.Complete();
            }
        }

        /// <summary>
        /// Drops the field's columns and SAP definition, deactivates its query, clears the base
        /// field's copy flag and deletes the field record, in that order.
        /// </summary>
        public void RemoveUserFieldD()
        {
            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    RemoveUserField();

                    // Zero means the field has no stored query, so there is nothing to deactivate.
                    int idUserFieldQuery = Field.UserFieldQueryId;
                    if (idUserFieldQuery != 0)
                    {
                        var query = this._repository.GetUserFieldQuery(idUserFieldQuery);
                        // Because the state is now Inactive, SaveQuery saves it without touching
                        // Field.UserFieldQueryId.
                        query.StateRecord = eState.Inactive;
                        SaveQuery(query, Field);
                    }

                    // Passing false clears the base field's CopyToMeasurement flag, so the field
                    // can be copied again.
                    UpdateFieldBaseIfNecessary(false);

                    Field.Remove();

                    conn.Commit();
                }
                trans.Complete();
            }
        }

        /// <summary>
        /// Builds the measurement counterpart of a field: the target comes from CreateUserFieldBy,
        /// gets its own copy of the query, and its columns are created by a second MigrationAddOn
        /// before the target is added.
        /// </summary>
        public void CopyFieldToMeasurement(UserFieldD userFieldSource)
        {
            // Returns without doing anything when the source field does not ask for a measurement
            // copy.
            if (userFieldSource.CreateInMeasurement())
            {
                UserFieldD userFieldDTarget = userFieldSource.CreateUserFieldBy();

                if (userFieldSource.UserFieldQuery != null)
                {
                    UserFieldQuery userFieldQuery = new UserFieldQuery(userFieldSource.UserFieldQuery);
                    // Id 0 and Active make this a new query: SaveQuery sees the Active state and
                    // copies the query's Id after saving into the target's UserFieldQueryId.
                    userFieldQuery.Id = 0;
                    userFieldQuery.StateRecord = eState.Active;

                    userFieldDTarget.UserFieldQuery = userFieldQuery;

                    SaveQuery(userFieldQuery, userFieldDTarget);
                }

                // The helper instance only creates columns and adds the record; it does not run
                // SaveQuery, UpdateFieldBaseIfNecessary or another measurement copy.
                MigrationAddOn migrationFieldMeasurement = new MigrationAddOn(userFieldDTarget);
                migrationFieldMeasurement.CreateUserField();
                userFieldDTarget.Add();
            }
        }


        #endregion


        #region CREATE
        
        /// <summary>
        /// Ensures the SAP field exists when OnSap is set, then adds the prefixed column to the
        /// field's table and to the related tables chosen by SpecificAlters; columns that already
        /// exist are skipped.
        /// </summary>
        public void CreateUserField()
        {
            // PropagateOnSap itself still checks OnSap, so a field not meant for SAP is never
            // added there.
            if (!Field.ExistFieldOnSap())
                PropagateOnSap();

            TableAdapter tableUserField = new TableAdapter(Field.SboTableName, false);
            tableUserField.DBName = Connection.Instance.ConnectionParameter.CompanyDb;

            List<TableAdapterField> columns = new List<TableAdapterField>();
            // One column built from the field: the name from Prefix.UserFieldName, plus
            // description, DbType, size and default value.
            columns.Add(new TableAdapterField(Prefix.UserFieldName(Field.FieldName), Field.FieldDescription, Field.Type
                                                , Field.EditSize, Field.DefaultVal));

            // Existing columns are filtered out, so calling this again for the same field changes
            // nothing.
            AlterTableIfColumnNotExists(tableUserField, columns);
            SpecificAlters(columns);
        }

        /// <summary>
        /// Checks each column against the live schema and calls AlterTable only with the missing
        /// ones; if none are missing, no ALTER is issued.
        /// </summary>
        private void AlterTableIfColumnNotExists(TableAdapter table, List<TableAdapterField> columns)
        {
            var newFields = columns.Where(c => !Connection.Instance.ExistsColumn(table.DBName, table.TableName, c.Name)).ToList();
            if (newFields.Any())
                base.AlterTable(table, newFields);
        }

        private void SpecificAlters(List<TableAdapterField> column)
        {
            TableAdapter table = new TableAdapter();
            string dbName = Connection.Instance.ConnectionParameter.CompanyDb;

            // The same column goes to extra tables by document type; None, and any value without a
            // case, adds nothing more.
            switch (Field.DocumentType)
            {
                case ApprovalPlaceEnum.None:
                    break;
                case ApprovalPlaceEnum.Contract:
                    // The contract's Log table, named as the field's table plus "Log", gets the
                    // column too.
                    table.TableName = Field.SboTableName + "Log";
                    table.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
                    AlterTableIfColumnNotExists(table, column);

                    // Line-level fields also go to the contract additive line table and its Log
                    // table; header fields skip them.
                    if (Field.DocumentLineType == UserFieldsDoc.UserFieldDocumentLineTypeEnum.Line)
                    {
                        //ADD IN LINE
                        TableAdapter contractLine = new TableAdapter(ContractAdditiveLine.Definition.TableName, false);
                        contractLine.DBName = dbName;
                        AlterTableIfColumnNotExists(contractLine, column);

                        //ADD IN CONTRACT UPDATE STATUS HISTORY
                        TableAdapter contractUpdateStatusHistoryItem = new TableAdapter( ContractAdditiveLine.Definition.TableName + "Log", false);
                        contractUpdateStatusHistoryItem.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
                        AlterTableIfColumnNotExists(contractUpdateStatusHistoryItem, column);
                    }

                    // Contract fields are also added to the document import table, choosing the
                    // header or the line table.
                    AddFieldInDocImport(column);
                    break;
                case ApprovalPlaceEnum.Measurement:
                    // Measurement fields only add to their own Log table.
                    table.TableName = Field.SboTableName + "Log";
                    table.DBName = dbName;
                    AlterTableIfColumnNotExists(table, column);
                    break;
            }
        }

        /// <summary>
        /// Adds the field on the SAP company opened from the UI, but only when OnSap is set.
        /// </summary>
        private void PropagateOnSap()
        {
            if (Field.OnSap)
            {
                UserField userField = FillSapField(Field);
                var repository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
                repository.Add(userField, SboCompany.SboCompanyFromUi);
            }
        }

        /// <summary>
        /// Maps the field onto a SAP UserField; the target table comes from GetTableToCreate, which
        /// reads this instance's Field rather than the argument.
        /// </summary>
        private UserField FillSapField(UserFieldD userField)
        {
            UserField field = new UserField();
            field.UserFieldDId = userField.Id;
            field.FieldName = userField.FieldName;
            field.FieldDescription = userField.FieldDescription;
            field.EditSize = userField.EditSize;
            field.SboTableName = GetTableToCreate();
            field.Type = GetSapType(userField.Type);
            // Mandatory is mapped to the SAP yes/no enum.
            field.Mandatory = userField.Mandatory ? SAPbobsCOM.BoYesNoEnum.tYES : SAPbobsCOM.BoYesNoEnum.tNO;
            field.LinkedTo = userField.LinkedTable;

            // Every Decimal field (mapped to db_Float) gets the price subtype.
            if (field.Type == SAPbobsCOM.BoFieldTypes.db_Float)
                field.SubType = SAPbobsCOM.BoFldSubTypes.st_Price;              

            // A default value is passed to SAP only for mandatory fields; for other fields
            // DefaultValue is left unset.
            if (userField.Mandatory)
            {
                field.DefaultValue = userField.DefaultVal;
            }

            if (!string.IsNullOrWhiteSpace(userField.ValidValues))
            {
                var validValues = new Dictionary<string, string>();
                // ValidValues holds a camel-case JSON list, for example
                // [{"value":"A","description":"Active"}] becomes the entry A → Active; a repeated
                // Value makes Dictionary.Add throw.
                var values = JsonHelper.DeserializeCamelCase<List<UserFieldValidValue>>(userField.ValidValues);
                foreach (var value in values)
                    validValues.Add(value.Value, value.Description);

                field.ValidValues = validValues;
            }
            return field;
        }

        /// <summary>
        /// Picks the SAP table from the field's document line record: document id 1 or 3 is
        /// required, then line Type 1 gives ORDR and Type 2 gives RDR1; any other value throws.
        /// </summary>
        private string GetTableToCreate()
        {
            UserFieldDocumentLine userFieldDocumentLine = DBContractOne.GetByKey<UserFieldDocumentLine>(Field.UFDocLineId);
            if (userFieldDocumentLine.UserFieldDocId != 1 &&
               userFieldDocumentLine.UserFieldDocId != 3)
                throw new Exception("Este tipo de documento não possibilita a propagação do campo para as tabelas do sap");

            if (userFieldDocumentLine.Type == 1)
                return "ORDR";
            else if (userFieldDocumentLine.Type == 2)
                return "RDR1";
            else
                throw new Exception("Tipo inválido para a linha do documento, possíveis valores: Header ; Line");
        }

        /// <summary>
        /// DateTime, Decimal, Int32 and String map to Date, Float, Numeric and Alpha; every other
        /// DbType falls back to Alpha.
        /// </summary>
        private SAPbobsCOM.BoFieldTypes GetSapType(DbType type)
        {
            switch (type)
            {
                case DbType.DateTime:
                    return SAPbobsCOM.BoFieldTypes.db_Date;
                case DbType.Decimal:
                    return SAPbobsCOM.BoFieldTypes.db_Float;
                case DbType.Int32:
                    return SAPbobsCOM.BoFieldTypes.db_Numeric;
                case DbType.String:
                    return SAPbobsCOM.BoFieldTypes.db_Alpha;
            }

            return SAPbobsCOM.BoFieldTypes.db_Alpha;
        }

        #endregion

        #region REMOVE
        
        /// <summary>
        /// Removes the SAP definition first, then drops the column from the field's table, then
        /// from the related tables that SpecificAlters added it to.
        /// </summary>
        public void RemoveUserField()
        {
            RemoveFieldFromSap();

            Connection connection = Connection.Instance;
            string sql = SqlFormat.DropColumn(connection.ConnectionParameter.CompanyDb, Field.SboTableName, Prefix.UserFieldName(Field.FieldName));

            // The drop statement is run as a scalar; any result other than 0 is treated as failure
            // and stops the removal before RemoveSpecific.
            int retorno = connection.SqlExecuteScalar<int>(sql);

            if (retorno != default(int))
                throw new Exception("Não foi possivel remover o campo especificado");

            RemoveSpecific();
        }

        /// <summary>
        /// Mirrors SpecificAlters, dropping the column from the same tables per document type, and
        /// throws on the first non-zero result.
        /// </summary>
        private void RemoveSpecific()
        {
            string dbName = Connection.Instance.ConnectionParameter.CompanyDb;

            string sql = string.Empty;
            int idRetorno;
            string message = "Não foi possivel remover o campo especificado";

            switch (Field.DocumentType)
            {
                case ApprovalPlaceEnum.None:
                    break;
                case ApprovalPlaceEnum.Contract:
                    // Contract fields: the Log table first, then, for line fields, the additive
                    // line table and its Log, and finally the document import table.
                    sql = SqlFormat.DropColumn(dbName, Field.SboTableName + "Log", Prefix.UserFieldName(Field.FieldName));
                    idRetorno = Connection.Instance.SqlExecuteScalar<int>(sql);
                    if (idRetorno != default(int))
                        throw new Exception(message);

                    if (Field.DocumentLineType == UserFieldsDoc.UserFieldDocumentLineTypeEnum.Line)
                    {
                        sql = SqlFormat.DropColumn(dbName, ContractAdditiveLine.Definition.TableName, Prefix.UserFieldName(Field.FieldName));
                        idRetorno = Connection.Instance.SqlExecuteScalar<int>(sql);
                        if (idRetorno != default(int))
                            throw new Exception("Não foi possivel remover o campo especificado");

                        sql = SqlFormat.DropColumn(dbName, ContractAdditiveLine.Definition.TableName + "Log", Prefix.UserFieldName(Field.FieldName));
                        idRetorno = Connection.Instance.SqlExecuteScalar<int>(sql);
                        if (idRetorno != default(int))
                            throw new Exception("Não foi possivel remover o campo especificado");
                    }
                    // Chooses the header or line import table the same way AddFieldInDocImport
                    // did.
                    RemoveFieldInDocImport(dbName);
                    break;
                case ApprovalPlaceEnum.Measurement:
                    // Measurement fields only have the Log column to drop.
                    sql = SqlFormat.DropColumn(dbName, Field.SboTableName + "Log", Prefix.UserFieldName(Field.FieldName));
                    idRetorno = Connection.Instance.SqlExecuteScalar<int>(sql);
                    if (idRetorno != default(int))
                        throw new Exception(message);
                    break;
            }
        }

        /// <summary>
        /// Deletes the SAP field only when Field.OnSap is set and Field.ExistFieldWithOnSap()
        /// returns false.
        /// </summary>
        private void RemoveFieldFromSap()
        {
            if (Field.OnSap && !Field.ExistFieldWithOnSap())
            {
                UserField userField = FillSapField(Field);
                var repository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
                repository.Delete(userField);
            }
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// Updating only touches SAP; columns already created in the company database are not
        /// resized or retyped here.
        /// </summary>
        public void UpdateUserField()
        {
            if (Field.OnSap)
                UpdateFieldOnSAP(Field);
        }
        /// <summary>
        /// Removes one valid value from the field's SAP definition inside its own "default"
        /// TransManager scope, without a ConnTrans.
        /// </summary>
        public void DeleteValidValueSap(UserFieldValidValue validValue)
        {
            using (TransManager tm = TransManager.GetTrans("default", true))
            {
                UserField userField = FillSapField(Field);
                var repository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
                repository.RemoveValidValue(userField, validValue);
                tm.Complete();
            }
        }
        /// <summary>
        /// Sends the current mapping of the field to SAP through the repository's Update.
        /// </summary>
        private void UpdateFieldOnSAP(UserFieldD userField)
        {
            if (userField.OnSap)
            {
                UserField field = FillSapField(userField);
                var repository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
                repository.Update(field);
            }
        }

        #endregion

        /// <summary>
        /// Adds the field's column to the table named tableName plus "Log", for example "X" gives
        /// "XLog", only if it is missing there.
        /// </summary>
        public void AddColumnInContractAdditiveLineLog(string tableName)
        {
            var column = new List<TableAdapterField>();
            column.Add(new TableAdapterField(Prefix.UserFieldName(Field.FieldName), Field.FieldDescription, Field.Type
                                                , Field.EditSize, Field.DefaultVal));

            TableAdapter tableAdapter = new TableAdapter(tableName + "Log", false);
            tableAdapter.DBName = Connection.Instance.ConnectionParameter.CompanyDb;

            AlterTableIfColumnNotExists(tableAdapter, column);
        }
        private void AddFieldInDocImport(List<TableAdapterField> columns)
        {
            // IsUserFieldHeader picks the DocumentImport table; otherwise the DocumentImportLine
            // table is used.
            var tableName = Field.IsUserFieldHeader() ? DocumentImport.Definition.TableName : DocumentImportLine.Definition.TableName;

            TableAdapter documentImport = new TableAdapter(tableName, false);
            documentImport.DBName = Connection.Instance.ConnectionParameter.CompanyDb;

            AlterTableIfColumnNotExists(documentImport, columns);
        }
        private void RemoveFieldInDocImport(string companyDb)
        {
            // Must resolve to the same table AddFieldInDocImport used, or the drop targets a table
            // without the column.
            var tableName = Field.IsUserFieldHeader() ? DocumentImport.Definition.TableName : DocumentImportLine.Definition.TableName;
            string column = Prefix.UserFieldName(Field.FieldName);

            string sql = SqlFormat.DropColumn(companyDb, tableName, column);
            int idRetorno = Connection.Instance.SqlExecuteScalar<int>(sql); ;
            if (idRetorno != default)
                throw new Exception("Não foi possivel remover o campo especificado");
        }
        /// <summary>
        /// For a measurement field copied from a base field, writes the given flag onto that base
        /// field and saves it; nothing happens if the base field is not found.
        /// </summary>
        private void UpdateFieldBaseIfNecessary(bool copyToMeasurement)
        {
            if (Field.IsFieldMeasurement() && Field.CopyToMeasurement)
            {
                var userFieldBase = Field.GetUserField(Field.FieldBaseId);
                if (userFieldBase is null)
                    return;

                userFieldBase.CopyToMeasurement = copyToMeasurement;
                userFieldBase.Update();
            }
        }
        /// <summary>
        /// Saves a query only when one is given and the field's validation is an SQL command; new
        /// queries then link their Id to the field.
        /// </summary>
        private void SaveQuery(UserFieldQuery userFieldQuery, UserFieldD userFieldD)
        {
            if (userFieldQuery is null || !userFieldD.IsValidationSqlCommand())
                return;

            // The state is read before Save, so an Active query (a new one) is the only kind whose
            // Id is copied into UserFieldQueryId.
            bool isNew = userFieldQuery.IsEqualStateRecord(eState.Active);
            _service.Save(userFieldQuery);

            if (isNew)
                userFieldD.UserFieldQueryId = userFieldQuery.Id;
        }
    }
}
