/*
 * Unit tests pin down how CalculationTypeQueryService loads a calculation type and runs its SQL,
 * with the repository replaced by a Moq mock so no database is touched. Each test sets what the
 * mock's Get or ExecuteQuery returns or throws, calls the service, and checks either the result or
 * the exception type and its localized message. The ExecuteQuery tests cover filling the
 * parameters into the query text and reading the first row. They also cover each failure: a
 * repository exception, a null table, a missing column, a non-numeric column, no rows and a null
 * value.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions;
using Moq;
using NUnit.Framework;
using System;
using System.Data;
using System.Data.Common;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.CalculationTypes;

[TestFixture]
public class CalculationTypeQueryServiceTests
{
    /// <summary>
    /// Shared fixture data; Consulta holds the three @-placeholders that ExecuteQuery is expected
    /// to replace with values from CriaParametros.
    /// </summary>
    private const int TipoCalculoId = 100;
    private const string Descricao = "Aluguel variável";
    private const string Consulta = @"SELECT total, base_value FROM X WHERE C = @contract_id AND L = @contract_line_id AND D = @due_date";

    private Mock<ICalculationTypeRepository> _repositoryMock;
    private CalculationTypeQueryService _sut;

    /// <summary>
    /// NUnit reuses one fixture instance for all tests, so a fresh mock and service are built
    /// before each test to keep setups and callbacks from one test out of the next.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _repositoryMock = new Mock<ICalculationTypeRepository>();
        _sut = new CalculationTypeQueryService(_repositoryMock.Object);
    }

    private static CalculationType CriaTipoCalculo() => new() { ID = TipoCalculoId, Description = Descricao, Query = Consulta };

    /// <summary>
    /// Only ContractId, ContractLineId and DueDate appear in Consulta; the reference dates are set,
    /// but the expected query text shows no trace of them.
    /// </summary>
    private static CalculationTypeQueryColumn CriaParametros() => new()
    {
        ContractId = 5,
        ContractLineId = 9,
        DueDate = new DateTime(2026, 8, 10),
        InitialReferenceDate = new DateTime(2026, 7, 1),
        FinalReferenceDate = new DateTime(2026, 7, 31)
    };

    /// <summary>
    /// Builds the table the mock returns, adding the base column before the total column, so each
    /// row array is read as {base, total}. With no rows passed, the table has both columns but is
    /// empty.
    /// </summary>
    private static DataTable CriaTabela(Type tipoBase, Type tipoTotal, params object[][] linhas)
    {
        DataTable tabela = new();
        tabela.Columns.Add(CalculationTypeQueryColumn.QueryResultColumns.BaseValue, tipoBase);
        tabela.Columns.Add(CalculationTypeQueryColumn.QueryResultColumns.Total, tipoTotal);
        foreach (object[] linha in linhas)
            tabela.Rows.Add(linha);
        return tabela;
    }

    [Test]
    public void Get_DeveRetornarTipoCalculo_QuandoRepositorioEncontrar()
    {
        CalculationType tipoCalculo = CriaTipoCalculo();
        _repositoryMock.Setup(r => r.Get(TipoCalculoId)).Returns(tipoCalculo);

        CalculationType result = _sut.Get(TipoCalculoId);

        // SameAs checks that the service hands back the repository's own instance.
        Assert.That(result, Is.SameAs(tipoCalculo));
    }

    [Test]
    public void Get_DeveLancarCalculationTypeQueryInvalidException_QuandoTipoCalculoNaoExistir()
    {
        // A null calculation type must surface as CalculationTypeQueryInvalidException whose
        // message is formatted with the id; the null-table case in ExecuteQuery formats the same
        // text with the description instead.
        _repositoryMock.Setup(r => r.Get(TipoCalculoId)).Returns((CalculationType)null);

        CalculationTypeQueryInvalidException ex = Assert.Throws<CalculationTypeQueryInvalidException>(() => _sut.Get(TipoCalculoId));

        Assert.That(ex.Message, Is.EqualTo("Consulta [{0}] inválida.".i18n(TipoCalculoId)));
    }

    /// <summary>
    /// Runs once per numeric column type, so reading the values must accept each of these types and
    /// yield decimals.
    /// </summary>
    [TestCase(typeof(decimal)), TestCase(typeof(int)), TestCase(typeof(long)), TestCase(typeof(short)), TestCase(typeof(double)), TestCase(typeof(float))]
    public void ExecuteQuery_DeveRetornarValoresDaPrimeiraLinha_QuandoColunasForemNumericas(Type tipoNumerico)
    {
        // Two rows are given, 10 and 25 in the first and 1 and 2 in the second; the expected 10m
        // and 25m show that only the first row is read.
        DataTable tabela = CriaTabela(tipoNumerico, tipoNumerico,
            new object[] { Convert.ChangeType(10, tipoNumerico), Convert.ChangeType(25, tipoNumerico) },
            new object[] { Convert.ChangeType(1, tipoNumerico), Convert.ChangeType(2, tipoNumerico) });

        // The callback captures the SQL actually passed to the repository so it can be compared
        // with QueryFinal.
        string consultaExecutada = null;
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>()))
            .Callback<string>(q => consultaExecutada = q)
            .Returns(tabela);

        CalculationTypeQueryResult result = _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo());

        // With ContractId 5 and ContractLineId 9, @contract_id and @contract_line_id become bare
        // numbers, while @due_date becomes a quoted yyyy-MM-dd literal.
        const string consultaEsperada = @"SELECT total, base_value FROM X WHERE C = 5 AND L = 9 AND D = '2026-08-10'";
        Assert.That(consultaExecutada, Is.EqualTo(consultaEsperada));
        Assert.That(result.QueryFinal, Is.EqualTo(consultaEsperada));
        Assert.That(result.BaseValue, Is.EqualTo(10m));
        Assert.That(result.Total, Is.EqualTo(25m));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryExecutionException_QuandoBancoRecusarConsulta()
    {
        // DbException is abstract, so the private subclass at the end of the fixture supplies a
        // concrete instance to throw.
        FalhaDeBancoException falha = new("sintaxe inválida");
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Throws(falha);

        CalculationTypeQueryExecutionException ex = Assert.Throws<CalculationTypeQueryExecutionException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        // The expected message is the localized prefix built from id, description and a newline,
        // followed directly by the database error text.
        Assert.That(ex.Message, Is.EqualTo(
            "Ocorreu um erro ao tentar executar a consulta [{0}]-[{1}]. {2}Detalhes:".i18n(TipoCalculoId, Descricao, Environment.NewLine) + "sintaxe inválida"));
        // The repository's exception must be kept as InnerException, as the very same instance.
        Assert.That(ex.InnerException, Is.SameAs(falha));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryInvalidException_QuandoConsultaNaoRetornarTabela()
    {
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Returns((DataTable)null);

        CalculationTypeQueryInvalidException ex = Assert.Throws<CalculationTypeQueryInvalidException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo("Consulta [{0}] inválida.".i18n(Descricao)));
    }

    /// <summary>
    /// Each required column is checked on its own; the message names the missing column and the
    /// calculation type's description.
    /// </summary>
    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryColumnNotFoundException_QuandoFaltarColunaBase()
    {
        DataTable tabela = new();
        tabela.Columns.Add(CalculationTypeQueryColumn.QueryResultColumns.Total, typeof(decimal));
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Returns(tabela);

        CalculationTypeQueryColumnNotFoundException ex = Assert.Throws<CalculationTypeQueryColumnNotFoundException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo(
            "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].".i18n(CalculationTypeQueryColumn.QueryResultColumns.BaseValue, Descricao)));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryColumnNotFoundException_QuandoFaltarColunaTotal()
    {
        DataTable tabela = new();
        tabela.Columns.Add(CalculationTypeQueryColumn.QueryResultColumns.BaseValue, typeof(decimal));
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Returns(tabela);

        CalculationTypeQueryColumnNotFoundException ex = Assert.Throws<CalculationTypeQueryColumnNotFoundException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo(
            "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].".i18n(CalculationTypeQueryColumn.QueryResultColumns.Total, Descricao)));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryColumnNotNumericException_QuandoColunaForTexto()
    {
        // The base column is string-typed and holds "10", which would parse as a number, yet the
        // exception is still expected, so the check rests on the column's type rather than on the
        // value.
        DataTable tabela = CriaTabela(typeof(string), typeof(decimal), new object[] { "10", 25m });
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Returns(tabela);

        CalculationTypeQueryColumnNotNumericException ex = Assert.Throws<CalculationTypeQueryColumnNotNumericException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        // Only the base column is named here, since the total column is decimal and passes.
        Assert.That(ex.Message, Is.EqualTo(
            "A coluna [{0}] deve retornar valor numérico.".i18n(CalculationTypeQueryColumn.QueryResultColumns.BaseValue)));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryWithoutResultException_QuandoConsultaNaoRetornarLinhas()
    {
        // No row arrays are passed, so the table has both columns and zero rows.
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>())).Returns(CriaTabela(typeof(decimal), typeof(decimal)));

        CalculationTypeQueryWithoutResultException ex = Assert.Throws<CalculationTypeQueryWithoutResultException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo("A consulta [{0}] não retornou resultado.".i18n(Descricao)));
    }

    /// <summary>
    /// A DBNull in either column of the first row must raise
    /// CalculationTypeQueryColumnWithoutValueException naming that column and the description.
    /// </summary>
    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryColumnWithoutValueException_QuandoValorBaseForNulo()
    {
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>()))
            .Returns(CriaTabela(typeof(decimal), typeof(decimal), new object[] { DBNull.Value, 25m }));

        CalculationTypeQueryColumnWithoutValueException ex = Assert.Throws<CalculationTypeQueryColumnWithoutValueException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo(
            "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]".i18n(CalculationTypeQueryColumn.QueryResultColumns.BaseValue, Descricao)));
    }

    [Test]
    public void ExecuteQuery_DeveLancarCalculationTypeQueryColumnWithoutValueException_QuandoTotalForNulo()
    {
        _repositoryMock.Setup(r => r.ExecuteQuery(It.IsAny<string>()))
            .Returns(CriaTabela(typeof(decimal), typeof(decimal), new object[] { 10m, DBNull.Value }));

        CalculationTypeQueryColumnWithoutValueException ex = Assert.Throws<CalculationTypeQueryColumnWithoutValueException>(() => _sut.ExecuteQuery(CriaParametros(), CriaTipoCalculo()));

        Assert.That(ex.Message, Is.EqualTo(
            "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]".i18n(CalculationTypeQueryColumn.QueryResultColumns.Total, Descricao)));
    }

    /// <summary>
    /// Minimal concrete DbException carrying only a message, used to make the mocked repository
    /// reject a query.
    /// </summary>
    private sealed class FalhaDeBancoException : DbException
    {
        public FalhaDeBancoException(string message) : base(message) { }
    }
}
