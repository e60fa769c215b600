/*
 * Manages document numbering rows in a user table, one per object type. Each row's Code is the
 * object type written as a string. Adds, updates and deletes go through ITableUserRepository. The
 * list and existence queries are plain SQL run on Connection.Instance after QueriesFormat formats
 * them. Add refuses a second row for the same object type. Update refuses when another row, with a
 * different Code, already has that type. Remove is blocked while any document of that type carries
 * a positive process id. The fill helpers map repository or query results into DocumentNumber, and
 * GetData maps the other way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Migration;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;
using QueriesFormat = ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Settings.DocumentsNumber
{
    public class DocumentNumberService : IDocumentNumberService
    {
        private const int ZERO = 0;

        private readonly ITableUserRepository _repository;

        public DocumentNumberService(ITableUserRepository repository)
        {
            _repository = repository;
        }

        public void AddDocNumber(DocumentNumber docNumber)
        {
            docNumber.Validate();

            // Any existing row with this object type blocks the add; the Code is not considered
            // here.
            if (ExistDocNumber(docNumber.ObjTypeEnum))
                throw new Exception("Já existe numeração de documento com o tipo informado".i18n());

            var data = GetData(docNumber);
            _repository.SaveUserTableData(DocumentNumber.Definition.TableName, data);
        }

        public void UpdateDocNumber(DocumentNumber docNumber)
        {
            docNumber.Validate();

            // Excludes the row's own Code so that saving it unchanged does not collide with
            // itself.
            if (ExistDocNumber(docNumber.ObjTypeEnum, docNumber.Code))
                throw new Exception("Já existe numeração de documento com o tipo informado".i18n());

            // The existing Code picks the row to update, while the data from GetData carries a
            // Code built from ObjType.
            var code = docNumber.Code;
            var data = GetData(docNumber);

            _repository.UpdateUserTableData(DocumentNumber.Definition.TableName, code, data);
        }

        public void RemoveDocNumber(DocumentNumber docNumber)
        {
            // Checks the documents themselves, not the numbering table, for a positive process id
            // on this object type.
            if (ExistRequestSboWithProcessId(docNumber.ObjTypeEnum))
                throw new Exception(
                    "Não foi possível remover numeração de documento.{0}Existe documento utilizando este processo.".i18n(
                                                                                        Environment.NewLine));

            _repository.DeleteUserTableData(DocumentNumber.Definition.TableName, docNumber.Code);
        }

        /// <summary>
        /// The object type converted to a string is used as the Code key, matching the Code that
        /// GetData writes.
        /// </summary>
        public DocumentNumber GetDocNumber(int objType)
        {
            var data = _repository.GetByCode(DocumentNumber.Definition.TableName, objType.To<string>());

            var resultado = new DocumentNumber();
            FillDocNumberByGeneralData(resultado, data);
            return resultado;
        }

        public List<DocumentNumber> GetDocsNumber()
        {
            // The user table is addressed with an @ before its name inside the brackets.
            var query = @"SELECT * FROM [@" + DocumentNumber.Definition.TableName + "]";

            query = QueriesFormat.SqlFormat.FormatQuery(query);
            DataTable dataTable = Connection.Instance.SqlServerQuery(query);

            var resultado = new List<DocumentNumber>();

            foreach (DataRow row in dataTable.Rows)
            {
                var docNumber = new DocumentNumber();
                FillDocNumberByDataTable(docNumber, row);

                resultado.Add(docNumber);
            }

            return resultado;
        }

        public bool ExistDocNumber(BoObjectTypes objectType)
        {
            // The object type is inserted as its integer value, so it needs no quoting.
            var query =
                $@"SELECT * FROM [@{DocumentNumber.Definition.TableName}] 
                           WHERE [{Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType)}] = {(int) objectType}";
            query = QueriesFormat.SqlFormat.FormatQuery(query);
            DataTable dataTable = Connection.Instance.SqlServerQuery(query);

            return dataTable.Rows.Count > ZERO;
        }

        /// <summary>
        /// Single quotes in code are doubled for the SQL literal; a null code becomes an empty
        /// string, giving &lt;&gt; ''.
        /// </summary>
        public bool ExistDocNumber(BoObjectTypes objectType, string code)
        {
            var query =
                $@"SELECT * FROM [@{DocumentNumber.Definition.TableName}] 
                           WHERE [{Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType)}] = {(int) objectType} 
                           AND [{DocumentNumber.FieldsName.Code}] <> '{code?.Replace("'", "''")}'";
            query = QueriesFormat.SqlFormat.FormatQuery(query);
            DataTable dataTable = Connection.Instance.SqlServerQuery(query);

            return dataTable.Rows.Count > ZERO;
        }

        /// <summary>
        /// Code is filled from the ObjType property instead of a separate Code column, because a
        /// row's Code equals its object type as text.
        /// </summary>
        public void FillDocNumberByGeneralData(DocumentNumber docNumber, GeneralData generalData)
        {
            docNumber.InitialNumber = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.InitialNumber)).To<int>();
            docNumber.NextNumber = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.NextNumber)).To<int>();
            docNumber.BeginString = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.BeginString)).To<string>();
            docNumber.NumDigits = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.NumDigits)).To<int>();
            docNumber.ObjType = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType)).To<int>();
            docNumber.Code = generalData.GetProperty(Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType)).To<string>();
        }

        /// <summary>
        /// Each user field that is DBNull falls back to 0 or an empty string. Code is read
        /// directly, so a null Code stays null.
        /// </summary>
        public void FillDocNumberByDataTable(DocumentNumber docNumber, DataRow row)
        {
            docNumber.Code = row.Field<string>(DocumentNumber.FieldsName.Code);
            docNumber.InitialNumber = row[Prefix.UserFieldName(DocumentNumber.FieldsName.InitialNumber)] != DBNull.Value
                            ? row.Field<int>(Prefix.UserFieldName(DocumentNumber.FieldsName.InitialNumber))
                            : 0;
            docNumber.NextNumber = row[Prefix.UserFieldName(DocumentNumber.FieldsName.NextNumber)] != DBNull.Value
                            ? row.Field<int>(Prefix.UserFieldName(DocumentNumber.FieldsName.NextNumber))
                            : 0;
            docNumber.BeginString = row[Prefix.UserFieldName(DocumentNumber.FieldsName.BeginString)] != DBNull.Value
                            ? row.Field<string>(Prefix.UserFieldName(DocumentNumber.FieldsName.BeginString))
                            : "";
            docNumber.NumDigits = row[Prefix.UserFieldName(DocumentNumber.FieldsName.NumDigits)] != DBNull.Value
                            ? row.Field<int>(Prefix.UserFieldName(DocumentNumber.FieldsName.NumDigits))
                            : 0;
            docNumber.ObjType = row[Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType)] != DBNull.Value
                            ? row.Field<int>(Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType))
                            : 0;
        }

        /// <summary>
        /// The Code entry comes from ObjType: for example, an ObjType of 17 gives a Code of "17"
        /// and an ObjType field of 17.
        /// </summary>
        public List<KeyValuePair<string, object>> GetData(DocumentNumber docNumber)
        {
            var resultado = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>(DocumentNumber.FieldsName.Code, docNumber.ObjType.To<string>()),
                new KeyValuePair<string, object>(Prefix.UserFieldName(DocumentNumber.FieldsName.InitialNumber), docNumber.InitialNumber),
                new KeyValuePair<string, object>(Prefix.UserFieldName(DocumentNumber.FieldsName.NextNumber), docNumber.NextNumber),
                new KeyValuePair<string, object>(Prefix.UserFieldName(DocumentNumber.FieldsName.BeginString), docNumber.BeginString),
                new KeyValuePair<string, object>(Prefix.UserFieldName(DocumentNumber.FieldsName.NumDigits), docNumber.NumDigits),
                new KeyValuePair<string, object>(Prefix.UserFieldName(DocumentNumber.FieldsName.ObjType), docNumber.ObjType),
            };

            return resultado;
        }

        /// <summary>
        /// Builds a query on the business document table for this object type and adds the
        /// ProcessId user column. It requires that column to be not null and greater than 0, and
        /// any matching row counts as in use.
        /// </summary>
        public bool ExistRequestSboWithProcessId(BoObjectTypes objType)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            // The BoObjectTypes value is cast by its number to eDocumentObjectType to pick the
            // document table.
            var document = new Document(companyDb, (eDocumentObjectType)objType);
            var tableQuery = new TableQuery(document);

            var procesId = new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.ProcessId), QueryUserService.UserFieldsDescription.ProcessId, DbType.Int32);
            document.Collumns.Add(procesId);

            tableQuery.Where.Add(new QueryParam(procesId, eCondition.IsNotNull));
            // The second condition is joined with And, so both conditions must hold for a row to
            // match.
            tableQuery.Where.Add(new QueryParam(procesId, eCondition.GreaterThan, 0) { Relationship = eRelationship.And });
                        
            var data = document.GetData(tableQuery);

            return data.Rows.Count > 0;
        }
    }
}
