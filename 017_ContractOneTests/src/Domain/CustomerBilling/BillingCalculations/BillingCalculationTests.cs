/*
 * Unit tests for BillingCalculation covering five areas: its defaults on construction, that every
 * settable property keeps the value it was given, the two-way mapping between the integer
 * AllowBillType and AllowBillTypeEnum, the UseGrossUp decision, and the totals that
 * SetDocTotalToAllow produces. SetDocTotalToAllow applies the discount percentage, then grosses
 * the discounted total up by dividing it by one minus the gross-up percentage and rounds to two
 * places. It then derives GrossUpValue as the difference, and the tests pin its handling of
 * negative totals and negative percentages. The remaining tests check the fixed or concatenated
 * explanation texts returned by the GetExpression methods.
 */
using System;
using NUnit.Framework;
using ContractOne.Common.Localizations;
using ContractOne.Domain.CustomerBilling.BillingCalculations;

namespace ContractOne.Tests.Domain.CustomerBilling.BillingCalculations;

/// <summary>
/// Each test builds its own BillingCalculation and there is no setup or teardown, so tests share no
/// state and can run in any order.
/// </summary>
[TestFixture]
public class BillingCalculationTests
{
    /// <summary>
    /// Pins the state of a newly constructed instance: not selected, valid, no error message, a
    /// zero total and the None bill type.
    /// </summary>
    [Test]
    public void Construtor_DeveCriarCalculoComValoresPadrao_QuandoInstanciado()
    {
        var sut = new BillingCalculation();

        Assert.That(sut.Sel, Is.False);
        Assert.That(sut.IsNotValid, Is.False);
        Assert.That(sut.ErrorMessage, Is.Null);
        Assert.That(sut.DocTotal, Is.EqualTo(decimal.Zero));
        Assert.That(sut.AllowBillTypeEnum, Is.EqualTo(AllowBillTypeEnum.None));
    }

