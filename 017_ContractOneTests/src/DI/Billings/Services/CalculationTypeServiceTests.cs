/*
 * Exercises the calculation-type service and the type's own Validate method, with the repository
 * replaced by a Moq mock. Each test builds its inputs from the shared helper and may break one
 * part: an empty field, a removed column, a null table or a string-typed column. It then stubs the
 * repository call the service makes and asserts whether the call throws. Failure cases expect
 * exactly System.Exception, since Assert.Throws<T> fails on derived exception types. The text
 * passed after each delegate is the message NUnit reports on failure and is not compared with the
 * exception's text.
 */
using ContractOne.Tests.DI.Billings.Helpers;
using Moq;
using NUnit.Framework;
using System;
using System.Data;

namespace ContractOne.Tests.DI.Billings.Services
{
    using DI = ContractOne.DI.Contracts.Billings;

    /// <summary>
    /// Testa as validações e operações realizadas no processo de criar/consultar/atualizar/remover um tipo de cálculo.
    /// </summary>
    [TestFixture()]
    public class CalculationTypeServiceTests
    {
        /// <summary>
        /// Recreated before every test in Setup, so stubs added by one test never carry over into
        /// the next.
        /// </summary>
        private Mock<DI.Interfaces.CalculationTypes.ICalculationTypeRepository> _calcTypeRepositoryMock;
        private CalculationTypeHelper _calcTypeHelper;

        /// <summary>
        /// NUnit by default builds one fixture instance for all tests, so this helper is shared; it
        /// keeps no state, and each of its calls returns new objects.
        /// </summary>
        public CalculationTypeServiceTests()
        {
            _calcTypeHelper = new CalculationTypeHelper();
        }

        /// <summary>
        /// Executa o método antes de cada teste, para criar um novo mock do repositório de tipos de cálculo.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _calcTypeRepositoryMock = new Mock<DI.Interfaces.CalculationTypes.ICalculationTypeRepository>();
        }

        #region Testes Validate

        [Test()]
        public void DeveRetornarErroSeNaoInformarDescricao()
        {
            // Starts from a valid type and blanks a single field, so Validate can only fail on
            // that field.
            var sut = _calcTypeHelper.CriaTipoDeCalculoValido();
            sut.Description = "";
            Assert.Throws<Exception>(() => sut.Validate(), "Nome da consulta não informado");
        }

        [Test()]
        public void DeveRetornarErroSeNaoInformarConsulta()
        {
            var sut = _calcTypeHelper.CriaTipoDeCalculoValido();
            // Same pattern with the query text blanked; the description stays filled.
            sut.Query = "";
            Assert.Throws<Exception>(() => sut.Validate(), "Consulta não informada");
        }

        #endregion

        #region Testes Add/Update

        [Test()]
        public void DeveAdicionarTipoDeCalculoSemErro()
        {
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            // It.IsAny matches any parameter and type, so the stub answers whatever the service
            // passes; the result carries a one-row table of zeros, which these tests expect to
            // pass the service's checks.
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // Passing means Add completed against the stubbed repository; nothing here verifies
            // which repository calls were made.
            Assert.DoesNotThrow(() => sut.Add(tipoDeCalculo));
        }
        
        [Test()]
        public void DeveAtualizarTipoDeCalculoSemErro()
        {
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // Same stub as the Add test; Update is only expected not to throw.
            Assert.DoesNotThrow(() => sut.Update(tipoDeCalculo));
        }

        #endregion

        #region Testes Remove

        [Test()]
        public void DeveRemoverTipoDeCalculoSemErro()
        {
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            // The setup matches only the ID value the helper's object carries; returning false
            // means no contract line uses this type, so Remove should go ahead.
            _calcTypeRepositoryMock.Setup(c => c.ExistContractLineWithCalculationQuery(tipoDeCalculo.ID)).Returns(false);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.DoesNotThrow(() => sut.Remove(tipoDeCalculo));
        }

