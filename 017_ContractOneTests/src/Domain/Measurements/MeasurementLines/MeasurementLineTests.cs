/*
 * Exercises the MeasurementLine entity with NUnit. The tests cover its validation rules, the
 * arithmetic that turns a measured value into totals and quantities, and the refresh steps that
 * recompute totals, retention and taxes. They also cover the boolean helpers over its enum-backed
 * fields. Each test builds its own instance, either from CriaLinhaValida or from an object
 * initializer holding only the fields the method under test reads, so tests share no state. The
 * enum tests check that each ...Enum property and its numeric column stay in step in both
 * directions, and the last tests read LinqToDB mapping attributes through reflection. Decimal
 * results are compared exactly, so the expected values encode the six-decimal rounding that
 * appears wherever a division leaves a long fraction.
 */
using System;
using System.Reflection;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.UserFieldsDoc;
using MeasurementLineSourceEnum = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSourceEnum;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines;

/// <summary>
/// Tests are grouped by the MeasurementLine member they exercise, and their names follow the
/// pattern Method_Expectation_Condition. The static helper below is the only code the tests share,
/// and it returns a new line on every call, so one test's changes never reach another.
/// </summary>
[TestFixture]
public class MeasurementLineTests
{
    // ---------------------------------------------------------------
    // Helper — linha com todos os campos obrigatórios preenchidos
    // ---------------------------------------------------------------
    private static MeasurementLine CriaLinhaValida()
    {
        // Sets every field that the Validate tests below turn invalid: a non-zero MeasurementId,
        // ByValue measurement, Measurement billing so no installment is demanded, TaxCalcBase 100
        // and MeasurementValue 50, both non-negative. Each negative test breaks exactly one of
        // these, so the thrown message points to a single rule. If Validate gains a rule this line
        // fails, the DoesNotThrow test for a valid line fails first.
        return new MeasurementLine
        {
            MeasurementId = 1,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            TaxCalcBase = 100,
            MeasurementValue = 50,
            ItemCode = "ITEM01",
            ItemName = "Item de teste"
        };
    }

    // ---------------------------------------------------------------
    // Construtor
    // ---------------------------------------------------------------

    [Test]
    public void MeasurementLine_DeveInicializarColecoesEObjetosFilhos_QuandoForInstanciada()
    {
        // Arrange & Act ============================
        var sut = new MeasurementLine();

        // Assert ==================================
        Assert.Multiple(() =>
        {
            // Every collection must start non-null and empty, so code such as the RefreshTaxTotal
            // tests can call Taxes.Add on a fresh instance without creating the list first.
            Assert.That(sut.UserFieldsTemp, Is.Not.Null.And.Empty);
            Assert.That(sut.Taxes, Is.Not.Null.And.Empty);
            Assert.That(sut.Expenses, Is.Not.Null.And.Empty);
            Assert.That(sut.ExpressionFields, Is.Not.Null.And.Empty);
            // SaleReports and SaleRepRanges are checked the same way as the other collections, so
            // a loop over them on a new line runs zero times instead of meeting null.
            Assert.That(sut.SaleReports, Is.Not.Null.And.Empty);
            Assert.That(sut.SaleRepRanges, Is.Not.Null.And.Empty);
            Assert.That(sut.Guaranteeds, Is.Not.Null.And.Empty);
            Assert.That(sut.ExpApportionments, Is.Not.Null.And.Empty);
            // The two child objects are only checked for presence; their contents are not asserted
            // anywhere in these tests.
            Assert.That(sut.MeasurementNegotiation, Is.Not.Null);
            Assert.That(sut.CalculationTypeScript, Is.Not.Null);
        });
    }

    // ---------------------------------------------------------------
    // Validações campo a campo
    // ---------------------------------------------------------------

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoLinhaForValida()
    {
        // Arrange ===============================
        var sut = CriaLinhaValida();

        // Act & Assert ===========================
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// Each negative Validate test expects a plain Exception. Assert.Throws&lt;Exception&gt;
    /// matches that exact type and not subclasses. The expected text goes through the same i18n()
    /// call as the thrown one, so the comparison holds whatever that call returns.
    /// </summary>
    [Test]
    public void Validate_DeveLancarExcecao_QuandoMedicaoNaoForInformada()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // Zero is the value tested as having no measurement code. Every other field stays valid,
        // so only this rule is broken.
        sut.MeasurementId = 0;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("A linha de medição deve ter o código da medição.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoTipoDeMedicaoNaoForInformado()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // MeasurementById is the numeric column behind MeasurementByEnum, as the round-trip tests
        // near the end show. Zeroing it leaves the line with no measurement type even though the
        // helper chose ByValue.
        sut.MeasurementById = 0;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("A linha de medição deve ter um tipo de medição.".i18n()));
    }

    /// <summary>
    /// Only the base-of-calculation rule is broken here; MeasurementValue stays at 50 so the other
    /// non-negative rule cannot fire first.
    /// </summary>
    [Test]
    public void Validate_DeveLancarExcecao_QuandoBaseDeCalculoForNegativa()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // -0.01 is one cent below zero, the nearest negative value at two decimals. Zero itself is
        // not tried here; only the helper's 100 is shown to pass.
        sut.TaxCalcBase = -0.01m;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("Base de cálculo não pode ser negativa.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoValorDaMedicaoForNegativo()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // -1 breaks the non-negative rule on MeasurementValue while TaxCalcBase stays at 100, so
        // the message must be the one for the measured value.
        sut.MeasurementValue = -1m;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("Valor da medição inválido".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoFaturamentoParceladoNaoTiverParcelaVinculada()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // Switching to Installment billing while the line stays measured, with MeasurementValue 50
        // from the helper, makes Validate demand a linked installment.
        sut.BillingTypeEnum = BillingTypeEnum.Installment;
        // Zero is what the rule treats as no installment. Validate throws the same message that
        // CheckIfNeedInstallmentId produces in the tests below.
        sut.InstallmentId = 0;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("A linha de medição deve ter uma parcela vinculada quando tipo de faturamento da linha do contrato for parcelado".i18n()));
    }

    /// <summary>
    /// The upper bound is checked with Assert.Throws(Is.InstanceOf&lt;Exception&gt;(), ...), which
    /// accepts Exception or any subclass. The message is compared as a plain literal without
    /// i18n(), so it must match word for word.
    /// </summary>
    [Test]
    public void Validate_DeveLancarExcecao_QuandoMedicaoPorPercentualForMaiorQueCem()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // A percentage-based line is the only kind where an upper bound on MeasurementValue
        // applies in these tests; ByValue lines accept any non-negative value.
        sut.MeasurementByEnum = MeasurementByEnum.ByPercent;
        // 100.01 is one cent above the largest accepted percentage. Together with the cases 0, 50
        // and 100 below, it pins the valid range to 0 through 100 inclusive.
        sut.MeasurementValue = 100.01m;

