/*
 * Checks how each of six calculation-type query exception classes builds its Message and
 * InnerException from each constructor overload. Each expected text comes from calling i18n on the
 * same template with the same arguments the exception receives. The tests therefore check which
 * template and which arguments are used, not any fixed wording. One shared inner exception goes to
 * every overload that accepts one.
 */
using System;
using ContractOne.Common.Localizations;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.CalculationTypes.Exceptions;

[TestFixture]
public class CalculationTypeQueryExceptionsTests
{
    /// <summary>
    /// This field is static and readonly, so every test shares one instance. That lets Is.SameAs
    /// prove the inner exception is kept by reference. Its message, "interna", is also what the
    /// execution exception is expected to append.
    /// </summary>
    private static readonly Exception Interna = new InvalidOperationException("interna");

    /// <summary>
    /// Usa a invalida.
    /// </summary>
    [Test]
    public void CalculationTypeQueryInvalidException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryInvalidException("Aluguel");
        // The integer overload fills placeholder {0} of the same template as the string overload,
        // here with 100.
        var porCodigo = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryInvalidException(100);
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryInvalidException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("Consulta [{0}] inválida.".i18n("Aluguel")), "padrao.Message");
        Assert.That(porCodigo.Message, Is.EqualTo("Consulta [{0}] inválida.".i18n(100)), "porCodigo.Message");
        Assert.That(comInterna.Message, Is.EqualTo("mensagem"), "comInterna.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    /// <summary>
    /// Usa a column not found.
    /// </summary>
    [Test]
    public void CalculationTypeQueryColumnNotFoundException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnNotFoundException("total", "Aluguel");
        // Here a single string is taken as the whole message, not as a column name. Only the
        // two-argument (column, query) overload formats the template.
        var simples = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnNotFoundException("mensagem");
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnNotFoundException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].".i18n("total", "Aluguel")), "padrao.Message");
        Assert.That(simples.Message, Is.EqualTo("mensagem"), "simples.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    /// <summary>
    /// Usa a column without value.
    /// </summary>
    [Test]
    public void CalculationTypeQueryColumnWithoutValueException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnWithoutValueException("total", "Aluguel");
        // These constructors mirror the column-not-found type: (column, query) formats the
        // template, one string is the message itself, and (message, inner) keeps the inner
        // exception.
        var simples = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnWithoutValueException("mensagem");
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnWithoutValueException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]".i18n("total", "Aluguel")), "padrao.Message");
        Assert.That(simples.Message, Is.EqualTo("mensagem"), "simples.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    /// <summary>
    /// Usa a column not numeric.
    /// </summary>
    [Test]
    public void CalculationTypeQueryColumnNotNumericException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnNotNumericException("total");
        // Unlike the column-not-found and column-without-value types, a single string here is the
        // column name. It is formatted into the template, as padrao shows. Here only the (message,
        // inner) overload takes its text verbatim.
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryColumnNotNumericException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("A coluna [{0}] deve retornar valor numérico.".i18n("total")), "padrao.Message");
        Assert.That(comInterna.Message, Is.EqualTo("mensagem"), "comInterna.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    /// <summary>
    /// Usa a query without result.
    /// </summary>
    [Test]
    public void CalculationTypeQueryWithoutResultException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryWithoutResultException("Aluguel");
        // A single string is the query name placed in {0}, while the (message, inner) overload
        // passes its message through unchanged.
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryWithoutResultException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("A consulta [{0}] não retornou resultado.".i18n("Aluguel")), "padrao.Message");
        Assert.That(comInterna.Message, Is.EqualTo("mensagem"), "comInterna.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    /// <summary>
    /// Usa a query execution.
    /// </summary>
    [Test]
    public void CalculationTypeQueryExecutionException_DeveMontarMensagens_QuandoConstruida()
    {
        // arrange
        var padrao = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryExecutionException(3, "Aluguel", Interna);
        var comInterna = new ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions.CalculationTypeQueryExecutionException("mensagem", Interna);

        // assert
        Assert.That(padrao.Message, Is.EqualTo("Ocorreu um erro ao tentar executar a consulta [{0}]-[{1}]. {2}Detalhes:".i18n(3, "Aluguel", Environment.NewLine) + "interna"), "padrao.Message");
        Assert.That(padrao.InnerException, Is.SameAs(Interna), "padrao.InnerException");
        // The two-argument form adds no inner-exception text, so its Message must equal "mensagem"
        // exactly.
        Assert.That(comInterna.Message, Is.EqualTo("mensagem"), "comInterna.Message");
    }
}
