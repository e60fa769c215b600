/*
 * Exercises the static CustomQueryValidator in three stages. Validate screens the SQL text,
 * ValidateResult checks that the returned DataTable carries the contract-id column, and
 * GetContractIds pulls the ids out of that table. Text cases cover formatting, comments, empty
 * input, and non-SELECT or chained statements. Table cases are built by CreateResult with a single
 * ContractId column. Tests share only the constant strings and are otherwise independent.
 */
namespace ContractOne.Tests.DI.Settings.EmailManagers;

using System;
using System.Data;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.EmailManagers.Exceptions;
using ContractOne.DI.Settings.EmailManagers.Results;
using NUnit.Framework;

[TestFixture]
public class CustomQueryValidatorTests
{
    /// <summary>
    /// Aliases Id as ContractId, the column name later read from results.
    /// </summary>
    private const string VALID_QUERY = "SELECT C.Id AS ContractId FROM Contract C";
    private const string OTHER_COLUMN = "OtherColumn";

    [Test]
    public void DevePermitirScriptDeConsulta()
    {
        Assert.DoesNotThrow(() => CustomQueryValidator.Validate(VALID_QUERY));
    }

    /// <summary>
    /// A lowercase keyword, surrounding whitespace and one trailing semicolon must all pass, so the
    /// text has to be normalised before the statement type is checked.
    /// </summary>
    [Test]
    [TestCase("select C.Id AS ContractId FROM Contract C")]
    [TestCase("   SELECT C.Id AS ContractId FROM Contract C   ")]
    [TestCase("SELECT C.Id AS ContractId FROM Contract C;")]
    public void DevePermitirScriptDeConsultaIndependenteDeFormatacao(string customQuery)
    {
        Assert.DoesNotThrow(() => CustomQueryValidator.Validate(customQuery));
    }

    [Test]
    public void DevePermitirScriptDeConsultaComComentarios()
    {
        // A line comment and a block comment come before the SELECT. The validator is expected to
        // skip them before reading the first keyword.
        var customQuery = "-- retorna os contratos ativos\r\n" +
            "/* comentário */\r\n" +
            "SELECT C.Id AS ContractId FROM Contract C";

        Assert.DoesNotThrow(() => CustomQueryValidator.Validate(customQuery));
    }

    [Test]
    public void DevePermitirScriptComColunaQueContemPalavraReservada()
    {
        // CreateDate and UpdateUser contain CREATE and UPDATE as substrings, so passing here means
        // keywords must be matched as whole words, not by plain substring search.
        var customQuery = "SELECT C.Id AS ContractId, C.CreateDate, C.UpdateUser FROM Contract C";

        Assert.DoesNotThrow(() => CustomQueryValidator.Validate(customQuery));
    }

    /// <summary>
    /// Null, empty and whitespace-only input all raise EmptyCustomQueryException rather than
    /// InvalidCustomQueryException.
    /// </summary>
    [Test]
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void NaoDevePermitirScriptVazio(string customQuery)
    {
        Assert.Throws<EmptyCustomQueryException>(() => CustomQueryValidator.Validate(customQuery));
    }

    [Test]
    public void NaoDevePermitirScriptApenasComComentarios()
    {
        // Once the comment is removed nothing is left, so this counts as empty, not invalid.
        Assert.Throws<EmptyCustomQueryException>(() =>
            CustomQueryValidator.Validate("-- somente um comentário"));
    }

    /// <summary>
    /// Each case begins with a statement other than SELECT, and each must raise
    /// InvalidCustomQueryException.
    /// </summary>
    [Test]
    [TestCase("DELETE FROM Contract")]
    [TestCase("INSERT INTO Contract (Id) VALUES (1)")]
    [TestCase("UPDATE Contract SET Id = 1")]
    [TestCase("DROP TABLE Contract")]
    [TestCase("TRUNCATE TABLE Contract")]
    [TestCase("ALTER TABLE Contract ADD Teste INT")]
    [TestCase("CREATE TABLE Teste (Id INT)")]
    [TestCase("EXEC sp_help")]
    [TestCase("MERGE Contract AS C USING Contract AS D ON C.Id = D.Id")]
    [TestCase("GRANT SELECT ON Contract TO PUBLIC")]
    public void NaoDevePermitirComandosDiferentesDeSelect(string customQuery)
    {
        Assert.Throws<InvalidCustomQueryException>(() => CustomQueryValidator.Validate(customQuery));
    }

