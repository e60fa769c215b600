/*
 * Stores calculation types only after a dry run of each type's query succeeds, with all data
 * access going through the one injected repository. Add and Update first call TestQuery. TestQuery
 * validates the entity, builds a probe parameter set with zero contract and line IDs and every
 * date set to the database server's current date, then runs ExecuteQuery. Any exception thrown on
 * that path stops the write. ExecuteQuery checks the shape of the returned table, while
 * ValidQueryRows checks row content. Remove refuses any type still linked to a contract line.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class CalculationTypeService : ICalculationTypeService
    {
        /// <summary>
        /// Single source for reads, writes, the server date and query execution, assigned once by
        /// the constructor.
        /// </summary>
        private ICalculationTypeRepository _calcTypeRep;

        public CalculationTypeService(ICalculationTypeRepository calcTypeRep)
        {
            _calcTypeRep = calcTypeRep;
        }


        public List<CalculationType> GetAll()
        {
            return _calcTypeRep.GetAll();
        }

        public void Add(CalculationType calculationType)
        {
            // Runs before the write, so a type whose query fails or returns the wrong columns is
            // never stored.
            TestQuery(calculationType);
            _calcTypeRep.Add(calculationType);
        }

        public void Update(CalculationType calculationType)
        {
            TestQuery(calculationType);
            _calcTypeRep.Update(calculationType);
        }

        public void Remove(CalculationType calculationType)
        {
            // Deletion is blocked while any contract line refers to this type's ID. Only the ID is
            // used for this check.
            if (_calcTypeRep.ExistContractLineWithCalculationQuery(calculationType.ID))
                throw new Exception(LanguageExtension.i18n("O tipo de cálculo [{0}] já está vinculado a um item/linha de contrato.", calculationType.Description));

            _calcTypeRep.Remove(calculationType);
        }

        public void TestQuery(CalculationType calculationType)
        {
            calculationType.Validate();
            // The date comes from the repository rather than the local clock, so the probe dates
            // follow the server's clock.
            DateTime serverDate = _calcTypeRep.GetServerDate();
            // The test only checks that the query runs and returns the expected columns, not the
            // numbers it produces.
            var queryColumn = new CalculationTypeQueryColumn()
            {
                ContractId = 0,
                ContractLineId = 0,
                DueDate = serverDate,
                InitialReferenceDate = serverDate,
                FinalReferenceDate = serverDate
            };

            // The result is discarded; only the exceptions thrown by ExecuteQuery matter here.
            ExecuteQuery(queryColumn, calculationType);
        }


        /// <summary>
        /// Checks data rather than schema: the table needs at least one row, and in the first row
        /// both BaseValue and Total must be non-null. Later rows are not inspected.
        /// </summary>
        public void ValidQueryRows(DataTable table, string queryDescription)
        {
            if (((decimal)0).Equals((decimal)table.Rows.Count))
                throw new Exception(LanguageExtension.i18n("A consulta [{0}] não retornou resultado.", queryDescription));

            var row = table.Rows[0];

            // BaseValue is checked first and Total only if BaseValue passed, so at most one error
            // is raised per call.
            if (DBNull.Value.Equals(row[CalculationTypeQueryColumn.QueryResultColumns.BaseValue]))
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]",
                                                        CalculationTypeQueryColumn.QueryResultColumns.BaseValue, queryDescription));
            else if (DBNull.Value.Equals(row[CalculationTypeQueryColumn.QueryResultColumns.Total]))
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]",
                                        CalculationTypeQueryColumn.QueryResultColumns.Total,
                                        queryDescription));
        }


        /// <summary>
        /// The table must exist, contain BaseValue and Total columns, and type each of them as int
        /// or decimal. On success the repository result is returned unchanged.
        /// </summary>
        public CalculationTypeQueryResult ExecuteQuery(CalculationTypeQueryColumn queryColumn, CalculationType calculationType)
        {
            var description = calculationType.Description;
            CalculationTypeQueryResult queryResult = _calcTypeRep.ExecuteQueryBy(queryColumn, calculationType);
            DataTable queryTable = queryResult.Table;

            if (Verify.IsNullOrDbNull(queryTable))
                throw new Exception(LanguageExtension.i18n("Consulta [{0}] inválida.", calculationType.Description));


            // DataColumnCollection's name indexer yields null for an absent column, which is how a
            // missing column is detected.
            if (queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.BaseValue] == null)
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].",
                                        CalculationTypeQueryColumn.QueryResultColumns.BaseValue, description));
            else if (queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.Total] == null)
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].",
                                        CalculationTypeQueryColumn.QueryResultColumns.Total, description));


            // Only int and decimal pass, so a column typed long or double is rejected even though
            // it holds numbers.
            if (queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.BaseValue].DataType != typeof(int) &&
                queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.BaseValue].DataType != typeof(decimal))
                throw new Exception(LanguageExtension.i18n("A coluna [{0}] deve retornar valor numérico.", CalculationTypeQueryColumn.QueryResultColumns.BaseValue));
            else if (queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.Total].DataType != typeof(int) &&
                    queryTable.Columns[CalculationTypeQueryColumn.QueryResultColumns.Total].DataType != typeof(decimal))
                throw new Exception(LanguageExtension.i18n("A coluna [{0}] deve retornar valor numérico.", CalculationTypeQueryColumn.QueryResultColumns.Total));

            return queryResult;
        }
    }
}
