/*
 * Reads and extends user-defined field columns on a document object that is resolved at run time.
 * GetDocument queries the document's own row and selects one prefixed column per user field.
 * AddAndFillColumn registers a new column with the document and its adapter log. It then stores
 * the field value through SetColumnValue.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.UserFieldsDoc.DocUsers
{
    public class DocUserService
    {
        public DataTable GetDocument(dynamic document, List<UserFieldD> userFields)
        {
            var query = new TableQuery(document);
            // Limits the query to the row whose Id column equals the document's own Id.
            query.Where.Add(new QueryParam(document.Collumns["Id"], document.Id));

            foreach (UserFieldD field in userFields)
            {
                // The query selects the prefixed name, not the raw field name.
                string fieldName = Prefix.UserFieldName(field.FieldName);
                var fieldCol = new TableAdapterField(fieldName, field.FieldDescription, field.Type);
                query.Fields.Add(fieldCol);
            }

            return document.GetData(query);
        }
        public void AddAndFillColumn(dynamic document, string fieldName, UserFieldD field)
        {
            var tableField = new TableAdapterField
            {
                Name = fieldName,
                Description = field.FieldDescription,
                DbType = field.Type,
                Size = field.EditSize
            };

            // A null document leaves everything unchanged, and the new field object is dropped.
            if (document != null)
            {
                document.Collumns.Add(tableField);
                document.TableAdapterLog.AddColumn(tableField);
                // The value is set only after the column is added, so the lookup in SetColumnValue
                // can find it.
                SetColumnValue(document, field, fieldName);
            }
        }
        private void SetColumnValue(dynamic document, UserFieldD field, string fieldName)
        {
            if (document != null)
            {
                ((IDictionary<string, object>)document.UserFieldItems)[fieldName] = field.Value;

                // Matches names by exact, case-sensitive comparison. If no column matches, only
                // the UserFieldItems dictionary gets the value.
                TableAdapterField dbField = ((TableAdapterFieldCollection)document.Collumns)
                    .FirstOrDefault(c => c.Name == fieldName);

                if (dbField != null) { dbField.Value = field.Value; };
            }
        }

    }
}
