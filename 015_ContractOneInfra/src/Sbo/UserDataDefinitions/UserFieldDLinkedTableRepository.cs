/*
 * Runs any SQL text on the shared data connection and folds every result row into one dictionary
 * from column name to value. It does not go through the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using LinqToDB.Data;

namespace ContractOne.Infra.Sbo.UserDataDefinitions
{
    public class UserFieldDLinkedTableRepository : IUserFieldDLinkedTableRepository
    {
        private IConnectionControl _connectionControl;

        public UserFieldDLinkedTableRepository(IConnectionControl connectionControl)
        {
            _connectionControl = connectionControl;
        }

        public Dictionary<string, object>? GetUserFieldColumns(string query)
        {
            Dictionary<string, object> fieldValues = new Dictionary<string, object>();

            // The connection from the connection control is cast to LinqToDB's DataConnection to
            // create a raw ADO.NET command. Only the command and reader are disposed here, not the
            // connection.
            using (var command = ((DataConnection)_connectionControl.DataConnection()).CreateCommand())
            {
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);

                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string columnName = reader.GetName(i);
                            object fieldValue = values[i];

                            // Columns are added as rows are read, so a query that returns no rows
                            // yields an empty dictionary rather than column names mapped to null.
                            if (!fieldValues.ContainsKey(columnName))
                            {
                                fieldValues.Add(columnName, null);
                            }

                            // Database nulls come back as DBNull.Value, not null, so this check
                            // skips them as well.
                            if (fieldValue != null && !(fieldValue is DBNull))
                            {
                                // Later rows overwrite earlier ones, but a null in a later row
                                // keeps the earlier value. For example, rows (A=1, B=null) then
                                // (A=null, B=2) give {A=1, B=2}.
                                fieldValues[columnName] = fieldValue;
                            }
                        }
                    }

                    return fieldValues;
                }
            }
        }
    }
}
