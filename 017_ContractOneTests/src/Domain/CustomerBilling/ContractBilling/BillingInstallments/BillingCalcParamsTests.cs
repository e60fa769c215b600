/*
 * NUnit tests for BillingCalcParams. GetEffectiveDate returns the document date when
 * UseDatesFromBillCalc is on and the server date when it is off. ValidateCalculationDocDates and
 * ValidCalculationTaxDate treat DateTime.MinValue as a missing date and throw a plain Exception
 * with a localized message. The nested builder fills the flag, branch id, server date and tax
 * models. Instances come from BillingCalcParamsHelper, and expected messages go through i18n(), so
 * the assertions compare against translated text rather than the raw Portuguese key.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.Helpers;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

/// <summary>
/// NUnit builds a single instance of this fixture by default, so every test reuses the same helper
/// object.
/// </summary>
[TestFixture]
public class BillingCalcParamsTests
{
    /// <summary>
    /// Factory for ready-made BillingCalcParams: either with calculation dates set, or a plain
    /// valid instance.
    /// </summary>
    BillingCalcParamsHelper _helper;
    
    public BillingCalcParamsTests()
    {
        // The helper is built in the constructor, not in SetUp, which is why it is shared by every
        // test in this fixture.
        _helper = new BillingCalcParamsHelper();
    }
    
    // =========================================================================
    // GetEffectiveDate — UseDatesFromBillCalc com datas de cálculo
    // =========================================================================

    [Test]
    public void GetEffectiveDate_DeveRetornarDataDoCalculoQuandoUsarDatasDeCalculo()
    {
        // Arrange
        var dataDocumento = new DateTime(2025, 6, 15);
        // The server date (1 June), the launch date (10 June) and the document date (15 June) are
        // all different. Getting 15 June back shows that the document date was chosen and not one
        // of the other two.
        var dataServidor = new DateTime(2025, 6, 1);
        // Parameters here are passed by position, while other tests pass them by name, so check
        // the helper's parameter order before you reorder these arguments.
        var sut = _helper.CriaParamsComDatasDeCalculo(new DateTime(2025, 6, 10), dataDocumento, dataServidor);

        // Act
        var resultado = sut.GetEffectiveDate(dataServidor);

        // Assert
        Assert.That(resultado, Is.EqualTo(dataDocumento));
    }

    /// <summary>
    /// The valid instance is expected to have UseDatesFromBillCalc off, so the server date passed
    /// in must come back unchanged.
    /// </summary>
    [Test]
    public void GetEffectiveDate_DeveRetornarDataDoServidorQuandoNaoUsarDatasDeCalculo()
    {
        // Arrange
        var dataServidor = new DateTime(2025, 6, 1);
        // Same instance the validation tests use for the "flag off" case, where neither validator
        // checks any date.
        var sut = _helper.CriaParamsValido();

        // Act
        var resultado = sut.GetEffectiveDate(dataServidor);

        // Assert
        Assert.That(resultado, Is.EqualTo(dataServidor));
    }

    // =========================================================================
    // ValidateCalculationDocDates
    // =========================================================================

    [Test]
    public void ValidateCalculationDocDates_NaoDeveGerarErroQuandoNaoUsarDatasDeCalculo()
    {
        // Arrange
        var sut = _helper.CriaParamsValido();

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidateCalculationDocDates());
    }

    /// <summary>
    /// DateTime.MinValue stands for "not informed". The launch date is the one left empty, so the
    /// launch-date message is expected.
    /// </summary>
    [Test]
    public void ValidateCalculationDocDates_DeveLancarExcecaoQuandoDataDeLancamentoNaoInformada()
    {
        // Arrange
        var sut = _helper.CriaParamsComDatasDeCalculo(
            dataLancamento: DateTime.MinValue,
            dataServidor: DateTime.Today,
            dataDocumento: DateTime.Today);

        // Act
        var excecao = Assert.Throws<Exception>(() => sut.ValidateCalculationDocDates());

        // Assert
        Assert.That(excecao.Message, Is.EqualTo("Data de lançamento não informada".i18n()));
    }

    /// <summary>
    /// Only the document date is empty here, so its message must come out even though the launch
    /// date is filled.
    /// </summary>
    [Test]
    public void ValidateCalculationDocDates_DeveLancarExcecaoQuandoDataDoDocumentoNaoInformada()
    {
        // Arrange
        var sut = _helper.CriaParamsComDatasDeCalculo(
            dataLancamento: DateTime.Today,
            dataDocumento: DateTime.MinValue,
            dataServidor: DateTime.Today);

        // Act
        var excecao = Assert.Throws<Exception>(() => sut.ValidateCalculationDocDates());

        // Assert
        Assert.That(excecao.Message, Is.EqualTo("Data do documento não informada".i18n()));
    }

    /// <summary>
    /// All three dates equal today, which counts as informed. The check is only against MinValue,
    /// with no order required between the dates.
    /// </summary>
    [Test]
    public void ValidateCalculationDocDates_NaoDeveGerarErroComDatasValidas()
    {
        // Arrange
        var sut = _helper.CriaParamsComDatasDeCalculo(
            dataLancamento: DateTime.Today,
            dataDocumento: DateTime.Today,
            dataServidor: DateTime.Today);

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidateCalculationDocDates());
    }

    // =========================================================================
    // ValidCalculationTaxDate
    // =========================================================================

    [Test]
    public void ValidCalculationTaxDate_NaoDeveGerarErroQuandoNaoUsarDatasDeCalculo()
    {
        // Arrange
        var sut = _helper.CriaParamsValido();

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidCalculationTaxDate());
    }

    /// <summary>
    /// The tax-date validator checks the document date, so an empty document date produces the
    /// document-date message.
    /// </summary>
    [Test]
    public void ValidCalculationTaxDate_DeveLancarExcecaoQuandoDataDoDocumentoNaoInformada()
    {
        // Arrange
        var sut = _helper.CriaParamsComDatasDeCalculo(
            dataLancamento: DateTime.Today,
            dataDocumento: DateTime.MinValue,
            dataServidor: DateTime.Today);

        // Act
        var excecao = Assert.Throws<Exception>(() => sut.ValidCalculationTaxDate());

        // Assert
        Assert.That(excecao.Message, Is.EqualTo("Data do documento não informada".i18n()));
    }

    /// <summary>
    /// The launch date is filled here too, so this case does not show whether the tax validator
    /// looks at it.
    /// </summary>
    [Test]
    public void ValidCalculationTaxDate_NaoDeveGerarErroComDataDoDocumentoValida()
    {
        // Arrange
        var sut = _helper.CriaParamsComDatasDeCalculo(
            dataLancamento: DateTime.Today,
            dataDocumento: DateTime.Today,
            dataServidor: DateTime.Today);

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidCalculationTaxDate());
    }

    // =========================================================================
    // Builder
    // =========================================================================

    [Test]
    public void Builder_DeveRetornarInstanciaComUseDatesFromBillCalcFalseporPadrao()
    {
        // Act
        var resultado = new BillingCalcParams.BillingCalcParamsBuilder().Build();

        // Assert
        Assert.That(resultado.UseDatesFromBillCalc, Is.False);
    }

    /// <summary>
    /// SetDatesFromBillCalc returns the builder, which lets the calls be chained before Build.
    /// </summary>
    [Test]
    public void Builder_DeveConfigurarUseDatesFromBillCalcComoVerdadeiro()
    {
        // Act
        var resultado = new BillingCalcParams.BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(true)
            .Build();

        // Assert
        Assert.That(resultado.UseDatesFromBillCalc, Is.True);
    }

    /// <summary>
    /// The branch id given to SetBplId must come back unchanged on the built instance.
    /// </summary>
    [Test]
    public void Builder_DeveConfigurarBplId()
    {
        // Act
        var resultado = new BillingCalcParams.BillingCalcParamsBuilder()
            .SetBplId(5)
            .Build();

        // Assert
        Assert.That(resultado.BplId, Is.EqualTo(5));
    }

    /// <summary>
    /// The built instance must keep the exact server date that was set.
    /// </summary>
    [Test]
    public void Builder_DeveConfigurarDataDoServidor()
    {
        // Arrange
        var dataServidor = new DateTime(2025, 1, 15);

        // Act
        var resultado = new BillingCalcParams.BillingCalcParamsBuilder()
            .SetServerDate(dataServidor)
            .Build();

        // Assert
        Assert.That(resultado.ServerDate, Is.EqualTo(dataServidor));
    }

    /// <summary>
    /// The purchase and sales tax models use separate setters and separate properties, so mixing
    /// them up would fail one of the two assertions.
    /// </summary>
    [Test]
    public void Builder_DeveConfigurarModelosDeImposto_QuandoModelosForemInformados()
    {
        // Arrange
        var modeloCompra = new ContractOne.Domain.Settings.TaxModelUsers.PurchaseTaxModelUser();
        // Sales tax model, of a different type from the purchase model above.
        var modeloVenda = new ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser();

        // Act
        var resultado = new BillingCalcParams.BillingCalcParamsBuilder()
            .SetPurchaseTaxModelUser(modeloCompra)
            .SetTaxModelUser(modeloVenda)
            .Build();

        // Assert
        Assert.That(resultado.PurchaseTaxModelUser, Is.SameAs(modeloCompra));
        // Is.SameAs checks reference identity, so the builder must keep the very instances it was
        // given and not copies.
        Assert.That(resultado.TaxModelUser, Is.SameAs(modeloVenda));
    }

    /// <summary>
    /// With the flag on but no dates, asking for the effective date must fail with the
    /// document-date message, because the document date is required before it is returned.
    /// </summary>
    [Test]
    public void GetEffectiveDate_DeveLancarExcecao_QuandoUsarDatasDeCalculoSemDataDoDocumento()
    {
        // Arrange
        var sut = _helper.CriaParamsComUsarDatasDeCalculoSemDatas();

        // Act
        var excecao = Assert.Throws<Exception>(() => sut.GetEffectiveDate(DateTime.Today));

        // Assert
        Assert.That(excecao!.Message, Is.EqualTo("Data do documento não informada".i18n()));
    }
}
