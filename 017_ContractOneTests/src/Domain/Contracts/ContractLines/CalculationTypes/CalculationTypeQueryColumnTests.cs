/*
 * Checks that CalculationTypeQueryColumn.ReplaceParameters fills every named placeholder in a
 * query text from the column's own values. Integer ids are inserted bare, while dates are inserted
 * as quoted yyyy-MM-dd literals. Any time of day is dropped, so 2026-08-01 10:30 becomes
 * '2026-08-01'.
 */
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.CalculationTypes
{
    //Método => MinhaClasseTests => MeuMetodo_Deve_QuandoRestrição
    [TestFixture]
    public class CalculationTypeQueryColumnTests
    {
        #region ReplaceParameters
        /// <summary>
        /// Each placeholder appears once, separated by pipes, so the expected string also shows
        /// that no placeholder is left untouched or replaced twice.
        /// </summary>
        [Test]
        public void ReplaceParameters_DeveSubstituirTodosOsParametros_QuandoConsultaUsarTodos()
        {
            // Arrange
            var coluna = new CalculationTypeQueryColumn
            {
                ContractId = 12,
                ContractLineId = 34,
                DueDate = new DateTime(2026, 9, 15),
                InitialReferenceDate = new DateTime(2026, 8, 1, 10, 30, 0),
                FinalReferenceDate = new DateTime(2026, 8, 31, 23, 59, 59)
            };

            // Act
            string result = coluna.ReplaceParameters(
                "@contract_id|@contract_line_id|@due_date|@initial_reference_date|@final_reference_date");

            // Assert
            Assert.That(result, Is.EqualTo("12|34|'2026-09-15'|'2026-08-01'|'2026-08-31'"));
        }
        #endregion ReplaceParameters
    }
}
