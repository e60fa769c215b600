/*
 * Builds fresh inputs for calculation-type tests. It makes a calculation type with a description
 * and query text, an empty query-parameter object, and a query result whose table holds one row
 * with zero in both the base-value and total columns. Each call creates new objects, so a test can
 * change what it gets without affecting other tests.
 */
using System.Data;

namespace ContractOne.Tests.DI.Billings.Helpers
{
    using DI = ContractOne.DI.Contracts.Billings;

    /// <summary>
    /// Classe para auxiliar os testes de tipos de cálculos.
    /// </summary>
    public class CalculationTypeHelper
    {
        public DI.CalculationTypeQueryResult CriaResultadoDaConsultaValido()
        {
            var tabela = CriaTabelaValida();
            var resultado = new DI.CalculationTypeQueryResult();
            resultado.Table = tabela;
            resultado.QueryFinal = string.Empty;
            resultado.BaseValue = decimal.Zero;
            resultado.Total = decimal.Zero;
            return resultado;
        }

        public DI.CalculationTypeQueryColumn CriaParametrosDaConsultaValidos()
        {
            return new DI.CalculationTypeQueryColumn();
        }

        public DI.CalculationType CriaTipoDeCalculoValido()
        {
            return new DI.CalculationType()
            {
                Description = "teste",
                Query = $"SELECT 0 AS '{DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue}' 0 AS '{DI.CalculationTypeQueryColumn.QueryResultColumns.Total}' FROM",
            };
        }

        public DataTable CriaTabelaValida()
        {
            var tabela = new DataTable();
            // Column names come from QueryResultColumns so the table matches the names the service
            // looks up. Both columns are typed decimal, and the single row is added so that row
            // and column checks both pass.
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
            var linha = tabela.NewRow();
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue] = decimal.Zero;
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.Total] = decimal.Zero;
            tabela.Rows.Add(linha);
            return tabela;
        }
    }
}
