/*
 * Fetches a document row from a caller-chosen table and key column with raw SQL on
 * Connection.Instance. It also lists user-field definitions for an approval place and document
 * line type through a DBContractOne adapter.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;

namespace ContractOne.Infra.UserFieldsDoc
{
  public class UserFieldDRepository : IUserFieldDRepository
  {
    public DataTable GetDocument(string tableName, string fieldName, int id)
    {
      // Table and column names are wrapped in double quotes, with any embedded quote doubled by
      // EscapeIdentifier; a"b becomes "a""b" and stays one identifier. The int id is written as a
      // plain number.
      var query = $"SELECT * FROM \"{EscapeIdentifier(tableName)}\" WHERE \"{EscapeIdentifier(fieldName)}\" = {id}";
      var documentDt = Connection.Instance.SqlServerQuery(query);

      return documentDt;
    }

    public List<UserFieldD> GetUserFields(ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum documentLineType)
    {
      var userFieldsD = DBContractOne.CreateObject<UserFieldD>();
      var query = new TableQuery(userFieldsD, false);

      query.Where.Add(new QueryParam(userFieldsD.Collumns[UserFieldD.FieldsName.DocumentType], approvalPlace));
      query.Where.Add(new QueryParam(userFieldsD.Collumns[UserFieldD.FieldsName.DocumentLineType], documentLineType));

      return userFieldsD.FillCollection<UserFieldD>(query);
    }

    private static string EscapeIdentifier(string identifier)
    {
      return identifier?.Replace("\"", "\"\"");
    }
  }
}