        [Test()]
        public void DeveRetornarErroAoRemoverTipoDeCalculoVinculadoAoContrato()
        {
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            // Returning true reports a linked contract line, which Remove is expected to turn into
            // an exception.
            _calcTypeRepositoryMock.Setup(c => c.ExistContractLineWithCalculationQuery(tipoDeCalculo.ID)).Returns(true);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.Remove(tipoDeCalculo), $"O tipo de cálculo [{tipoDeCalculo.Description}] já está vinculado a um item/linha de contrato.");
        }
        #endregion

        #region Testes TestQuery

        [Test()]
        public void NaoDeveGerarErroAoExecutarTesteDeConsulta()
        {
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // TestQuery gets the same one-row zero result as the ExecuteQuery tests, so it should
            // find both columns and a row.
            Assert.DoesNotThrow(() => sut.TestQuery(tipoDeCalculo));
        }

        #endregion

        #region Testes ValidQueryRows

        [Test()]
        public void NaoDeveRetornarErroAoValidarLinhasDaConsulta()
        {
            var descricao = "teste";
            // The helper's table has both decimal columns and one row, the shape ValidQueryRows is
            // expected to accept; no repository stub is needed since the table is passed in
            // directly.
            var tabela = _calcTypeHelper.CriaTabelaValida();
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.DoesNotThrow(() => sut.ValidQueryRows(tabela, descricao));
        }

        [Test()]
        public void DeveRetornarErroSeConsultaNaoRetornarLinha()
        {
            var descricao = "teste";
            // Both columns are present but no row is added, so only the empty-result rule can
            // fire.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // ValidQueryRows takes the table and description directly, so the repository mock is
            // only there to construct the service.
            Assert.Throws<Exception>(() => sut.ValidQueryRows(tabela, descricao), $"A consulta [{descricao}] não retornou resultado.");
        }

        [Test()]
        public void DeveRetornarErroSeLinhaDaConsultaNaoTiverColunaValorBase()
        {
            var descricao = "teste";
            // Only the Total column is added; the absence of the base-value column is the
            // condition under test.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ValidQueryRows(tabela, descricao), $"Não foi encontrada a coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue}] no retorno da consulta [{descricao}]");
        }

        [Test()]
        public void DeveRetornarErroSeLinhaDaConsultaNaoTiverColunaTotal()
        {
            var descricao = "teste";
            // Mirror of the previous test: only the base-value column is added, leaving Total
            // missing.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ValidQueryRows(tabela, descricao), $"Não foi encontrada a coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.Total}] no retorno da consulta [{descricao}]");
        }

        [Test()]
        public void DeveRetornarErroSeConsultaRetornarNula()
        {
            var descricao = "teste";
            // Columns are present and no rows are added, the same table shape as the no-row test
            // above.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ValidQueryRows(tabela, descricao), $"A consulta [{descricao}] não retornou resultado.");
        }

        #endregion

        #region Testes ExecuteQuery

        [Test()]
        public void NaoDeveGerarErroAoExecutarConsulta()
        {
            // The parameter object is default-constructed; its contents don't matter because the
            // stub accepts any argument.
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // With the helper's inputs and a one-row zero table returned by the stub, ExecuteQuery
            // should finish without throwing.
            Assert.DoesNotThrow(() => sut.ExecuteQuery(parametro, tipoDeCalculo));
        }

        [Test()]
        public void DeveGerarErroSeConsultaRetornarNull()
        {
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            // Each helper call returns a new result, so nulling its table here affects only this
            // test; the stub then hands the service a result with no table.
            resultado.Table = null;
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ExecuteQuery(parametro, tipoDeCalculo), $"Consulta [{tipoDeCalculo.Description}] inválida.");
        }
        
        [Test()]
        public void DeveGerarErroSeConsultaRetornarSemColunaTotal()
        {
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            // Removes Total from the helper's table, which still keeps its one row and the
            // base-value column, so the missing column is the only defect.
            resultado.Table.Columns.Remove(DI.CalculationTypeQueryColumn.QueryResultColumns.Total);
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ExecuteQuery(parametro, tipoDeCalculo), $"Não foi encontrada a coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.Total}] no retorno da consulta [{tipoDeCalculo.Description}].");
        }

        [Test()]
        public void DeveGerarErroSeConsultaRetornarSemColunaValorBase()
        {
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            // Same as above, with the base-value column removed instead of Total.
            resultado.Table.Columns.Remove(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue);
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            Assert.Throws<Exception>(() => sut.ExecuteQuery(parametro, tipoDeCalculo), $"Não foi encontrada a coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue}] no retorno da consulta [{tipoDeCalculo.Description}].");
        }

        [Test()]
        public void DeveGerarErroSeConsultaRetornarColunaBaseValueComTipoInvalido()
        {
            // Builds the table by hand because the helper types both columns as decimal; here the
            // base-value column is a string while Total stays decimal, so only one column breaks
            // the numeric rule.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(string));
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
            var linha = tabela.NewRow();
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue] = string.Empty;
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.Total] = decimal.Zero;
            tabela.Rows.Add(linha);
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            // Swaps the hand-built table into the helper's result, replacing its decimal table.
            resultado.Table = tabela;
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // ExecuteQuery is expected to reject the string-typed column even though the table has
            // the required names and one row.
            Assert.Throws<Exception>(() => sut.ExecuteQuery(parametro, tipoDeCalculo), $"A coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue}] deve retornar valor numérico.");
        }

        [Test()]
        public void DeveGerarErroSeConsultaRetornarColunaTotalComTipoInvalido()
        {
            // Mirror of the previous test: Total is typed string, and the base-value column stays
            // decimal with a zero value.
            var tabela = new DataTable();
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
            tabela.Columns.Add(DI.CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(string));
            var linha = tabela.NewRow();
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.BaseValue] = decimal.Zero;
            linha[DI.CalculationTypeQueryColumn.QueryResultColumns.Total] = string.Empty;
            tabela.Rows.Add(linha);
            var parametro = _calcTypeHelper.CriaParametrosDaConsultaValidos();
            var tipoDeCalculo = _calcTypeHelper.CriaTipoDeCalculoValido();
            var resultado = _calcTypeHelper.CriaResultadoDaConsultaValido();
            resultado.Table = tabela;
            _calcTypeRepositoryMock.Setup(c => c.ExecuteQueryBy(It.IsAny<DI.CalculationTypeQueryColumn>(), It.IsAny<DI.CalculationType>())).Returns(resultado);
            var sut = new DI.Services.CalculationTypeService(_calcTypeRepositoryMock.Object);
            // Only the column type differs from a valid result, so the numeric check on Total is
            // what should throw.
            Assert.Throws<Exception>(() => sut.ExecuteQuery(parametro, tipoDeCalculo), $"A coluna [{DI.CalculationTypeQueryColumn.QueryResultColumns.Total}] deve retornar valor numérico.");
        }

        #endregion
    }
}
