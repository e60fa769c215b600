/*
 * Runs a calculation type's stored SQL query and turns its first row into a base value and a
 * total. ExecuteQuery replaces the parameters in the query text and runs it through the
 * repository. It then checks that both result columns exist and are numeric, and that a first row
 * holds both values, before reading them. Each failure raises its own exception type carrying the
 * calculation type's description or id.
 */
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions;

namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes
{
    using System;
    using System.Data;
    using System.Data.Common;
    using Common;

    public class CalculationTypeQueryService : ICalculationTypeQueryService
    {
        #region Fields

        private const int FirstRow = 0;
        private readonly ICalculationTypeRepository _calculationTypeRepository;

        #endregion

        #region Constructors

        public CalculationTypeQueryService(ICalculationTypeRepository calculationTypeRepository) => _calculationTypeRepository = calculationTypeRepository;

        #endregion

        #region Methods

        public CalculationType Get(int id)
        {
            var calculationType = _calculationTypeRepository.Get(id);
            // A missing calculation type throws with its id instead of returning null.
            return calculationType ?? throw new CalculationTypeQueryInvalidException(id);
        }

        public CalculationTypeQueryResult ExecuteQuery(CalculationTypeQueryColumn queryColumn, CalculationType calculationType)
        {
            // Replace variables
            var queryFinal = queryColumn.ReplaceParameters(calculationType.Query);

            // Execute Query
            var table = Execute(queryFinal, calculationType);
            // Columns are checked before rows because DataRow.IsNull with an unknown column name
            // throws its own ArgumentException instead of the specific exception.
            ValidateColumns(table, calculationType.Description);
            ValidateRows(table, calculationType.Description);

            // Map fields
            var row = table.Rows[FirstRow];
            // Only the first row is read; further rows are ignored. Convert.ToDecimal throws
            // OverflowException for a double or float that decimal cannot hold, such as NaN or
            // 1e30.
            return new CalculationTypeQueryResult
            {
                QueryFinal = queryFinal,
                BaseValue = Convert.ToDecimal(row[CalculationTypeQueryColumn.QueryResultColumns.BaseValue]),
                Total = Convert.ToDecimal(row[CalculationTypeQueryColumn.QueryResultColumns.Total])
            };
        }

        private DataTable Execute(string queryFinal, CalculationType calculationType)
        {
            DataTable table;

            // Execute query
            try
            {
                table = _calculationTypeRepository.ExecuteQuery(queryFinal);
            }
            catch (DbException exception)
            {
                // Only database errors are wrapped, keeping the inner exception; any other
                // exception passes through unchanged.
                throw new CalculationTypeQueryExecutionException(
                    calculationType.ID,
                    calculationType.Description,
                    exception
                );
            }

            // A null table is reported as an invalid query, using the description.
            return table ?? throw new CalculationTypeQueryInvalidException(calculationType.Description);
        }

        private static void ValidateColumns(DataTable table, string description)
        {
            ValidateColumn(table, CalculationTypeQueryColumn.QueryResultColumns.BaseValue, description);
            ValidateColumn(table, CalculationTypeQueryColumn.QueryResultColumns.Total, description);
        }

        private static void ValidateColumn(DataTable table, string columnName, string description)
        {
            var tableColumn = table.Columns[columnName];
            // A column missing from the result gives null here rather than an exception.
            if (tableColumn == null)
            {
                throw new CalculationTypeQueryColumnNotFoundException(columnName, description);
            }

            if (!IsNumeric(tableColumn.DataType))
            {
                throw new CalculationTypeQueryColumnNotNumericException(columnName);
            }
        }

        private static void ValidateRows(DataTable table, string description)
        {
            // Verify if query returned result
            if (table.Rows.Count == 0)
            {
                // An empty result throws here, before any row index is used.
                throw new CalculationTypeQueryWithoutResultException(description);
            }

            var row = table.Rows[FirstRow];

            // Verify if the columns returned have value
            if (row.IsNull(CalculationTypeQueryColumn.QueryResultColumns.BaseValue))
            {
                throw new CalculationTypeQueryColumnWithoutValueException(
                    CalculationTypeQueryColumn.QueryResultColumns.BaseValue,
                    description
                );
            }

            if (row.IsNull(CalculationTypeQueryColumn.QueryResultColumns.Total))
            {
                throw new CalculationTypeQueryColumnWithoutValueException(
                    CalculationTypeQueryColumn.QueryResultColumns.Total,
                    description
                );
            }
        }

        /// <summary>
        /// Only these six CLR types count as numeric, so a byte, unsigned or string column fails
        /// even if it holds numbers.
        /// </summary>
        private static bool IsNumeric(Type type) =>
            type == typeof(int) ||
            type == typeof(long) ||
            type == typeof(short) ||
            type == typeof(decimal) ||
            type == typeof(double) ||
            type == typeof(float);

        #endregion
    }
}
