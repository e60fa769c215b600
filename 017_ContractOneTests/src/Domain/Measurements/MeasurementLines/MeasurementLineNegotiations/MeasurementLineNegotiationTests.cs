/*
 * Unit tests pin down the measurement-line negotiation entity: its negotiation type is exposed
 * both as an enum and as an integer, a new instance starts with a known type, plain properties
 * keep their assigned values, and the LinqToDB mapping targets a specific table. Each test builds
 * the entity directly with an object initializer, so no database or other service is involved.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineNegotiations;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineNegotiations;

[TestFixture]
public class MeasurementLineNegotiationTests
{
    /// <summary>
    /// Each case sets one enum value and expects exactly one of the three type checks to be true;
    /// for example, NegotiatedLimit should give false, true, false.
    /// </summary>
    [TestCase(ExpParamNegotiationTypeEnum.None, true, false, false)]
    [TestCase(ExpParamNegotiationTypeEnum.NegotiatedLimit, false, true, false)]
    [TestCase(ExpParamNegotiationTypeEnum.FixedValue, false, false, true)]
    public void IsNegotiationType_DeveIdentificarOTipoDeNegociacao_QuandoTipoForInformado
        (ExpParamNegotiationTypeEnum tipoNegociacao, bool nenhum, bool limiteNegociado, bool valorFixo)
    {
        var sut = new MeasurementLineNegotiation
        {
            NegotiationTypeEnum = tipoNegociacao
        };

        bool[] result =
        {
            sut.IsNegotiationTypeNone(),
            sut.IsNegotiationTypeNegotiatedLimit(),
            sut.IsNegotiationTypeFixedValue()
        };

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.EqualTo(new[] { nenhum, limiteNegociado, valorFixo }));
            // Setting the enum property must also change the integer NegotiationType to the enum's
            // numeric value, so the two properties have to stay in step.
            Assert.That(sut.NegotiationType, Is.EqualTo((int)tipoNegociacao));
        });
    }

    [Test]
    public void IsNegotiationTypeNone_DeveRetornarVerdadeiro_QuandoNegociacaoForRecemCriada()
    {
        var sut = new MeasurementLineNegotiation();

        // Nothing is assigned here, so the default negotiation type must count as None.
        bool result = sut.IsNegotiationTypeNone();

        Assert.That(result, Is.True);
    }

    [Test]
    public void MeasurementLineNegotiation_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // The type is written through the integer property and checked through the enum property,
        // which is the opposite direction from the parameterized test.
        var sut = new MeasurementLineNegotiation
        {
            Id = 1,
            MeasurementLineId = 2,
            MeasurementToOwnerId = 3,
            MeasurementLineToOwnerId = 4,
            BaseValue = 1000m,
            NegotiatedValue = 800m,
            NegotiationType = (int)ExpParamNegotiationTypeEnum.NegotiatedLimit,
            DocTotalToOwner = 200m
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.MeasurementToOwnerId, Is.EqualTo(3));
            Assert.That(sut.MeasurementLineToOwnerId, Is.EqualTo(4));
            Assert.That(sut.BaseValue, Is.EqualTo(1000m));
            Assert.That(sut.NegotiatedValue, Is.EqualTo(800m));
            Assert.That(sut.NegotiationTypeEnum, Is.EqualTo(ExpParamNegotiationTypeEnum.NegotiatedLimit));
            Assert.That(sut.DocTotalToOwner, Is.EqualTo(200m));
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeNegociacaoDaLinhaDaMedicao_QuandoOMapeamentoForInspecionado()
    {
        var type = typeof(MeasurementLineNegotiation);

        // GetCustomAttribute returns null when the class has no Table attribute, and the
        // null-conditional read below then turns a missing mapping into a failed equality rather
        // than an exception.
        var result = (LinqToDB.Mapping.TableAttribute)Attribute.GetCustomAttribute(type, typeof(LinqToDB.Mapping.TableAttribute));

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineNegotiation"));
    }
}
