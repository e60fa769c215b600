/*
 * Checks how CalculationType classifies integer codes. The static IsFromSystem(int) is expected to
 * accept each listed enum member, None included, and to reject 999. IsFromSystemAndNotNone is
 * expected to also reject None while still accepting other members. The instance IsFromSystem() is
 * exercised through the ID property, and one test checks that Query keeps an assigned string. Each
 * test builds its own input, so none depends on another's order or state.
 */
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Tests.Domain.Contracts.ContractLines;

[TestFixture]
public class CalculationTypeTests
{
    #region IsFromSystem(int)

    /// <summary>
    /// Every listed enum member, None included, must count as a system type. A new member
    /// added to the enum is not covered until it gets its own case here.
    /// </summary>
    [TestCase(CalculationTypeEnum.None)]
    [TestCase(CalculationTypeEnum.SpreadSheet)]
    [TestCase(CalculationTypeEnum.Report)]
    [TestCase(CalculationTypeEnum.Expression)]
    [TestCase(CalculationTypeEnum.ExpenseApportionment)]
    [TestCase(CalculationTypeEnum.MinimumValue)]
    [TestCase(CalculationTypeEnum.DistributionInvestor)]
    public void IsFromSystem_DeveRetornarVerdadeiro_QuandoTipoPertencerAoEnumDoSistema(
        CalculationTypeEnum tipo)
    {
        // The static overload takes an int, so each member is passed as its underlying numeric
        // value rather than as the enum.
        var codigo = (int)tipo;

        var resultado = CalculationType.IsFromSystem(codigo);

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void IsFromSystem_DeveRetornarFalso_QuandoTipoForCriadoPeloUsuario()
    {
        // The false expectation holds only while 999 is not the value of any member classified as
        // a system type.
        const int codigoDoUsuario = 999;

        var resultado = CalculationType.IsFromSystem(codigoDoUsuario);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void IsFromSystemAndNotNone_DeveRetornarFalso_QuandoTipoForNaoDefinido()
    {
        // The earlier IsFromSystem case for None expects true, so this test is what shows the
        // NotNone variant treats None differently.
        var codigo = (int)CalculationTypeEnum.None;

        var resultado = CalculationType.IsFromSystemAndNotNone(codigo);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void IsFromSystemAndNotNone_DeveRetornarVerdadeiro_QuandoTipoDoSistemaForDiferenteDeNaoDefinido()
    {
        // Expression stands in for all non-None members; the other members are not checked against
        // this overload.
        var codigo = (int)CalculationTypeEnum.Expression;

        var resultado = CalculationType.IsFromSystemAndNotNone(codigo);

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void IsFromSystemAndNotNone_DeveRetornarFalso_QuandoTipoForCriadoPeloUsuario()
    {
        const int codigoDoUsuario = 999;

        var resultado = CalculationType.IsFromSystemAndNotNone(codigoDoUsuario);

        Assert.That(resultado, Is.False);
    }

    #endregion

    #region Backing fields

    [Test]
    public void Query_DeveArmazenarOValorAtribuido_QuandoForDefinido()
    {
        var sut = new CalculationType();

        // Query is set after construction, so the test goes through the setter rather than an
        // object initializer.
        sut.Query = "SELECT 1";

        Assert.That(sut.Query, Is.EqualTo("SELECT 1"));
    }

    #endregion

    #region IsFromSystem (instancia)

    [Test]
    public void IsFromSystemDeInstancia_DeveRetornarVerdadeiro_QuandoIdPertencerAoEnumDoSistema()
    {
        // Description is filled but never asserted; this test and the next differ in meaning only
        // by ID.
        var tipo = new CalculationType { ID = (int)CalculationTypeEnum.SpreadSheet, Description = "Planilha" };

        var resultado = tipo.IsFromSystem();

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void IsFromSystemDeInstancia_DeveRetornarFalso_QuandoIdForCriadoPeloUsuario()
    {
        const int idDoUsuario = 999;
        // The same 999 as in the static tests, so the instance and static paths are checked
        // against one code.
        var tipo = new CalculationType { ID = idDoUsuario, Description = "Tipo do usuário" };

        var resultado = tipo.IsFromSystem();

        Assert.That(resultado, Is.False);
    }

    #endregion
}