    /// <summary>
    /// These begin with SELECT but still write data. SELECT ... INTO creates a table, and a
    /// semicolon followed by more text chains a second command. A single trailing semicolon with
    /// nothing after it is allowed above.
    /// </summary>
    [Test]
    [TestCase("SELECT C.Id AS ContractId INTO #Temp FROM Contract C")]
    [TestCase("SELECT C.Id AS ContractId FROM Contract C; DELETE FROM Contract")]
    [TestCase("SELECT C.Id AS ContractId FROM Contract C; DROP TABLE Contract;")]
    public void NaoDevePermitirComandosAdicionaisAposOSelect(string customQuery)
    {
        Assert.Throws<InvalidCustomQueryException>(() => CustomQueryValidator.Validate(customQuery));
    }

    [Test]
    public void NaoDevePermitirComandoEscondidoEmComentario()
    {
        // The SELECT sits inside a block comment, so comments have to be stripped before the
        // statement type is read, or the real DELETE would pass as a query.
        var customQuery = "/* SELECT */ DELETE FROM Contract";

        Assert.Throws<InvalidCustomQueryException>(() => CustomQueryValidator.Validate(customQuery));
    }

    [Test]
    public void DeveValidarResultadoComONumeroDoContrato()
    {
        // With no arguments CreateResult gives a table with the ContractId column but no rows, and
        // the column alone satisfies ValidateResult.
        var result = CreateResult();

        Assert.DoesNotThrow(() => CustomQueryValidator.ValidateResult(result));
    }

    [Test]
    public void NaoDeveValidarResultadoSemONumeroDoContrato()
    {
        var result = new DataTable();
        result.Columns.Add(OTHER_COLUMN, typeof(int));

        // No rows are needed here; the missing ContractId column is what triggers the exception.
        Assert.Throws<CustomQueryWithoutContractException>(() => CustomQueryValidator.ValidateResult(result));
    }

    [Test]
    public void NaoDeveValidarResultadoInexistente()
    {
        // A null table raises the same exception as a table without the column.
        Assert.Throws<CustomQueryWithoutContractException>(() => CustomQueryValidator.ValidateResult(null));
    }

    [Test]
    public void DeveRetornarOsContratosDoResultado()
    {
        var result = CreateResult(1, 2, 3);

        Assert.That(CustomQueryValidator.GetContractIds(result), Is.EqualTo(new[] { 1, 2, 3 }));
    }

    [Test]
    public void DeveRetornarListaVaziaQuandoNaoHouverContratos()
    {
        var result = CreateResult();

        Assert.That(CustomQueryValidator.GetContractIds(result), Is.Empty);
    }

    [Test]
    public void DeveDesconsiderarContratosRepetidos()
    {
        // Duplicates are dropped and first-seen order is kept: 1, 2, 1, 2 yields 1, 2.
        var result = CreateResult(1, 2, 1, 2);

        Assert.That(CustomQueryValidator.GetContractIds(result), Is.EqualTo(new[] { 1, 2 }));
    }

    [Test]
    public void DeveDesconsiderarContratosInvalidos()
    {
        // Added to the empty int column: 0, -1 and DBNull are discarded and only 7 is kept, so an
        // id must be non-null and greater than zero.
        var result = CreateResult();
        result.Rows.Add(0);
        result.Rows.Add(-1);
        result.Rows.Add(DBNull.Value);
        result.Rows.Add(7);

        Assert.That(CustomQueryValidator.GetContractIds(result), Is.EqualTo(new[] { 7 }));
    }

    [Test]
    public void DeveRetornarOsContratosQuandoONumeroForTexto()
    {
        var result = new DataTable();
        // With a string column, "10" is parsed to 10 and the unparsable "abc" is skipped instead
        // of throwing.
        result.Columns.Add(EmailManagerContractResult.FieldsName.ContractId, typeof(string));
        result.Rows.Add("10");
        result.Rows.Add("abc");

        Assert.That(CustomQueryValidator.GetContractIds(result), Is.EqualTo(new[] { 10 }));
    }

    /// <summary>
    /// Builds one int column named by EmailManagerContractResult.FieldsName.ContractId and adds one
    /// row per id, in argument order.
    /// </summary>
    private DataTable CreateResult(params int[] contractIds)
    {
        var result = new DataTable();
        result.Columns.Add(EmailManagerContractResult.FieldsName.ContractId, typeof(int));

        foreach (var contractId in contractIds)
            result.Rows.Add(contractId);

        return result;
    }
}
