/*
 * Checks that each custom-script exception of the contract email manager builds its message from
 * localized text and can be caught as an Exception. Each expected message is produced by calling
 * i18n on the literal text with the same arguments, so the assertion compares localized output to
 * localized output whatever the active language. CustomQueryExecutionException is also checked for
 * keeping the wrapped error as InnerException, and for accepting a null one.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.EmailManagers.Exceptions;
using ContractOne.DI.Settings.EmailManagers.Results;

using NUnit.Framework;

namespace ContractOne.Tests.DI.Settings.EmailManagers;

/// <summary>
/// Testa as exceções de script personalizado do gestor de contratos.
/// 
/// São exceções simples, sem lógica nenhuma: a única coisa que importa é que
/// cada uma monte a mensagem com os textos de ".lang" corretos. Por isso os
/// testes conferem a mensagem contra os mesmos termos usados pelo código.
/// </summary>
[TestFixture]
public class CustomQueryExceptionsTests
{
    /// <summary>
    /// Shared inner-error text: the execution-failure tests expect it to fill the {0} detail of the
    /// outer message, and the InnerException test reuses it.
    /// </summary>
    private const string INNER_MESSAGE = "Invalid object name 'Contract'.";

    #region - Script não informado -

    [Test]
    public void DeveMontarMensagemPadraoDoScriptNaoInformado()
    {
        var sut = new EmptyCustomQueryException();

        Assert.That(sut.Message,
                    Is.EqualTo("Script personalizado não informado.".i18n()));
    }

    [Test]
    public void DeveHerdarDeExceptionNoScriptNaoInformado()
    {
        var sut = new EmptyCustomQueryException();

        Assert.That(sut, Is.InstanceOf<Exception>());
    }

    #endregion

    #region - Script inválido -

    [Test]
    public void DeveMontarMensagemPadraoDoScriptInvalido()
    {
        var sut = new InvalidCustomQueryException();

        Assert.That(sut.Message,
                    Is.EqualTo("Somente é permitido o comando SELECT no script personalizado.".i18n()));
    }

    [Test]
    public void DeveHerdarDeExceptionNoScriptInvalido()
    {
        var sut = new InvalidCustomQueryException();

        Assert.That(sut, Is.InstanceOf<Exception>());
    }

    #endregion

    #region - Script sem o número do contrato -

    [Test]
    public void DeveMontarMensagemPadraoDoScriptSemONumeroDoContrato()
    {
        var sut = new CustomQueryWithoutContractException();

        // The placeholder is filled with EmailManagerContractResult.FieldsName.ContractId, so
        // renaming that column name also changes the expected message.
        Assert.That(sut.Message,
                    Is.EqualTo("O script personalizado deve retornar a coluna [{0}] com o número do contrato."
                .i18n(EmailManagerContractResult.FieldsName.ContractId)));
    }

    [Test]
    public void DeveHerdarDeExceptionNoScriptSemONumeroDoContrato()
    {
        var sut = new CustomQueryWithoutContractException();

        Assert.That(sut, Is.InstanceOf<Exception>());
    }

    #endregion

    #region - Falha na execução do script -

    [Test]
    public void DeveMontarMensagemPadraoDaFalhaDeExecucaoDoScript()
    {
        var sut = new CustomQueryExecutionException(
            new Exception(INNER_MESSAGE));

        // Expects the inner exception's Message to fill {0}, so the detail here reads Invalid
        // object name 'Contract'.
        Assert.That(sut.Message,
                    Is.EqualTo("Ocorreu um erro ao executar o script personalizado. Detalhes: {0}".i18n(INNER_MESSAGE)));
    }

    [Test]
    public void DeveManterAExcecaoOriginalDaFalhaDeExecucaoDoScript()
    {
        var innerException = new Exception(INNER_MESSAGE);

        var sut = new CustomQueryExecutionException(innerException);

        // SameAs checks reference identity, so storing a copy or a different wrapper as
        // InnerException would fail.
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }

    [Test]
    public void DeveMontarMensagemPadraoDaFalhaDeExecucaoSemExcecaoOriginal()
    {
        // Passing null must not throw in the constructor; the detail placeholder is then expected
        // to be filled with an empty string and InnerException to stay null.
        var sut = new CustomQueryExecutionException(null);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message,
                        Is.EqualTo("Ocorreu um erro ao executar o script personalizado. Detalhes: {0}".i18n(string.Empty)));
            Assert.That(sut.InnerException, Is.Null);
        });
    }

    [Test]
    public void DeveHerdarDeExceptionNaFalhaDeExecucaoDoScript()
    {
        var sut = new CustomQueryExecutionException(
            new Exception(INNER_MESSAGE));

        Assert.That(sut, Is.InstanceOf<Exception>());
    }

    #endregion
}