    /// <summary>
    /// Every numeric property gets a different value (1 to 46), so a getter that returned another
    /// property's backing value would fail its own assertion instead of passing by coincidence.
    /// </summary>
    [Test]
    public void Propriedades_DevemManterValoresAtribuidos_QuandoCalculoForPreenchido()
    {
        var vencimento = new DateTime(2026, 10, 20);
        var faturamento = new DateTime(2026, 10, 5);
        // The reference date and the initial reference date are the same day, so these two
        // assertions cannot tell a swap of those two properties apart.
        var referencia = new DateTime(2026, 09, 01);
        var referenciaInicial = new DateTime(2026, 09, 01);
        var referenciaFinal = new DateTime(2026, 09, 30);
        var sut = new BillingCalculation
        {
            Sel = true,
            IsNotValid = true,
            ErrorMessage = "erro",
            DocTotalTemp = 1m,
            SaleRepValueBaseIsGreater = true,
            SeqToAllow = 2,
            ShouldWaitingAllowSalesOrder = true,
            AllowSumOfOwnersValuesSmallerThanTotalToRelease = true,
            DocId = 3,
            CompanyId = 4,
            ContractId = 5,
            ProductSaleReportType = 6,
            ClassificationId = 7,
            ClassificationType = 8,
            ClassificationProvisionType = 9,
            ContractLineId = 10,
            ItemCode = "ITEM",
            ItemName = "Item",
            CardCode = "C001",
            CardName = "Cliente",
            SourceId = 11,
            BillingType = 12,
            MeasurementById = 13,
            Quantity = 14m,
            PriceUnit = 15m,
            RecurrenceType = 16,
            Sequence = 17,
            DueDate = vencimento,
            DateBilling = faturamento,
            DiscPercent = 18m,
            TaxTotal = 19m,
            DiscTotal = 20m,
            DocTotal = 21m,
            InstallmentDocTotal = 22m,
            CalculationTypeId = 23,
            ReferenceDate = referencia,
            ReferenceDateInitial = referenciaInicial,
            ReferenceDateFinal = referenciaFinal,
            DisagreedStatusId = 24,
            Expression = "A+B",
            ExpressionFinal = "1+2",
            ProductExpressionDesc = "Expressao",
            SaleReportTotal = 25m,
            GuaranteedTotal = 26m,
            GuaranteedOwnerTotal = 27m,
            GuaranteedMinimumTotal = 28m,
            Guaranteed = true,
            GuaranteedSeq = 29,
            ChargeNegativeBalance = true,
            RmvCalculationTypeId = 30,
            SaleRepRangeType = 31,
            SaleReportValueSource = 32,
            SaleReportValueBase = 33m,
            SaleRepValueAfterCalc = 34m,
            DocTotalAfterDiscount = 35m,
            BaseValue = 36m,
            NegotiatedValue = 37m,
            NegotiationType = 38,
            GuaranteedMinimumType = 39,
            CondominiumIndexTypeId = 40,
            CondominiumMeasurementLineSource = 41,
            ExtraCostType = 42,
            GrossUpPercent = 43m,
            GrossUpValue = 44m,
            DocTotalToAllow = 45m,
            MonthlyLimit = 46m,
        };

        // Assert.Multiple runs every assertion and reports all mismatching properties together
        // instead of stopping at the first one.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Sel, Is.True);
            Assert.That(sut.IsNotValid, Is.True);
            Assert.That(sut.ErrorMessage, Is.EqualTo("erro"));
            Assert.That(sut.DocTotalTemp, Is.EqualTo(1m));
            Assert.That(sut.SaleRepValueBaseIsGreater, Is.True);
            Assert.That(sut.SeqToAllow, Is.EqualTo(2));
            Assert.That(sut.ShouldWaitingAllowSalesOrder, Is.True);
            Assert.That(sut.AllowSumOfOwnersValuesSmallerThanTotalToRelease, Is.True);
            Assert.That(sut.DocId, Is.EqualTo(3));
            Assert.That(sut.CompanyId, Is.EqualTo(4));
            Assert.That(sut.ContractId, Is.EqualTo(5));
            Assert.That(sut.ProductSaleReportType, Is.EqualTo(6));
            Assert.That(sut.ClassificationId, Is.EqualTo(7));
            Assert.That(sut.ClassificationType, Is.EqualTo(8));
            Assert.That(sut.ClassificationProvisionType, Is.EqualTo(9));
            Assert.That(sut.ContractLineId, Is.EqualTo(10));
            Assert.That(sut.ItemCode, Is.EqualTo("ITEM"));
            Assert.That(sut.ItemName, Is.EqualTo("Item"));
            Assert.That(sut.CardCode, Is.EqualTo("C001"));
            Assert.That(sut.CardName, Is.EqualTo("Cliente"));
            Assert.That(sut.SourceId, Is.EqualTo(11));
            Assert.That(sut.BillingType, Is.EqualTo(12));
            Assert.That(sut.MeasurementById, Is.EqualTo(13));
            Assert.That(sut.Quantity, Is.EqualTo(14m));
            Assert.That(sut.PriceUnit, Is.EqualTo(15m));
            Assert.That(sut.RecurrenceType, Is.EqualTo(16));
            Assert.That(sut.Sequence, Is.EqualTo(17));
            Assert.That(sut.DueDate, Is.EqualTo(vencimento));
            Assert.That(sut.DateBilling, Is.EqualTo(faturamento));
            Assert.That(sut.DiscPercent, Is.EqualTo(18m));
            Assert.That(sut.TaxTotal, Is.EqualTo(19m));
            Assert.That(sut.DiscTotal, Is.EqualTo(20m));
            Assert.That(sut.DocTotal, Is.EqualTo(21m));
            Assert.That(sut.InstallmentDocTotal, Is.EqualTo(22m));
            Assert.That(sut.CalculationTypeId, Is.EqualTo(23));
            Assert.That(sut.ReferenceDate, Is.EqualTo(referencia));
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(referenciaInicial));
            Assert.That(sut.ReferenceDateFinal, Is.EqualTo(referenciaFinal));
            Assert.That(sut.DisagreedStatusId, Is.EqualTo(24));
            Assert.That(sut.Expression, Is.EqualTo("A+B"));
            Assert.That(sut.ExpressionFinal, Is.EqualTo("1+2"));
            Assert.That(sut.ProductExpressionDesc, Is.EqualTo("Expressao"));
            Assert.That(sut.SaleReportTotal, Is.EqualTo(25m));
            Assert.That(sut.GuaranteedTotal, Is.EqualTo(26m));
            Assert.That(sut.GuaranteedOwnerTotal, Is.EqualTo(27m));
            Assert.That(sut.GuaranteedMinimumTotal, Is.EqualTo(28m));
            Assert.That(sut.Guaranteed, Is.True);
            Assert.That(sut.GuaranteedSeq, Is.EqualTo(29));
            Assert.That(sut.ChargeNegativeBalance, Is.True);
            Assert.That(sut.RmvCalculationTypeId, Is.EqualTo(30));
            Assert.That(sut.SaleRepRangeType, Is.EqualTo(31));
            Assert.That(sut.SaleReportValueSource, Is.EqualTo(32));
            Assert.That(sut.SaleReportValueBase, Is.EqualTo(33m));
            Assert.That(sut.SaleRepValueAfterCalc, Is.EqualTo(34m));
            Assert.That(sut.DocTotalAfterDiscount, Is.EqualTo(35m));
            Assert.That(sut.BaseValue, Is.EqualTo(36m));
            Assert.That(sut.NegotiatedValue, Is.EqualTo(37m));
            Assert.That(sut.NegotiationType, Is.EqualTo(38));
            Assert.That(sut.GuaranteedMinimumType, Is.EqualTo(39));
            Assert.That(sut.CondominiumIndexTypeId, Is.EqualTo(40));
            Assert.That(sut.CondominiumMeasurementLineSource, Is.EqualTo(41));
            Assert.That(sut.ExtraCostType, Is.EqualTo(42));
            Assert.That(sut.GrossUpPercent, Is.EqualTo(43m));
            Assert.That(sut.GrossUpValue, Is.EqualTo(44m));
            Assert.That(sut.DocTotalToAllow, Is.EqualTo(45m));
            Assert.That(sut.MonthlyLimit, Is.EqualTo(46m));
        });
    }

    /// <summary>
    /// Sets only the integer AllowBillType and reads the enum view, so the enum property must be
    /// computed from the integer and not stored apart from it.
    /// </summary>
    [Test]
    public void AllowBillTypeEnum_DeveRefletirValorInteiro_QuandoAllowBillTypeForAtribuido()
    {
        var sut = new BillingCalculation
        {
            AllowBillType = (int)AllowBillTypeEnum.ExtraCost
        };

        var resultado = sut.AllowBillTypeEnum;

        Assert.That(resultado, Is.EqualTo(AllowBillTypeEnum.ExtraCost));
    }

    /// <summary>
    /// The opposite direction: assigning the enum must write through to the integer AllowBillType.
    /// </summary>
    [Test]
    public void AllowBillTypeEnum_DeveAtualizarValorInteiro_QuandoEnumForAtribuido()
    {
        var sut = new BillingCalculation();

        sut.AllowBillTypeEnum = AllowBillTypeEnum.Calculation;

        Assert.That(sut.AllowBillType, Is.EqualTo((int)AllowBillTypeEnum.Calculation));
    }

    /// <summary>
    /// Gross-up is expected to be in use only when both the percentage and the value are positive;
    /// a zero on either side or a negative percentage with a positive value must give false.
    /// </summary>
    [TestCase(10, 100, true)]
    [TestCase(0, 100, false)]
    [TestCase(10, 0, false)]
    [TestCase(-5, 100, false)]
    public void UseGrossUp_DeveIndicarUsoDeGrossUp_ConformePercentualEValor(decimal percentual, decimal valor, bool esperado)
    {
        var sut = new BillingCalculation
        {
            GrossUpPercent = percentual,
            GrossUpValue = valor,
        };

        var resultado = sut.UseGrossUp();

        Assert.That(resultado, Is.EqualTo(esperado));
    }

    [Test]
    public void GetDocumentTotal_DeveRetornarDocTotal_QuandoChamado()
    {
        var sut = new BillingCalculation
        {
            DocTotal = 123.45m
        };

        var resultado = sut.GetDocumentTotal();

        Assert.That(resultado, Is.EqualTo(123.45m));
    }

    [Test]
    public void GetDocTotalToAllow_DeveRetornarTotalALiberar_QuandoChamado()
    {
        var sut = new BillingCalculation
        {
            DocTotalToAllow = 678.9m
        };

        var resultado = sut.GetDocTotalToAllow();

        Assert.That(resultado, Is.EqualTo(678.9m));
    }

    /// <summary>
    /// With no gross-up percentage, the discount alone sets both totals: 1000 less 10 percent is
    /// 900, and GrossUpValue stays zero.
    /// </summary>
    [Test]
    public void SetDocTotalToAllow_DeveAplicarDescontoSemGrossUp_QuandoPercentualDeGrossUpForZero()
    {
        var sut = new BillingCalculation
        {
            DocTotal = 1000m,
            DiscPercent = 10m
        };

        sut.SetDocTotalToAllow();

        Assert.That(sut.DocTotalAfterDiscount, Is.EqualTo(900m));
        Assert.That(sut.DocTotalToAllow, Is.EqualTo(900m));
        Assert.That(sut.GrossUpValue, Is.EqualTo(decimal.Zero));
        // With no gross-up, the measurement value for the billing calculation is expected to match
        // the discounted total of 900.
        Assert.That(sut.GetMeasurementValueByBillCalc(), Is.EqualTo(900m));
    }

    /// <summary>
    /// Gross-up is computed on the discounted total, not on DocTotal.
    /// </summary>
    [Test]
    public void SetDocTotalToAllow_DeveCalcularGrossUpSobreTotalComDesconto_QuandoPercentualDeGrossUpForInformado()
    {
        var sut = new BillingCalculation
        {
            DocTotal = 1000m,
            DiscPercent = 10m,
            GrossUpPercent = 10m
        };

        sut.SetDocTotalToAllow();

        Assert.That(sut.DocTotalAfterDiscount, Is.EqualTo(900m));
        // 900 divided by (1 - 10/100) is 1000; GrossUpValue is the difference, 1000 - 900 = 100,
        // and with both values positive UseGrossUp then reports true.
        Assert.That(sut.DocTotalToAllow, Is.EqualTo(1000m));
        Assert.That(sut.GrossUpValue, Is.EqualTo(100m));
        Assert.That(sut.UseGrossUp(), Is.True);
    }

    /// <summary>
    /// 100 divided by (1 - 3/100) = 100 / 0.97 = 103.0927…, which has to round to two decimal
    /// places.
    /// </summary>
    [Test]
    public void SetDocTotalToAllow_DeveArredondarParaDuasCasas_QuandoResultadoPossuirMaisCasasDecimais()
    {
        var sut = new BillingCalculation
        {
            DocTotal = 100m,
            DiscPercent = 0m,
            GrossUpPercent = 3m
        };

        sut.SetDocTotalToAllow();

        Assert.That(sut.DocTotalAfterDiscount, Is.EqualTo(100m));
        Assert.That(sut.DocTotalToAllow, Is.EqualTo(103.09m));
        // GrossUpValue is the rounded total less the discounted total, 103.09 - 100 = 3.09, so it
        // inherits the two-place rounding.
        Assert.That(sut.GrossUpValue, Is.EqualTo(3.09m));
    }

    /// <summary>
    /// A negative DocTotal is expected to pass through untouched: the 10 percent discount is not
    /// applied, and with no gross-up percentage both totals stay at -500.
    /// </summary>
    [Test]
    public void SetDocTotalToAllow_NaoDeveAplicarDesconto_QuandoTotalForNegativo()
    {
        var sut = new BillingCalculation
        {
            DocTotal = -500m,
            DiscPercent = 10m
        };

        sut.SetDocTotalToAllow();

        Assert.That(sut.DocTotalAfterDiscount, Is.EqualTo(-500m));
        Assert.That(sut.DocTotalToAllow, Is.EqualTo(-500m));
        Assert.That(sut.GrossUpValue, Is.EqualTo(decimal.Zero));
    }

    /// <summary>
    /// A negative gross-up percentage makes the divisor greater than one, so the total to allow
    /// ends up below the discounted total.
    /// </summary>
    [Test]
    public void SetDocTotalToAllow_DeveZerarGrossUp_QuandoTotalALiberarForMenorQueTotalComDesconto()
    {
        var sut = new BillingCalculation
        {
            DocTotal = 100m,
            GrossUpPercent = -10m,
            GrossUpValue = 50m
        };

        sut.SetDocTotalToAllow();

        // 100 divided by (1 - (-10/100)) = 100 / 1.1 = 90.909…, rounded to 90.91. Since that is
        // below the discounted 100, GrossUpValue must be reset to zero rather than set to a
        // negative difference.
        Assert.That(sut.DocTotalToAllow, Is.EqualTo(90.91m));
        Assert.That(sut.GrossUpValue, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void GetExpressionInstallment_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionInstallment();

        // The expected text goes through the same i18n call as the key, so the test checks that
        // the method uses this key and does not depend on the wording of any particular
        // translation.
        Assert.That(resultado, Is.EqualTo("Faturamento Parcelado/Recorrente: VALOR DA PARCELA".i18n()));
    }

    [Test]
    public void GetExpressionTextExpense_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextExpense();

        // Fixed text for expense-based items: accumulated expense times the item's unit price,
        // compared through i18n like the other fixed texts.
        Assert.That(resultado, Is.EqualTo("[ACUMULADO DA DESPESA] * [PREÇO UNITÁRIO DO ITEM]".i18n()));
    }

    [Test]
    public void GetExpressionTextExpression_DeveConcatenarDescricaoEExpressao_QuandoChamado()
    {
        // Neither value here goes through i18n; the description and the expression come straight
        // from the instance.
        var sut = new BillingCalculation
        {
            ProductExpressionDesc = "Aluguel",
            Expression = "[AREA] * [VALOR]"
        };

        var resultado = sut.GetExpressionTextExpression();

        // The product description and the raw expression are joined with a colon and a single
        // space, in that order.
        Assert.That(resultado, Is.EqualTo("Aluguel: [AREA] * [VALOR]"));
    }

    [Test]
    public void GetExpressionTextExpApportionment_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextExpApportionment();

        // Fixed text for expense apportionment, compared through i18n.
        Assert.That(resultado, Is.EqualTo("[ACUMULADO DO RATEIO DE DESPESAS]".i18n()));
    }

    [Test]
    public void GetExpressiontTextBySaleRepValueSourceFixedValue_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressiontTextBySaleRepValueSourceFixedValue();

        // Fixed text for a sales-report value taken from a fixed base value, compared through
        // i18n.
        Assert.That(resultado, Is.EqualTo("VALOR FIXO (VALOR BASE)".i18n()));
    }

    [Test]
    public void GetExpressionTextByOneValueRange_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextByOneValueRange();

        // The one-value-range and each-value-range methods are expected to return the same text:
        // the accumulated range calculation less the accumulated released or billed value of
        // guaranteed items.
        Assert.That(resultado, Is.EqualTo("[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]".i18n()));
    }

    [Test]
    public void GetExpressionTextByEachValueRange_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextByEachValueRange();

        // Same expected key as the one-value-range test, so a change to either method's text that
        // diverges from the other will fail here.
        Assert.That(resultado, Is.EqualTo("[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]".i18n()));
    }

    [Test]
    public void GetExpressionTextByInstallmentOrRecurrent_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextByInstallmentOrRecurrent();

        // Fixed text for installment or recurrent billing: the installment value alone.
        Assert.That(resultado, Is.EqualTo("[VALOR DA PARCELA]".i18n()));
    }

    [Test]
    public void GetExpressionTextByInstallmentCalcTypeValueMinimum_DeveRetornarTextoTraduzido_QuandoChamado()
    {
        var sut = new BillingCalculation();

        var resultado = sut.GetExpressionTextByInstallmentCalcTypeValueMinimum();

        // For the minimum-value calculation type, the text is the installment value less the
        // accumulated guaranteed minimum.
        Assert.That(resultado, Is.EqualTo("[VALOR DA PARCELA] - [ACUMULADO DO GARANTIDO MÍNIMO (VALOR MÍNIMO)]".i18n()));
    }
}