        // Act ========================================
        var result = Assert.Throws(Is.InstanceOf<Exception>(), () => sut.Validate());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("Valor medido não é um percentual válido"));
    }

    /// <summary>
    /// Both bounds pass, so the range check is inclusive at 0 and at 100. NUnit converts the int
    /// arguments to the decimal parameter, because attributes cannot hold decimal literals.
    /// </summary>
    [TestCase(0)]
    [TestCase(50)]
    [TestCase(100)]
    public void Validate_NaoDeveLancarExcecao_QuandoMedicaoPorPercentualEstiverEntreZeroECem(decimal percentual)
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        sut.MeasurementByEnum = MeasurementByEnum.ByPercent;
        // The helper's other fields stay valid, so a failure here can only come from the
        // percentage range check.
        sut.MeasurementValue = percentual;

        // Act & Assert ===============================
        Assert.DoesNotThrow(() => sut.Validate());
    }

    // ---------------------------------------------------------------
    // CheckIfNeedInstallmentId
    // ---------------------------------------------------------------

    [TestCase(BillingTypeEnum.Installment)]
    [TestCase(BillingTypeEnum.Recurrence)]
    [TestCase(BillingTypeEnum.MeasuredInstallment)]
    public void CheckIfNeedInstallmentId_DeveLancarExcecao_QuandoFaturamentoComParcelasNaoTiverParcela(BillingTypeEnum tipoFaturamento)
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        // Each of the three installment-based billing types is tried. The helper leaves
        // InstallmentId unset and MeasurementValue at 50, so the line is measured but linked to no
        // installment, and the call must throw.
        sut.BillingTypeEnum = tipoFaturamento;

        // Act ========================================
        var result = Assert.Throws<Exception>(() => sut.CheckIfNeedInstallmentId());

        // Assert =====================================
        Assert.That(result.Message, Is.EqualTo("A linha de medição deve ter uma parcela vinculada quando tipo de faturamento da linha do contrato for parcelado".i18n()));
    }

    /// <summary>
    /// The rule is satisfied as soon as an installment is linked, even under Installment billing.
    /// </summary>
    [Test]
    public void CheckIfNeedInstallmentId_NaoDeveLancarExcecao_QuandoParcelaEstiverVinculada()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        sut.BillingTypeEnum = BillingTypeEnum.Installment;
        // 10 stands for any non-zero installment id.
        sut.InstallmentId = 10;

        // Act & Assert ===============================
        Assert.DoesNotThrow(() => sut.CheckIfNeedInstallmentId());
    }

    /// <summary>
    /// The installment requirement applies to measured lines; a line with nothing measured passes
    /// even without an installment.
    /// </summary>
    [Test]
    public void CheckIfNeedInstallmentId_NaoDeveLancarExcecao_QuandoLinhaNaoEstiverMedida()
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        sut.BillingTypeEnum = BillingTypeEnum.Installment;
        // With MeasurementValue 0 the line is not measured, as the IsMeasured tests show, and no
        // installment is demanded even though InstallmentId is unset.
        sut.MeasurementValue = 0m;

        // Act & Assert ===============================
        Assert.DoesNotThrow(() => sut.CheckIfNeedInstallmentId());
    }

    /// <summary>
    /// None, Measurement and Calculation are the billing types for which IsBillingWithInstallments
    /// is false in the table further down. Here they demand no installment, even with the helper's
    /// unset InstallmentId and a measured value of 50.
    /// </summary>
    [TestCase(BillingTypeEnum.None)]
    [TestCase(BillingTypeEnum.Measurement)]
    [TestCase(BillingTypeEnum.Calculation)]
    public void CheckIfNeedInstallmentId_NaoDeveLancarExcecao_QuandoFaturamentoNaoForParcelado(BillingTypeEnum tipoFaturamento)
    {
        // Arrange ====================================
        var sut = CriaLinhaValida();
        sut.BillingTypeEnum = tipoFaturamento;

        // Act & Assert ===============================
        Assert.DoesNotThrow(() => sut.CheckIfNeedInstallmentId());
    }

    // ---------------------------------------------------------------
    // GetMeasurementTotal
    // ---------------------------------------------------------------

    [Test]
    public void GetMeasurementTotal_DeveRetornarOProprioValor_QuandoMedicaoForPorValor()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByValue,
            LineTotalBalance = 1000m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(123.45m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(123.45m));
    }

    /// <summary>
    /// For ByPercent the argument is a percentage of LineTotalBalance: 10 % of 1000 is 100. The
    /// ByValue test just above returns its argument 123.45 unchanged and ignores the balance.
    /// </summary>
    [Test]
    public void GetMeasurementTotal_DeveAplicarPercentualSobreSaldo_QuandoMedicaoForPorPercentual()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByPercent,
            LineTotalBalance = 1000m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(10m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(100m));
    }

    /// <summary>
    /// With ByQuantity and PriceGuarantee the result is MeasurementValue × PriceUnit, so 3 × 12.5 =
    /// 37.5. The argument 999 and both balances play no part; the balance's average price, 1000 /
    /// 10 = 100, would give 300 instead.
    /// </summary>
    [Test]
    public void GetMeasurementTotal_DeveMultiplicarValorMedidoPeloPrecoUnitario_QuandoMedicaoForPorQuantidadeComPrecoGarantido()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee,
            MeasurementValue = 3m,
            PriceUnit = 12.5m,
            QuantityBalance = 10m,
            LineTotalBalance = 1000m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(999m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(37.5m));
    }

    /// <summary>
    /// Without a price guarantee, ByQuantity values the argument at the average price of the
    /// balance. 10 / 3 = 3.333…, multiplied by 1 and rounded to six places, gives 3.333333. With an
    /// argument of 1 the test cannot show whether the rounding happens before or after the
    /// multiplication.
    /// </summary>
    [Test]
    public void GetMeasurementTotal_DeveCalcularPeloPrecoMedioDoSaldoArredondado_QuandoMedicaoForPorQuantidade()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            QuantityBalance = 3m,
            LineTotalBalance = 10m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(1m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(3.333333m));
    }

    /// <summary>
    /// A zero QuantityBalance returns 0. Decimal division by zero would otherwise raise
    /// DivideByZeroException, so the average-price division is not reached in this case.
    /// </summary>
    [Test]
    public void GetMeasurementTotal_DeveRetornarZero_QuandoMedicaoForPorQuantidadeSemSaldoDeQuantidade()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            QuantityBalance = 0m,
            LineTotalBalance = 10m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(5m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(0m));
    }

    /// <summary>
    /// MeasurementById 0 matches none of the three measurement types. The result falls back to 0
    /// whatever argument is passed, here 50.
    /// </summary>
    [Test]
    public void GetMeasurementTotal_DeveRetornarZero_QuandoTipoDeMedicaoNaoForDefinido()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementById = 0,
            LineTotalBalance = 1000m
        };

        // Act ===============================
        var result = sut.GetMeasurementTotal(50m);

        // Assert ============================
        Assert.That(result, Is.EqualTo(0m));
    }

    // ---------------------------------------------------------------
    // GetMeasurementQuantityTotal
    // ---------------------------------------------------------------

    [Test]
    public void GetMeasurementQuantityTotal_DeveCalcularQuantidadeProporcionalAoValor_QuandoMedicaoForPorValor()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementValue = 50m,
            QuantityBalance = 10m,
            LineTotalBalance = 100m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(5m));
    }

    /// <summary>
    /// As in the test above, ByValue turns value into quantity in proportion to the balance:
    /// MeasurementValue / LineTotalBalance × QuantityBalance gave 50 / 100 × 10 = 5 there. Here 10
    /// / 3 × 1 = 3.333… repeats forever, and the expected 3.333333 shows the quantity is rounded to
    /// six decimals.
    /// </summary>
    [Test]
    public void GetMeasurementQuantityTotal_DeveArredondarParaSeisCasas_QuandoResultadoForDizimaPeriodica()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementValue = 10m,
            QuantityBalance = 1m,
            LineTotalBalance = 3m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(3.333333m));
    }

    /// <summary>
    /// With LineTotalBalance 0, both ByValue and ByPercent return 0 rather than dividing by zero.
    /// This holds even though the measured value, total and quantity balance are all non-zero.
    /// </summary>
    [TestCase(MeasurementByEnum.ByValue)]
    [TestCase(MeasurementByEnum.ByPercent)]
    public void GetMeasurementQuantityTotal_DeveRetornarZero_QuandoNaoHouverSaldoDeValor(MeasurementByEnum medidoPor)
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = medidoPor,
            MeasurementValue = 50m,
            MeasurementTotal = 50m,
            QuantityBalance = 10m,
            LineTotalBalance = 0m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(0m));
    }

    /// <summary>
    /// ByPercent uses the same proportion: 25 / 100 × 10 = 2.5. MeasurementValue and
    /// MeasurementTotal are both 25, so these numbers do not show which of the two feeds the
    /// numerator; the RefreshTotal test below settles that.
    /// </summary>
    [Test]
    public void GetMeasurementQuantityTotal_DeveCalcularQuantidadeProporcionalAoTotal_QuandoMedicaoForPorPercentual()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByPercent,
            MeasurementValue = 25m,
            MeasurementTotal = 25m,
            QuantityBalance = 10m,
            LineTotalBalance = 100m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(2.5m));
    }

    /// <summary>
    /// For ByQuantity the measured value is already a quantity, so 7 comes back unchanged and the
    /// balances 10 and 100 are ignored.
    /// </summary>
    [Test]
    public void GetMeasurementQuantityTotal_DeveRetornarValorMedido_QuandoMedicaoForPorQuantidade()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            MeasurementValue = 7m,
            QuantityBalance = 10m,
            LineTotalBalance = 100m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(7m));
    }

    /// <summary>
    /// As with GetMeasurementTotal, an undefined measurement type yields 0 even with a measured
    /// value of 7.
    /// </summary>
    [Test]
    public void GetMeasurementQuantityTotal_DeveRetornarZero_QuandoTipoDeMedicaoNaoForDefinido()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementById = 0,
            MeasurementValue = 7m,
            LineTotalBalance = 100m
        };

        // Act ===============================
        var result = sut.GetMeasurementQuantityTotal();

        // Assert ============================
        Assert.That(result, Is.EqualTo(0m));
    }

    // ---------------------------------------------------------------
    // GeMeasuredQuantity
    // ---------------------------------------------------------------

    [Test]
    public void GeMeasuredQuantity_DeveRetornarQuantidadeTotalGravada_QuandoEstiverPreenchida()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            MeasurementQuantityTotal = 4.5m,
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            MeasurementValue = 99m
        };

        // Act ==============================
        var result = sut.GeMeasuredQuantity();

        // Assert ===========================
        Assert.That(result, Is.EqualTo(4.5m));
    }

    /// <summary>
    /// In the test above, a non-zero MeasurementQuantityTotal of 4.5 is returned as it is, ahead of
    /// the ByQuantity value 99. Here that total is left unset, and ByQuantity under Measurement
    /// billing returns MeasurementValue 8 directly, without applying PriceUnit 10.
    /// </summary>
    [Test]
    public void GeMeasuredQuantity_DeveRetornarValorMedido_QuandoMedicaoForPorQuantidadeSemParcelamento()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = BillingTypeEnum.Measurement,
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            MeasurementValue = 8m,
            PriceUnit = 10m
        };

        // Act ==============================
        var result = sut.GeMeasuredQuantity();

        // Assert ===========================
        Assert.That(result, Is.EqualTo(8m));
    }

    /// <summary>
    /// For ByValue under Measurement billing the quantity is MeasurementTotal / PriceUnit, so 50 /
    /// 10 = 5. MeasurementValue is not set, so the total is the figure that counts.
    /// </summary>
    [Test]
    public void GeMeasuredQuantity_DeveDividirTotalPeloPrecoUnitario_QuandoMedicaoForPorValorSemParcelamento()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = BillingTypeEnum.Measurement,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementTotal = 50m,
            PriceUnit = 10m
        };

        // Act ==============================
        var result = sut.GeMeasuredQuantity();

        // Assert ===========================
        Assert.That(result, Is.EqualTo(5m));
    }

    /// <summary>
    /// A zero PriceUnit gives a quantity of 1 instead of dividing by zero. This holds under both
    /// Measurement and Installment billing, so a line priced at zero still counts as one unit.
    /// </summary>
    [TestCase(BillingTypeEnum.Measurement)]
    [TestCase(BillingTypeEnum.Installment)]
    public void GeMeasuredQuantity_DeveRetornarUm_QuandoMedicaoForPorValorEPrecoUnitarioForZero(BillingTypeEnum tipoFaturamento)
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = tipoFaturamento,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementTotal = 50m,
            PriceUnit = 0m
        };

        // Act ==============================
        var result = sut.GeMeasuredQuantity();

        // Assert ===========================
        Assert.That(result, Is.EqualTo(1m));
    }

    /// <summary>
    /// Installment billing with LineTotalBalance 0 throws instead of returning a quantity. The
    /// expected message is formatted through i18n with ItemCode and ItemName as {0} and {1}, which
    /// is why both are set here.
    /// </summary>
    [Test]
    public void GeMeasuredQuantity_DeveLancarExcecao_QuandoParceladoNaoTiverSaldoDeValor()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = BillingTypeEnum.Installment,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementValue = 50m,
            PriceUnit = 10m,
            LineTotalBalance = 0m,
            ItemCode = "ITEM01",
            ItemName = "Item de teste"
        };

        // Act =============================
        var result = Assert.Throws<Exception>(() => sut.GeMeasuredQuantity());

        // Assert ==========================
        Assert.That(result.Message, Is.EqualTo("Não há saldo (quantidade) suficiente para o item [{0}-{1}]".i18n("ITEM01", "Item de teste")));
    }

    /// <summary>
    /// With a balance, the installment quantity is proportional: 50 / 100 × 10 = 5. PriceUnit 10
    /// would also give 5 from 50 / 10, so these numbers do not tell the proportional formula apart
    /// from a division by the price.
    /// </summary>
    [Test]
    public void GeMeasuredQuantity_DeveCalcularQuantidadeProporcionalAoSaldo_QuandoParceladoTiverSaldo()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = BillingTypeEnum.Installment,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementValue = 50m,
            PriceUnit = 10m,
            QuantityBalance = 10m,
            LineTotalBalance = 100m
        };

        // Act ==============================
        var result = sut.GeMeasuredQuantity();

        // Assert ===========================
        Assert.That(result, Is.EqualTo(5m));
    }

    // ---------------------------------------------------------------
    // RefreshTotal
    // ---------------------------------------------------------------

    [Test]
    public void RefreshTotal_DeveAtualizarTotalEQuantidadeMedida_QuandoMedicaoForPorPercentual()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByPercent,
            MeasurementValue = 10m,
            LineTotalBalance = 200m,
            QuantityBalance = 50m
        };

        // Act ===============================
        sut.RefreshTotal();

        // Assert ============================
        Assert.Multiple(() =>
        {
            // ByPercent: 10 % of LineTotalBalance 200 gives MeasurementTotal 20.
            Assert.That(sut.MeasurementTotal, Is.EqualTo(20m));
            // The quantity follows from the newly computed total: 20 / 200 × 50 = 5. Using
            // MeasurementValue 10 instead would give 2.5, so RefreshTotal must set the total
            // before it derives the quantity.
            Assert.That(sut.MeasurementQuantityTotal, Is.EqualTo(5m));
        });
    }

    /// <summary>
    /// The ByValue total is the measured value itself, rounded; a zero balance is used so the
    /// quantity side collapses and only the rounding is under test.
    /// </summary>
    [Test]
    public void RefreshTotal_DeveArredondarTotalParaSeisCasas_QuandoMedicaoForPorValor()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByValue,
            MeasurementValue = 12.3456789m,
            LineTotalBalance = 0m
        };

        // Act ===============================
        sut.RefreshTotal();

        // Assert ============================
        Assert.Multiple(() =>
        {
            // 12.3456789 at six decimals is 12.345679, because the seventh decimal 9 rounds the
            // sixth up from 8 to 9.
            Assert.That(sut.MeasurementTotal, Is.EqualTo(12.345679m));
            // LineTotalBalance 0 makes the quantity 0, through the same zero-balance case seen in
            // GetMeasurementQuantityTotal.
            Assert.That(sut.MeasurementQuantityTotal, Is.EqualTo(0m));
        });
    }

    // ---------------------------------------------------------------
    // RefreshGuarantee
    // ---------------------------------------------------------------

    [Test]
    public void RefreshGuarantee_DeveCalcularRetencaoSobreTotalMedido_QuandoHouverPercentualDeRetencao()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementTotal = 200m,
            Guarantee = 5m
        };

        // Act ===============================
        sut.RefreshGuarantee();

        // Assert ============================
        Assert.That(sut.GuaranteeTotal, Is.EqualTo(10m));
    }

    /// <summary>
    /// The test above gives 200 × 5 % = 10. Here Guarantee 0 must replace the stale GuaranteeTotal
    /// of 15 with 0, so a zero percentage clears the old retention instead of leaving it in place.
    /// </summary>
    [Test]
    public void RefreshGuarantee_DeveZerarRetencao_QuandoPercentualDeRetencaoForZero()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            MeasurementTotal = 200m,
            Guarantee = 0m,
            GuaranteeTotal = 15m
        };

        // Act ===============================
        sut.RefreshGuarantee();

        // Assert ============================
        Assert.That(sut.GuaranteeTotal, Is.EqualTo(0m));
    }

    // ---------------------------------------------------------------
    // RefreshTaxTotal
    // ---------------------------------------------------------------

    [Test]
    public void RefreshTaxTotal_DeveHerdarBasesDaLinha_QuandoImpostoNaoTiverBasesInformadas()
    {
        // Arrange ===========================
        var imposto = new MeasurementLineTax
        {
            TaxBase = 0m,
            TaxCalcBase = 0m,
            TaxSum = 10m
        };
        // The line's bases, 500 and 400, are the values a tax falls back to when its own bases are
        // zero.
        var sut = new MeasurementLine
        {
            TaxBase = 500m,
            TaxCalcBase = 400m
        };
        // Taxes is the list the constructor creates; adding to it depends on the setup checked in
        // the first test.
        sut.Taxes.Add(imposto);

        // Act ===============================
        sut.RefreshTaxTotal();

        // Assert ============================
        Assert.Multiple(() =>
        {
            // Zero counts as not filled in, so both bases are copied from the line onto the tax.
            Assert.That(imposto.TaxBase, Is.EqualTo(500m));
            Assert.That(imposto.TaxCalcBase, Is.EqualTo(400m));
        });
    }

    /// <summary>
    /// The counterpart of the test above: the same line bases, but the tax carries its own.
    /// </summary>
    [Test]
    public void RefreshTaxTotal_DeveManterBasesDoImposto_QuandoJaEstiveremInformadas()
    {
        // Arrange ===========================
        var imposto = new MeasurementLineTax
        {
            TaxBase = 300m,
            TaxCalcBase = 250m,
            TaxSum = 10m
        };
        var sut = new MeasurementLine
        {
            TaxBase = 500m,
            TaxCalcBase = 400m
        };
        // The tax keeps its own non-zero bases, so the line's values must not overwrite them.
        sut.Taxes.Add(imposto);

        // Act ===============================
        sut.RefreshTaxTotal();

        // Assert ============================
        Assert.Multiple(() =>
        {
            // The non-zero bases 300 and 250 win over the line's 500 and 400; only a zero base
            // falls back to the line.
            Assert.That(imposto.TaxBase, Is.EqualTo(300m));
            Assert.That(imposto.TaxCalcBase, Is.EqualTo(250m));
        });
    }

    /// <summary>
    /// TaxSum values are chosen so each possible wrong sum is distinct: including the P tax gives
    /// 125, dropping the null-category tax gives 10.
    /// </summary>
    [Test]
    public void RefreshTaxTotal_DeveSomarApenasImpostosQueNaoSaoDeCategoriaPagamento_QuandoHouverImpostos()
    {
        // Arrange ===========================
        var sut = new MeasurementLine();
        // Category "R" is counted toward TaxTotal.
        sut.Taxes.Add(new MeasurementLineTax { TaxSum = 10m, Category = "R" });
        // A null Category is counted as well, so the category check has to cope with null.
        sut.Taxes.Add(new MeasurementLineTax { TaxSum = 15m, Category = null });
        // Category "P" is left out of the sum, giving 10 + 15 = 25 and not 125.
        sut.Taxes.Add(new MeasurementLineTax { TaxSum = 100m, Category = "P" });

        // Act ===============================
        sut.RefreshTaxTotal();

        // Assert ============================
        Assert.That(sut.TaxTotal, Is.EqualTo(25m));
    }

    /// <summary>
    /// With no taxes, TaxTotal is reset to 0, replacing the stale 50 rather than leaving it
    /// unchanged.
    /// </summary>
    [Test]
    public void RefreshTaxTotal_DeveZerarTotalDeImpostos_QuandoNaoHouverImpostos()
    {
        // Arrange ===========================
        var sut = new MeasurementLine
        {
            TaxTotal = 50m
        };

        // Act ===============================
        sut.RefreshTaxTotal();

        // Assert ============================
        Assert.That(sut.TaxTotal, Is.EqualTo(0m));
    }

    // ---------------------------------------------------------------
    // CorrectMeasurementValue
    // ---------------------------------------------------------------

    [Test]
    public void CorrectMeasurementValue_DeveAjustarValorAoSaldo_QuandoDiferencaEstiverDentroDaTolerancia()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            LineTotalBalance = 99.98m,
            MeasurementValue = 100m
        };

        // Act =============================
        sut.CorrectMeasurementValue(0.05m);

        // Assert ==========================
        Assert.Multiple(() =>
        {
            // Balance 99.98 is 0.02 below the value 100, which is within the 0.05 tolerance, so
            // the value is lowered to the balance.
            Assert.That(sut.MeasurementValue, Is.EqualTo(99.98m));
            // The original 100 is kept in ValueBeforeCorrection, so the adjustment can be traced
            // afterwards.
            Assert.That(sut.ValueBeforeCorrection, Is.EqualTo(100m));
            // Corrected records that the value was changed.
            Assert.That(sut.Corrected, Is.True);
        });
    }

    /// <summary>
    /// A shortfall of exactly 0.05, from 100 − 99.95, is still corrected, so the tolerance
    /// comparison is inclusive.
    /// </summary>
    [Test]
    public void CorrectMeasurementValue_DeveAjustarValorAoSaldo_QuandoDiferencaForIgualATolerancia()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            LineTotalBalance = 99.95m,
            MeasurementValue = 100m
        };

        // Act =============================
        sut.CorrectMeasurementValue(0.05m);

        // Assert ==========================
        Assert.Multiple(() =>
        {
            Assert.That(sut.MeasurementValue, Is.EqualTo(99.95m));
            // The boundary case sets the flag just as the strictly-inside case does.
            Assert.That(sut.Corrected, Is.True);
        });
    }

    /// <summary>
    /// A shortfall of 10 lies far outside the 0.05 tolerance, so the line is left for other checks
    /// to reject.
    /// </summary>
    [Test]
    public void CorrectMeasurementValue_NaoDeveAlterarValor_QuandoDiferencaUltrapassarTolerancia()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            LineTotalBalance = 90m,
            MeasurementValue = 100m
        };

        // Act =============================
        sut.CorrectMeasurementValue(0.05m);

        // Assert ==========================
        Assert.Multiple(() =>
        {
            // The difference of 10 exceeds the tolerance, so the value stays at 100.
            Assert.That(sut.MeasurementValue, Is.EqualTo(100m));
            // ValueBeforeCorrection keeps its starting 0 here; it is not written when no
            // correction happens.
            Assert.That(sut.ValueBeforeCorrection, Is.EqualTo(0m));
            Assert.That(sut.Corrected, Is.False);
        });
    }

    /// <summary>
    /// A balance equal to or above the value, 100 or 150, calls for no correction; nothing changes
    /// when the value does not exceed the balance.
    /// </summary>
    [TestCase(100)]
    [TestCase(150)]
    public void CorrectMeasurementValue_NaoDeveAlterarValor_QuandoSaldoForSuficiente(decimal saldo)
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            LineTotalBalance = saldo,
            MeasurementValue = 100m
        };

        // Act =============================
        sut.CorrectMeasurementValue(0.05m);

        // Assert ==========================
        Assert.Multiple(() =>
        {
            Assert.That(sut.MeasurementValue, Is.EqualTo(100m));
            // Corrected stays false, so a line is flagged only by an actual adjustment, not by the
            // call itself.
            Assert.That(sut.Corrected, Is.False);
        });
    }

    // ---------------------------------------------------------------
    // IsMeasured
    // ---------------------------------------------------------------

    [TestCase(10)]
    [TestCase(-10)]
    public void IsMeasured_DeveRetornarVerdadeiro_QuandoValorMedidoForDiferenteDeZero(decimal valor)
    {
        // Arrange ============================
        var sut = new MeasurementLine
        {
            MeasurementValue = valor
        };

        // Act ================================
        var result = sut.IsMeasured();

        // Assert =============================
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// The cases just above show that any non-zero value, including −10, counts as measured. Zero
    /// under Measurement billing does not.
    /// </summary>
    [Test]
    public void IsMeasured_DeveRetornarFalso_QuandoValorMedidoForZero()
    {
        // Arrange ============================
        var sut = new MeasurementLine
        {
            MeasurementValue = 0m,
            BillingTypeEnum = BillingTypeEnum.Measurement
        };

        // Act ================================
        var result = sut.IsMeasured();

        // Assert =============================
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Zero still counts as measured when billing is Calculation and the calculation type is
    /// Report. A report-based calculated line is therefore treated as measured before it has a
    /// value.
    /// </summary>
    [Test]
    public void IsMeasured_DeveRetornarVerdadeiro_QuandoValorForZeroECalculoForPorInformativoDeVenda()
    {
        // Arrange ============================
        var sut = new MeasurementLine
        {
            MeasurementValue = 0m,
            BillingTypeEnum = BillingTypeEnum.Calculation,
            CalculationTypeEnum = CalculationTypeEnum.Report
        };

        // Act ================================
        var result = sut.IsMeasured();

        // Assert =============================
        Assert.That(result, Is.True);
    }

    // ---------------------------------------------------------------
    // SetMeasurementByValue
    // ---------------------------------------------------------------

    [Test]
    public void SetMeasurementByValue_DeveDefinirMedicaoPorValor_QuandoTipoAnteriorForOutro()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            MeasurementByEnum = MeasurementByEnum.ByQuantity
        };

        // Act =============================
        sut.SetMeasurementByValue();

        // Assert ==========================
        Assert.Multiple(() =>
        {
            // SetMeasurementByValue must update the enum and its numeric column together.
            Assert.That(sut.MeasurementByEnum, Is.EqualTo(MeasurementByEnum.ByValue));
            // The stored id has to equal the int value of ByValue, so the enum and the column
            // cannot drift apart.
            Assert.That(sut.MeasurementById, Is.EqualTo((int)MeasurementByEnum.ByValue));
        });
    }

    // ---------------------------------------------------------------
    // IsMeasurementBy (tipo de medição)
    // ---------------------------------------------------------------

    [TestCase(MeasurementByEnum.ByValue, true, false, false)]
    [TestCase(MeasurementByEnum.ByQuantity, false, true, false)]
    [TestCase(MeasurementByEnum.ByPercent, false, false, true)]
    public void IsMeasurementBy_DeveIdentificarOTipoDeMedicao_QuandoTipoForInformado(MeasurementByEnum medidoPor, bool porValor, bool porQuantidade, bool porPercentual)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { MeasurementByEnum = medidoPor };

        // Act ========================================
        var result = new[] { sut.IsMeasurementByValue(), sut.IsMeasurementByQuantity(), sut.IsMeasurementByPercent() };

        // Assert =====================================
        Assert.That(result, Is.EqualTo(new[] { porValor, porQuantidade, porPercentual }));
    }

    // ---------------------------------------------------------------
    // IsMsrLineItemSource (origem do item)
    // ---------------------------------------------------------------

    [TestCase(MeasurementLineItemSourceEnum.None, true, false, false)]
    [TestCase(MeasurementLineItemSourceEnum.ContractItemList, false, true, false)]
    [TestCase(MeasurementLineItemSourceEnum.NewItem, false, false, true)]
    public void IsMsrLineItemSource_DeveIdentificarAOrigemDoItem_QuandoOrigemForInformada(
        MeasurementLineItemSourceEnum origem, bool nenhuma, bool listaDoContrato, bool novoItem)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { MeasurementLineItemSourceEnum = origem };

        // Act ========================================
        var result = new[] { sut.IsMsrLineItemSourceNone(), sut.IsMsrLineItemSourceContractItemList(), sut.IsMsrLineItemSourceNewItem() };

        // Assert =====================================
        Assert.Multiple(() =>
        {
            // Exactly one of the three origin predicates is true for each origin, just as the
            // IsMeasurementBy cases just above switch on one predicate per measurement type.
            Assert.That(result, Is.EqualTo(new[] { nenhuma, listaDoContrato, novoItem }));
            // Setting the enum also writes the numeric MeasurementLineItemSource column with the
            // same int value.
            Assert.That(sut.MeasurementLineItemSource, Is.EqualTo((int)origem));
        });
    }

    // ---------------------------------------------------------------
    // Tipo de faturamento (BillingType)
    // ---------------------------------------------------------------

    [TestCase(BillingTypeEnum.None, false, false, false, false, false, false)]
    [TestCase(BillingTypeEnum.Measurement, false, false, true, false, false, false)]
    [TestCase(BillingTypeEnum.Installment, true, false, false, false, false, true)]
    [TestCase(BillingTypeEnum.Recurrence, false, true, false, false, false, true)]
    [TestCase(BillingTypeEnum.Calculation, false, false, false, true, false, false)]
    [TestCase(BillingTypeEnum.MeasuredInstallment, false, false, false, false, true, true)]
    public void IsBilling_DeveIdentificarOTipoDeFaturamento_QuandoTipoForInformado(
        BillingTypeEnum tipoFaturamento, bool parcelado, bool recorrente, bool medicao,
        bool calculado, bool parceladoMedido, bool comParcelas)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { BillingTypeEnum = tipoFaturamento };

        // Act ========================================
        var result = new[]
        {
            sut.IsBillingInstallment(),
            sut.IsBillingRecurrence(),
            sut.IsBillingMeasurement(),
            sut.IsBillingByCalculation(),
            sut.IsBillingByMeasuredInstallment(),
            sut.IsBillingWithInstallments()
        };

        // Assert =====================================
        Assert.Multiple(() =>
        {
            // IsBillingWithInstallments is true for Installment, Recurrence and
            // MeasuredInstallment, the same three types for which CheckIfNeedInstallmentId demands
            // an installment. None matches none of the six predicates.
            Assert.That(result, Is.EqualTo(new[] { parcelado, recorrente, medicao, calculado, parceladoMedido, comParcelas }));
            // BillingType holds the int value of whichever enum member was assigned.
            Assert.That(sut.BillingType, Is.EqualTo((int)tipoFaturamento));
        });
    }

    // ---------------------------------------------------------------
    // Tipo de cálculo (CalculationType)
    // ---------------------------------------------------------------

    [TestCase(CalculationTypeEnum.None, true, false, false, false, false, false)]
    [TestCase(CalculationTypeEnum.SpreadSheet, false, true, false, false, false, false)]
    [TestCase(CalculationTypeEnum.Expression, false, false, true, false, false, false)]
    [TestCase(CalculationTypeEnum.Report, false, false, false, true, false, false)]
    [TestCase(CalculationTypeEnum.ExpenseApportionment, false, false, false, false, true, false)]
    [TestCase(CalculationTypeEnum.MinimumValue, false, false, false, false, false, true)]
    [TestCase(CalculationTypeEnum.DistributionInvestor, false, false, false, false, false, false)]
    public void IsCalculationType_DeveIdentificarOTipoDeCalculo_QuandoTipoForInformado(
        CalculationTypeEnum tipoCalculo, bool nenhum, bool planilha, bool expressao,
        bool informativo, bool rateio, bool valorMinimo)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { CalculationTypeEnum = tipoCalculo };

        // Act ========================================
        var result = new[]
        {
            sut.IsCalculationTypeNone(),
            sut.IsCalculationTypeSpreadSheet(),
            sut.IsCalculationTypeExpression(),
            sut.IsCalculationTypeReport(),
            sut.IsCalculationTypeExpApp(),
            sut.IsCalculationTypeMinimumValue()
        };

        // Assert =====================================
        Assert.Multiple(() =>
        {
            // Each calculation type switches on exactly one predicate, except
            // DistributionInvestor, for which all six are false. These IsCalculationType checks
            // look at the calculation type alone, with the billing type left unset.
            Assert.That(result, Is.EqualTo(new[] { nenhum, planilha, expressao, informativo, rateio, valorMinimo }));
            // CalculationTypeId follows the assigned enum as its int value.
            Assert.That(sut.CalculationTypeId, Is.EqualTo((int)tipoCalculo));
        });
    }

    /// <summary>
    /// The IsCalculation variants also need Calculation billing; with it, each calculation type
    /// switches on only its own predicate.
    /// </summary>
    [TestCase(CalculationTypeEnum.None, true, false, false, false, false)]
    [TestCase(CalculationTypeEnum.SpreadSheet, false, true, false, false, false)]
    [TestCase(CalculationTypeEnum.Expression, false, false, true, false, false)]
    [TestCase(CalculationTypeEnum.Report, false, false, false, true, false)]
    [TestCase(CalculationTypeEnum.ExpenseApportionment, false, false, false, false, true)]
    public void IsCalculation_DeveIdentificarOCalculo_QuandoFaturamentoForCalculado(
        CalculationTypeEnum tipoCalculo, bool nenhum, bool planilha, bool expressao,
        bool informativo, bool rateio)
    {
        // Arrange ====================================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = BillingTypeEnum.Calculation,
            CalculationTypeEnum = tipoCalculo
        };

        // Act ========================================
        var result = new[]
        {
            sut.IsCalculationNone(),
            sut.IsCalculationSpreadSheet(),
            sut.IsCalculationExpression(),
            sut.IsCalculationSaleReport(),
            sut.IsCalculationExpApp()
        };

        // Assert =====================================
        Assert.That(result, Is.EqualTo(new[] { nenhum, planilha, expressao, informativo, rateio }));
    }

    /// <summary>
    /// With Measurement billing, all five IsCalculation predicates are false whatever the
    /// calculation type. This differs from the IsCalculationType family, which ignores billing.
    /// </summary>
    [TestCase(CalculationTypeEnum.None)]
    [TestCase(CalculationTypeEnum.SpreadSheet)]
    [TestCase(CalculationTypeEnum.Expression)]
    [TestCase(CalculationTypeEnum.Report)]
    [TestCase(CalculationTypeEnum.ExpenseApportionment)]
    public void IsCalculation_DeveRetornarFalso_QuandoFaturamentoNaoForCalculado(CalculationTypeEnum tipoCalculo)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { BillingTypeEnum = BillingTypeEnum.Measurement, CalculationTypeEnum = tipoCalculo };

        // Act ========================================
        var result = new[] { sut.IsCalculationNone(), sut.IsCalculationSpreadSheet(), sut.IsCalculationExpression(), sut.IsCalculationSaleReport(), sut.IsCalculationExpApp() };

        // Assert =====================================
        Assert.That(result, Is.All.False);
    }

    // ---------------------------------------------------------------
    // Status de garantia (GuaranteedStatusEnum)
    // ---------------------------------------------------------------

    [TestCase(GuaranteedStatusEnum.Guaranteed, true)]
    [TestCase(GuaranteedStatusEnum.None, false)]
    public void IsGuaranteedStatus_DeveIndicarSeLinhaFoiGarantida_QuandoStatusForInformado(GuaranteedStatusEnum status, bool esperado)
    {
        // Arrange ==========================
        var sut = new MeasurementLine { GuaranteedStatusEnum = status };

        // Act ==============================
        var result = sut.IsGuaranteedStatus();

        // Assert ===========================
        Assert.Multiple(() =>
        {
            // Only Guaranteed yields true among the two statuses tried.
            Assert.That(result, Is.EqualTo(esperado));
            // GuaranteedStatusId mirrors the enum assigned.
            Assert.That(sut.GuaranteedStatusId, Is.EqualTo((int)status));
        });
    }

    // ---------------------------------------------------------------
    // Geração de pedido (NotCreateSalesOrder)
    // ---------------------------------------------------------------

    [TestCase(0, BillingTypeEnum.Calculation, CalculationTypeEnum.Report, true)]
    [TestCase(-1, BillingTypeEnum.Calculation, CalculationTypeEnum.Report, true)]
    [TestCase(10, BillingTypeEnum.Calculation, CalculationTypeEnum.Report, false)]
    [TestCase(0, BillingTypeEnum.Measurement, CalculationTypeEnum.Report, false)]
    [TestCase(0, BillingTypeEnum.Calculation, CalculationTypeEnum.SpreadSheet, false)]
    public void NotCreateSalesOrder_DeveIndicarSeNaoGeraPedido_QuandoValorECalculoForemInformados(
        decimal valor, BillingTypeEnum tipoFaturamento, CalculationTypeEnum tipoCalculo, bool esperado)
    {
        // Arrange ============================
        var sut = new MeasurementLine
        {
            MeasurementValue = valor,
            BillingTypeEnum = tipoFaturamento,
            CalculationTypeEnum = tipoCalculo
        };

        // Act ================================
        var result = sut.NotCreateSalesOrder();

        // Assert =============================
        Assert.That(result, Is.EqualTo(esperado));
    }

    /// <summary>
    /// In the NotCreateSalesOrder table above, true appears only for Calculation billing with a
    /// Report calculation and a value of 0 or −1. A value of 10, Measurement billing or a
    /// SpreadSheet calculation each give false. IsInstallmentMinValue needs both Installment
    /// billing and a MinimumValue calculation; either one alone gives false.
    /// </summary>
    [TestCase(BillingTypeEnum.Installment, CalculationTypeEnum.MinimumValue, true)]
    [TestCase(BillingTypeEnum.Installment, CalculationTypeEnum.None, false)]
    [TestCase(BillingTypeEnum.Calculation, CalculationTypeEnum.MinimumValue, false)]
    public void IsInstallmentMinValue_DeveIndicarParceladoComValorMinimo_QuandoTiposForemInformados(BillingTypeEnum tipoFaturamento, CalculationTypeEnum tipoCalculo, bool esperado)
    {
        // Arrange ============================
        var sut = new MeasurementLine
        {
            BillingTypeEnum = tipoFaturamento,
            CalculationTypeEnum = tipoCalculo
        };

        // Act ================================
        var result = sut.IsInstallmentMinValue();

        // Assert =============================
        Assert.That(result, Is.EqualTo(esperado));
    }

    // ---------------------------------------------------------------
    // Status de valor minimo garantido (GuaranteedMinimumStatus)
    // ---------------------------------------------------------------

    [TestCase(GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue, true)]
    [TestCase(GuaranteedMinimumStatusEnum.None, false)]
    public void IsLinkedAtCalculationMinimumValue_DeveIndicarVinculoComValorMinimo_QuandoStatusForInformado(
        GuaranteedMinimumStatusEnum status, bool esperado)
    {
        // Arrange ==========================
        var sut = new MeasurementLine { GuaranteedMinimumStatusEnum = status };

        // Act ==============================
        var result = sut.IsLinkedAtCalculationMinimumValue();

        // Assert ===========================
        Assert.Multiple(() =>
        {
            // Only LinkedAtCalculationMinimumValue counts as linked to a minimum-value
            // calculation.
            Assert.That(result, Is.EqualTo(esperado));
            // GuaranteedMinimumStatus stores the int value of the enum assigned.
            Assert.That(sut.GuaranteedMinimumStatus, Is.EqualTo((int)status));
        });
    }

    // ---------------------------------------------------------------
    // Tipo de processamento (LineProcessTypeEnum)
    // ---------------------------------------------------------------

    [TestCase(LineProcessTypeEnum.PriceGuarantee, true)]
    [TestCase(LineProcessTypeEnum.None, false)]
    public void IsPriceGuarantee_DeveIndicarPrecoGarantido_QuandoTipoDeProcessoForInformado(LineProcessTypeEnum tipoProcesso, bool esperado)
    {
        // Arrange ==========================
        var sut = new MeasurementLine { LineProcessTypeEnum = tipoProcesso };

        // Act ==============================
        var result = sut.IsPriceGuarantee();

        // Assert ===========================
        Assert.Multiple(() =>
        {
            // Only PriceGuarantee makes IsPriceGuarantee true, and it is the same flag that
            // switches GetMeasurementTotal to value × unit price for ByQuantity lines.
            Assert.That(result, Is.EqualTo(esperado));
            // LineProcessType mirrors the enum as its int value.
            Assert.That(sut.LineProcessType, Is.EqualTo((int)tipoProcesso));
        });
    }

    // ---------------------------------------------------------------
    // Origem da linha (MeasurementLineSource)
    // ---------------------------------------------------------------

    [TestCase(MeasurementLineSourceEnum.ContractLine, true, false)]
    [TestCase(MeasurementLineSourceEnum.MeasurementLineLinked, false, true)]
    public void IsMeasurementLineSource_DeveIdentificarAOrigemDaLinha_QuandoOrigemForInformada(
        MeasurementLineSourceEnum origem, bool linhaDoContrato, bool linhaDeMedicao)
    {
        // Arrange ====================================
        var sut = new MeasurementLine { MeasurementLineSourceEnum = origem };

        // Act ========================================
        var result = new[] { sut.IsMeasurementLineSourceContractLine(), sut.IsMeasurementLineSourceMeasurementLineLinked() };

        // Assert =====================================
        Assert.Multiple(() =>
        {
            // Each origin switches on exactly one of the two predicates.
            Assert.That(result, Is.EqualTo(new[] { linhaDoContrato, linhaDeMedicao }));
            // MeasurementLineSource holds the int value of the origin assigned.
            Assert.That(sut.MeasurementLineSource, Is.EqualTo((int)origem));
        });
    }

    // ---------------------------------------------------------------
    // Propriedades Enum <> colunas numéricas
    // ---------------------------------------------------------------

    [Test]
    public void EnumProperties_DevemRefletirAsColunasNumericas_QuandoColunasForemAtribuidas()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            MeasurementById = 2,
            BillingType = 3,
            LineProcessType = 1,
            MeasurementLineItemSource = 2,
            GuaranteedStatusId = 1,
            CalculationTypeId = 3,
            SaleRepRangeType = 1,
            GuaranteedMinimumType = 1,
            GuaranteedMinimumStatus = 1,
            MeasurementLineSource = 1
        };

        // Act/Assert =======================
        Assert.Multiple(() =>
        {
            // Assigning only the numeric columns must be enough for every Enum property to read
            // back the matching member. Here MeasurementById 2 reads as ByPercent.
            Assert.That(sut.MeasurementByEnum, Is.EqualTo(MeasurementByEnum.ByPercent));
            // BillingType 3 reads as Recurrence, one of the installment-based types in the billing
            // table above.
            Assert.That(sut.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Recurrence));
            Assert.That(sut.LineProcessTypeEnum, Is.EqualTo(LineProcessTypeEnum.PriceGuarantee));
            Assert.That(sut.MeasurementLineItemSourceEnum, Is.EqualTo(MeasurementLineItemSourceEnum.NewItem));
            Assert.That(sut.GuaranteedStatusEnum, Is.EqualTo(GuaranteedStatusEnum.Guaranteed));
            // CalculationTypeId 3 reads as Expression.
            Assert.That(sut.CalculationTypeEnum, Is.EqualTo(CalculationTypeEnum.Expression));
            // SaleRepRangeType and GuaranteedMinimumType have no predicate tests, so this read
            // direction and the reverse test below are their only coverage here.
            Assert.That(sut.SaleRepRangeTypeEnum, Is.EqualTo(SaleRepRangeTypeEnum.OneValueRange));
            Assert.That(sut.GuaranteedMinimumTypeEnum, Is.EqualTo(GuaranteedMinimumTypeEnum.MinimumValue));
            Assert.That(sut.GuaranteedMinimumStatusEnum, Is.EqualTo(GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue));
            // MeasurementLineSource 1 reads as MeasurementLineLinked, matching the origin table
            // above.
            Assert.That(sut.MeasurementLineSourceEnum, Is.EqualTo(MeasurementLineSourceEnum.MeasurementLineLinked));
        });
    }

    /// <summary>
    /// The reverse direction for the two enums that no earlier test assigns: setting the enum must
    /// update its numeric column.
    /// </summary>
    [Test]
    public void EnumProperties_DevemAtualizarAsColunasNumericas_QuandoEnumsForemAtribuidos()
    {
        // Arrange ==========================
        var sut = new MeasurementLine
        {
            SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.OneValueRange,
            GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.MinimumValue
        };

        // Assert ===========================
        Assert.Multiple(() =>
        {
            // The column must hold the int value of the member assigned, so a later save writes
            // the same number that reads back as this enum.
            Assert.That(sut.SaleRepRangeType, Is.EqualTo((int)SaleRepRangeTypeEnum.OneValueRange));
            Assert.That(sut.GuaranteedMinimumType, Is.EqualTo((int)GuaranteedMinimumTypeEnum.MinimumValue));
        });
    }

    // ---------------------------------------------------------------
    // Propriedades publicadas
    // ---------------------------------------------------------------

    [Test]
    public void MeasurementLine_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Arrange ==========================
        var vencimento = new DateTime(2026, 10, 15);
        // Two distinct reference dates are used, so swapping initial and final would show up as a
        // mismatch.
        var referenciaInicial = new DateTime(2026, 9, 1);
        var referenciaFinal = new DateTime(2026, 9, 30);
        // A separate line instance, so the reference can be checked by identity and not by value.
        var linhaOrigem = new MeasurementLine();
        // The type is written with its full namespace because no using directive covers it.
        var calculo = new ContractOne.Domain.CustomerBilling.BillingCalculations.BillingCalculation();
        // The list has one element, so it can be told apart from the empty list the constructor
        // creates.
        var camposUsuario = new System.Collections.Generic.List<UserFieldD> { new UserFieldD() };
        // Every numeric property gets a different value, from 1 to 41, so a getter that reads the
        // wrong backing field shows up as a mismatch instead of passing by coincidence.
        var sut = new MeasurementLine
        {
            Id = 1,
            MeasurementId = 2,
            ContractLineId = 3,
            SourceId = 4,
            ItemCode = "ITEM01",
            ItemName = "Item de teste",
            UnitMeasureId = "UN",
            QuantityBalance = 5m,
            Quantity = 6m,
            PriceUnit = 7m,
            LineTotal = 8m,
            LineTotalBalance = 9m,
            MeasurementValue = 10m,
            MeasurementTotal = 11m,
            Discount = 12m,
            Guarantee = 13m,
            GuaranteeTotal = 14m,
            UsageId = 15,
            TaxCalcBase = 16m,
            TaxRate = 17m,
            TaxBase = 18m,
            TaxTotal = 19m,
            Notes = "Observação",
            OcrCode = "OCR1",
            OcrCode2 = "OCR2",
            OcrCode3 = "OCR3",
            OcrCode4 = "OCR4",
            OcrCode5 = "OCR5",
            InstallmentId = 20,
            WhsCode = "01",
            DueDate = vencimento,
            ValueBeforeCorrection = 21m,
            Corrected = true,
            LineNumSbo = 22,
            IsListItemOrigin = true,
            ContractLineItemId = 23,
            ContractLineItemPrice = 24m,
            ContractLineItemDesc = "Item da lista",
            UseDiscountLine = true,
            ProductExpression = "[A]+[B]",
            ProductExpressionFinal = "1+2",
            SaleReportValueSource = 25,
            SaleReportValueBase = 26m,
            SaleRepValueAfterCalc = 27m,
            PrjCode = "PRJ01",
            ProductUnitId = 28,
            ProductPriceSource = 29,
            InstallmentDocTotal = 30m,
            GuaranteedOwnerValue = 31m,
            TotalAfterGuaranteedOwnerValue = 32m,
            TotalBeforeGuaranteedOwnerValue = 33m,
            GrossUpPercent = 34m,
            GrossUpValue = 35m,
            UseGrossUp = true,
            MsrValueBeforeGrossUp = 36m,
            ReferenceDateInitial = referenciaInicial,
            ReferenceDateFinal = referenciaFinal,
            DiscProratedMsr = 37m,
            TotalAfterDiscProratedMsr = 38m,
            MeasurementQuantityTotal = 39m,
            NotValiUserField = true,
            UpdateOnlyUserFields = true,
            DiscPercentInstallment = 40m,
            ProductExpressionDesc = "Descrição da expressão",
            MeasurementLineRef = linhaOrigem,
            ConsiderGuaranteedOwnerValueInOrder = true,
            BillingCalculation = calculo,
            TotalAfterDiscProratedMsrTwoDecimalTemp = 41m,
            UserFieldsTemp = camposUsuario
        };

        // Assert ===========================
        Assert.Multiple(() =>
        {
            // Inside Assert.Multiple every failing property is reported in one run instead of the
            // test stopping at the first.
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementId, Is.EqualTo(2));
            Assert.That(sut.ContractLineId, Is.EqualTo(3));
            Assert.That(sut.SourceId, Is.EqualTo(4));
            Assert.That(sut.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(sut.ItemName, Is.EqualTo("Item de teste"));
            Assert.That(sut.UnitMeasureId, Is.EqualTo("UN"));
            Assert.That(sut.QuantityBalance, Is.EqualTo(5m));
            Assert.That(sut.Quantity, Is.EqualTo(6m));
            Assert.That(sut.PriceUnit, Is.EqualTo(7m));
            Assert.That(sut.LineTotal, Is.EqualTo(8m));
            Assert.That(sut.LineTotalBalance, Is.EqualTo(9m));
            Assert.That(sut.MeasurementValue, Is.EqualTo(10m));
            Assert.That(sut.MeasurementTotal, Is.EqualTo(11m));
            Assert.That(sut.Discount, Is.EqualTo(12m));
            Assert.That(sut.Guarantee, Is.EqualTo(13m));
            Assert.That(sut.GuaranteeTotal, Is.EqualTo(14m));
            Assert.That(sut.UsageId, Is.EqualTo(15));
            Assert.That(sut.TaxCalcBase, Is.EqualTo(16m));
            Assert.That(sut.TaxRate, Is.EqualTo(17m));
            Assert.That(sut.TaxBase, Is.EqualTo(18m));
            Assert.That(sut.TaxTotal, Is.EqualTo(19m));
            Assert.That(sut.Notes, Is.EqualTo("Observação"));
            Assert.That(sut.OcrCode, Is.EqualTo("OCR1"));
            Assert.That(sut.OcrCode2, Is.EqualTo("OCR2"));
            Assert.That(sut.OcrCode3, Is.EqualTo("OCR3"));
            Assert.That(sut.OcrCode4, Is.EqualTo("OCR4"));
            Assert.That(sut.OcrCode5, Is.EqualTo("OCR5"));
            Assert.That(sut.InstallmentId, Is.EqualTo(20));
            Assert.That(sut.WhsCode, Is.EqualTo("01"));
            // DueDate must come back as the same DateTime that was assigned.
            Assert.That(sut.DueDate, Is.EqualTo(vencimento));
            Assert.That(sut.ValueBeforeCorrection, Is.EqualTo(21m));
            Assert.That(sut.Corrected, Is.True);
            Assert.That(sut.LineNumSbo, Is.EqualTo(22));
            Assert.That(sut.IsListItemOrigin, Is.True);
            Assert.That(sut.ContractLineItemId, Is.EqualTo(23));
            Assert.That(sut.ContractLineItemPrice, Is.EqualTo(24m));
            Assert.That(sut.ContractLineItemDesc, Is.EqualTo("Item da lista"));
            Assert.That(sut.UseDiscountLine, Is.True);
            Assert.That(sut.ProductExpression, Is.EqualTo("[A]+[B]"));
            Assert.That(sut.ProductExpressionFinal, Is.EqualTo("1+2"));
            Assert.That(sut.SaleReportValueSource, Is.EqualTo(25));
            Assert.That(sut.SaleReportValueBase, Is.EqualTo(26m));
            Assert.That(sut.SaleRepValueAfterCalc, Is.EqualTo(27m));
            Assert.That(sut.PrjCode, Is.EqualTo("PRJ01"));
            Assert.That(sut.ProductUnitId, Is.EqualTo(28));
            Assert.That(sut.ProductPriceSource, Is.EqualTo(29));
            Assert.That(sut.InstallmentDocTotal, Is.EqualTo(30m));
            Assert.That(sut.GuaranteedOwnerValue, Is.EqualTo(31m));
            Assert.That(sut.TotalAfterGuaranteedOwnerValue, Is.EqualTo(32m));
            Assert.That(sut.TotalBeforeGuaranteedOwnerValue, Is.EqualTo(33m));
            Assert.That(sut.GrossUpPercent, Is.EqualTo(34m));
            Assert.That(sut.GrossUpValue, Is.EqualTo(35m));
            Assert.That(sut.UseGrossUp, Is.True);
            Assert.That(sut.MsrValueBeforeGrossUp, Is.EqualTo(36m));
            // Initial and final reference dates are compared separately, which catches a getter
            // pair that returns the same field.
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(referenciaInicial));
            Assert.That(sut.ReferenceDateFinal, Is.EqualTo(referenciaFinal));
            Assert.That(sut.DiscProratedMsr, Is.EqualTo(37m));
            Assert.That(sut.TotalAfterDiscProratedMsr, Is.EqualTo(38m));
            Assert.That(sut.MeasurementQuantityTotal, Is.EqualTo(39m));
            Assert.That(sut.NotValiUserField, Is.True);
            Assert.That(sut.UpdateOnlyUserFields, Is.True);
            Assert.That(sut.DiscPercentInstallment, Is.EqualTo(40m));
            Assert.That(sut.ProductExpressionDesc, Is.EqualTo("Descrição da expressão"));
            // Is.SameAs checks reference identity, so the linked line must be kept as the very
            // instance assigned and not a copy.
            Assert.That(sut.MeasurementLineRef, Is.SameAs(linhaOrigem));
            Assert.That(sut.ConsiderGuaranteedOwnerValueInOrder, Is.True);
            // The billing calculation is likewise kept by reference.
            Assert.That(sut.BillingCalculation, Is.SameAs(calculo));
            Assert.That(sut.TotalAfterDiscProratedMsrTwoDecimalTemp, Is.EqualTo(41m));
            // The assigned list replaces the one the constructor created, and the same instance is
            // returned.
            Assert.That(sut.UserFieldsTemp, Is.SameAs(camposUsuario));
        });
    }

    // ---------------------------------------------------------------
    // Teste de mapeamento estrutural
    // ---------------------------------------------------------------

    [Test]
    public void Table_DeveApontarParaTabelaDeLinhaDaMedicao_QuandoOMapeamentoForInspecionado()
    {
        // Arrange =========================
        var tipo = typeof(MeasurementLine);

        // Act =============================
        var result = tipo.GetCustomAttribute<TableAttribute>();

        // Assert ==========================
        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLine"));
    }

    /// <summary>
    /// Like the table test above, which compares TableAttribute.Name through ?. so a missing
    /// attribute fails the assertion instead of throwing, this test reads LinqToDB mapping by
    /// reflection. The property is looked up by the string "Id", so renaming it breaks the lookup.
    /// </summary>
    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        // Arrange =========================
        var propriedade = typeof(MeasurementLine).GetProperty("Id");

        // Act =============================
        var result = propriedade.GetCustomAttribute<ColumnAttribute>();

        // Assert ==========================
        Assert.Multiple(() =>
        {
            // A missing ColumnAttribute fails here first, before the two flag checks read from it.
            Assert.That(result, Is.Not.Null);
            Assert.That(result.IsPrimaryKey, Is.True);
            // IsPrimaryKey together with IsIdentity marks Id as the key whose value LinqToDB
            // treats as generated by the database.
            Assert.That(result.IsIdentity, Is.True);
        });
    }
}
