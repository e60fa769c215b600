/*
 * Exercises MeasurementDiscount's validation rules and amount calculations with NUnit. One factory
 * builds a discount that passes Validate, and each test overrides one or two fields to reach a
 * single rule: missing measurement, undefined type, empty description, zero value, missing group,
 * or a value above the document total. Further tests pin how GetDiscValue, GetDiscTotal and
 * RefreshTotal derive the amount for each value type, and how the group, type and balance checks
 * behave when called on their own.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementDiscounts;

[TestFixture]
public class MeasurementDiscountTests
{
    /// <summary>
    /// Defaults yield a valid discount (every id 1, type Value, DiscValue 10 against DocTotal 100),
    /// so overriding one argument isolates the rule a test targets.
    /// </summary>
    private static MeasurementDiscount CriaMeasurementDiscount(
        int measurementId = 1,
        int contractDiscountId = 1,
        int discountGroupId = 1,
        string description = "Desconto",
        TypeValueEnum tipoValor = TypeValueEnum.Value,
        decimal discValue = 10m,
        decimal docTotal = 100m) =>
        new()
        {
            MeasurementId = measurementId,
            ContractDiscountId = contractDiscountId,
            DiscountGroupId = discountGroupId,
            Description = description,
            TypeEnum = tipoValor,
            DiscValue = discValue,
            DocTotal = docTotal
        };

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoDescontoForValido()
    {
        var sut = CriaMeasurementDiscount();

        Assert.DoesNotThrow(() => sut.Validate());
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoMedicaoNaoForInformada()
    {
        var sut = CriaMeasurementDiscount(measurementId: 0);

        // Assert.Catch accepts any exception derived from Exception, so these tests fix only the
        // message; where the type matters, Assert.Throws is used, which requires the exact type.
        var ex = Assert.Catch<Exception>(() => sut.Validate());

        // The expected text runs through the same i18n() extension, so the comparison holds under
        // whatever translation it returns.
        Assert.That(ex.Message, Is.EqualTo("O desconto da medição deve conter o código da medição.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoTipoNaoForDefinido()
    {
        var sut = CriaMeasurementDiscount(tipoValor: TypeValueEnum.None);

        var ex = Assert.Catch<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("O desconto da medição deve ter um tipo de medição.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoDescricaoForVazia()
    {
        var sut = CriaMeasurementDiscount(description: string.Empty);

        var ex = Assert.Catch<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("Não definido descrição do desconto.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoValorDoDescontoForZero()
    {
        var sut = CriaMeasurementDiscount(discValue: decimal.Zero);

        var ex = Assert.Catch<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("O valor do desconto não pode ser Zero.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoGrupoDoDescontoForVazio()
    {
        var sut = CriaMeasurementDiscount(discountGroupId: 0);

        // Only the exception type is checked: a group id of 0 must fail Validate with
        // ArgumentException, matching what CheckIfDiscountGroupIsEmpty throws directly for the
        // same id below.
        Assert.Throws<ArgumentException>(() => sut.Validate());
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoValorDoDescontoForMaiorQueOTotalDaMedicao()
    {
        // A DiscValue of 150 against a DocTotal of 100 puts the discount above the measurement
        // total; the default of 10 stays below it.
        var sut = CriaMeasurementDiscount(discValue: 150m, docTotal: 100m);

        var ex = Assert.Catch<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("O valor dos descontos é maior que o saldo da medição".i18n()));
    }

    [Test]
    public void CheckIfDiscountGroupIsEmpty_DeveLancarArgumentException_QuandoGrupoForMenorOuIgualAZero()
    {
        var sut = CriaMeasurementDiscount(discountGroupId: 0);

        Assert.Throws<ArgumentException>(() => sut.CheckIfDiscountGroupIsEmpty());
    }

    [Test]
    public void CheckIfDiscountGroupIsEmpty_NaoDeveLancarExcecao_QuandoGrupoForInformado()
    {
        var sut = CriaMeasurementDiscount(discountGroupId: 5);

        Assert.DoesNotThrow(() => sut.CheckIfDiscountGroupIsEmpty());
    }

    [Test]
    public void CheckDiscountType_DeveLancarExcecao_QuandoDescontoDesvinculadoDoContratoNaoForDoTipoValor()
    {
        // With ContractDiscountId 0 and a Percentage type, the check must fail with the message
        // that such a discount may only be of type Value.
        var sut = CriaMeasurementDiscount(contractDiscountId: 0,
            tipoValor: TypeValueEnum.Percentage);

        var ex = Assert.Catch<Exception>(() => sut.CheckDiscountType(TypeValueEnum.Percentage));

        Assert.That(ex.Message,
            Is.EqualTo("Desconto desvinculado ao contrato só pode ser do tipo Valor.".i18n()));
    }

    [Test]
    public void CheckDiscountType_DeveLancarArgumentException_QuandoTipoNaoForValor()
    {
        // The contract discount id keeps its default of 1, yet Percentage still fails, here with
        // ArgumentException as the exact type; Value passes in the next test.
        var sut = CriaMeasurementDiscount(tipoValor: TypeValueEnum.Percentage);

        Assert.Throws<ArgumentException>(() => sut.CheckDiscountType(TypeValueEnum.Percentage));
    }

    [Test]
    public void CheckDiscountType_NaoDeveLancarExcecao_QuandoTipoForValor()
    {
        var sut = CriaMeasurementDiscount(tipoValor: TypeValueEnum.Value);

        Assert.DoesNotThrow(() => sut.CheckDiscountType(TypeValueEnum.Value));
    }

    [Test]
    public void CheckIfDiscValueLessThanMeasurementValue_DeveLancarExcecao_QuandoValorForMaiorQueOTotalDaMedicao()
    {
        // DiscValue stays at 10 in these three tests, so only the argument decides the outcome
        // against the DocTotal of 100: 150 throws, 100 (equal) passes and 50 passes.
        var sut = CriaMeasurementDiscount(discValue: 10m);

        var ex = Assert.Catch<Exception>(() => sut.CheckIfDiscValueLessThanMeasurementValue(150));

        Assert.That(ex.Message,
            Is.EqualTo("O valor dos descontos é maior que o saldo da medição".i18n()));
    }

    [Test]
    public void CheckIfDiscValueLessThanMeasurementValue_NaoDeveLancarExcecao_QuandoValorForIgualAoTotalDaMedicao()
    {
        var sut = CriaMeasurementDiscount(discValue: 10m);

        Assert.DoesNotThrow(() => sut.CheckIfDiscValueLessThanMeasurementValue(100));
    }

    [Test]
    public void CheckIfDiscValueLessThanMeasurementValue_NaoDeveLancarExcecao_QuandoValorForMenorQueOTotalDaMedicao()
    {
        var sut = CriaMeasurementDiscount(discValue: 10m);

        Assert.DoesNotThrow(() => sut.CheckIfDiscValueLessThanMeasurementValue(50));
    }

    [Test]
    public void GetDiscValue_DeveCalcularPercentualSobreOTotalDoDocumento_QuandoTipoForPercentual()
    {
        // Percentage reads DiscValue as a rate on DocTotal: 10% of 200 gives 20.
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Percentage,
            discValue: 10m,
            docTotal: 200m);

        var result = sut.GetDiscValue();

        Assert.That(result, Is.EqualTo(20m));
    }

    [Test]
    public void GetDiscValue_DeveRetornarOProprioValor_QuandoTipoForValor()
    {
        // Value returns DiscValue as is, 35, whatever DocTotal holds.
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Value,
            discValue: 35m,
            docTotal: 200m);

        var result = sut.GetDiscValue();

        Assert.That(result, Is.EqualTo(35m));
    }

    [Test]
    public void GetDiscValue_DeveManterOTotalOriginal_QuandoTipoNaoForDefinido()
    {
        // With type None the result is neither 10% of 100 nor 10, but the DiscTotal set
        // beforehand, 7.
        var sut = CriaMeasurementDiscount(tipoValor: TypeValueEnum.None, discValue: 10m, docTotal: 100m);
        sut.DiscTotal = 7m;

        var result = sut.GetDiscValue();

        Assert.That(result, Is.EqualTo(7m));
    }

    [Test]
    public void GetDiscTotal_DeveCalcularPercentualSobreOTotalDoDocumento_QuandoTipoForPercentual()
    {
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Percentage,
            discValue: 10m,
            docTotal: 200m);

        // The argument is 0 and the result is still 20, matching 10% of the DocTotal of 200.
        var result = sut.GetDiscTotal(0m);

        Assert.That(result, Is.EqualTo(20m));
    }

    [Test]
    public void GetDiscTotal_DeveRetornarOProprioValor_QuandoTipoForValor()
    {
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Value,
            discValue: 35m,
            docTotal: 200m);

        var result = sut.GetDiscTotal(0m);

        Assert.That(result, Is.EqualTo(35m));
    }

    [Test]
    public void GetDiscTotal_DeveManterODiscTotalAtual_QuandoTipoNaoForDefinido()
    {
        var sut = CriaMeasurementDiscount(tipoValor: TypeValueEnum.None, discValue: 10m, docTotal: 100m);
        sut.DiscTotal = 7m;

        // With type None the argument 42 does not reach the result; the current DiscTotal of 7
        // comes back.
        var result = sut.GetDiscTotal(42m);

        Assert.That(result, Is.EqualTo(7m));
    }

    [Test]
    public void RefreshTotal_DeveAtualizarDiscTotal_QuandoTipoForPercentual()
    {
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Percentage,
            discValue: 10m,
            docTotal: 200m);

        // RefreshTotal stores in DiscTotal the same figures GetDiscValue and GetDiscTotal return
        // for these inputs: 20 for 10% of 200 here, 35 for a plain value of 35 in the next test.
        sut.RefreshTotal();

        Assert.That(sut.DiscTotal, Is.EqualTo(20m));
    }

    [Test]
    public void RefreshTotal_DeveAtualizarDiscTotal_QuandoTipoForValor()
    {
        var sut = CriaMeasurementDiscount(
            tipoValor: TypeValueEnum.Value,
            discValue: 35m,
            docTotal: 200m);

        sut.RefreshTotal();

        Assert.That(sut.DiscTotal, Is.EqualTo(35m));
    }

    /// <summary>
    /// Only None reports true; Percentage and Value both report false.
    /// </summary>
    [TestCase(TypeValueEnum.None, true)]
    [TestCase(TypeValueEnum.Percentage, false)]
    [TestCase(TypeValueEnum.Value, false)]
    public void IsTypeNone_DeveIndicarSeOTipoNaoForDefinido_QuandoTipoForAvaliado(
        TypeValueEnum tipo,
        bool esperado)
    {
        var sut = CriaMeasurementDiscount(tipoValor: tipo);

        var result = sut.IsTypeNone();

        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void MeasurementDiscount_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var vencimento = new DateTime(2026, 6, 30);
        // The factory does not set these properties, so the object is built directly to check that
        // each keeps its assigned value.
        var sut = new MeasurementDiscount
        {
            Id = 1,
            InstallmentId = 2,
            DueDate = vencimento,
            Manual = true,
            DiscBalance = 10m
        };

        // Assert.Multiple runs every check in the block and reports all failures together instead
        // of stopping at the first.
        Assert.Multiple(
            () =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.InstallmentId, Is.EqualTo(2));
                Assert.That(sut.DueDate, Is.EqualTo(vencimento));
                Assert.That(sut.Manual, Is.True);
                Assert.That(sut.DiscBalance, Is.EqualTo(10m));
            });
    }
}
