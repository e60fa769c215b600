/*
 * Unit tests for MeasurementLineGuaranteed. They cover two enum-backed pairs: TypeEnum with Type,
 * and GuaranteedMinimumTypeEnum with GuaranteedMinimumType. Parameterized cases check that each
 * IsType or IsGuaranteedMinimumType helper is true only for its own enum value. The write-through
 * tests check that assigning an enum stores its integer in the paired property, and a final test
 * reads back every initialized value. Each test builds its own instance.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLineGuaranteeds;

[TestFixture]
public class MeasurementLineGuaranteedTests
{
    /// <summary>
    /// Rows cover None, Customer and Owner, each expecting exactly one of the three helpers to be
    /// true.
    /// </summary>
    [TestCase(GuaranteedTypeEnum.None, true, false, false)]
    [TestCase(GuaranteedTypeEnum.Customer, false, true, false)]
    [TestCase(GuaranteedTypeEnum.Owner, false, false, true)]
    public void IsType_DeveIdentificarOTipoDoGarantido_QuandoTipoForDefinido(
        GuaranteedTypeEnum tipo,
        bool esperadoNone,
        bool esperadoCustomer,
        bool esperadoOwner)
    {
        var sut = new MeasurementLineGuaranteed
        {
            TypeEnum = tipo
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.IsTypeNone(), Is.EqualTo(esperadoNone));
            Assert.That(sut.IsTypeCustomer(), Is.EqualTo(esperadoCustomer));
            Assert.That(sut.IsTypeOwner(), Is.EqualTo(esperadoOwner));
        });
    }

    /// <summary>
    /// Only None and MinimumValue are exercised; each row expects exactly one of the two helpers to
    /// be true.
    /// </summary>
    [TestCase(GuaranteedMinimumTypeEnum.None, true, false)]
    [TestCase(GuaranteedMinimumTypeEnum.MinimumValue, false, true)]
    public void IsGuaranteedMinimumType_DeveIdentificarOTipoDeGarantiaMinima_QuandoTipoForDefinido(
        GuaranteedMinimumTypeEnum tipo,
        bool esperadoNone,
        bool esperadoMinimumValue)
    {
        var sut = new MeasurementLineGuaranteed
        {
            GuaranteedMinimumTypeEnum = tipo
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.IsGuaranteedMinimumTypeNone(), Is.EqualTo(esperadoNone));
            Assert.That(sut.IsGuaranteedMinimumTypeMinimumValue(), Is.EqualTo(esperadoMinimumValue));
        });
    }

    [Test]
    public void TypeEnum_DeveRefletirNoType_QuandoOEnumForAtribuido()
    {
        var sut = new MeasurementLineGuaranteed();

        sut.TypeEnum = GuaranteedTypeEnum.Owner;

        Assert.Multiple(() =>
        {
            // Only the enum was assigned, so Type matching the cast integer shows the setter keeps
            // the integer property and the enum in step.
            Assert.That(sut.Type, Is.EqualTo((int)GuaranteedTypeEnum.Owner));
            Assert.That(sut.TypeEnum, Is.EqualTo(GuaranteedTypeEnum.Owner));
        });
    }

    [Test]
    public void GuaranteedMinimumTypeEnum_DeveRefletirNoGuaranteedMinimumType_QuandoOEnumForAtribuido()
    {
        var sut = new MeasurementLineGuaranteed();

        sut.GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.MinimumValue;

        Assert.Multiple(() =>
        {
            // The same write-through rule as for Type: only the enum is set, and
            // GuaranteedMinimumType must carry its integer value.
            Assert.That(sut.GuaranteedMinimumType, Is.EqualTo((int)GuaranteedMinimumTypeEnum.MinimumValue));
            Assert.That(sut.GuaranteedMinimumTypeEnum, Is.EqualTo(GuaranteedMinimumTypeEnum.MinimumValue));
        });
    }

    [Test]
    public void MeasurementLineGuaranteed_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Ids and Sequence use distinct numbers 1 to 6, and the amounts 10, 100, 90 and 80 differ,
        // so a getter reading the wrong field would fail.
        var sut = new MeasurementLineGuaranteed
        {
            FromMeasurementGrouped = true,
            ContractLineRefId = 1,
            Id = 2,
            MeasurementLineId = 3,
            MeasurementLineRefId = 4,
            MeasurementDiscount = 10m,
            MeasurementBaseValue = 100m,
            MeasurementBaseTotal = 90m,
            MeasurementValue = 80m,
            Sequence = 5,
            MeasurementLineRefOwnerId = 6
        };

        Assert.Multiple(() =>
        {
            // FromMeasurementGrouped is set to true because false would equal the bool default and
            // could not show that the value was stored.
            Assert.That(sut.FromMeasurementGrouped, Is.True);
            Assert.That(sut.ContractLineRefId, Is.EqualTo(1));
            Assert.That(sut.Id, Is.EqualTo(2));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(3));
            Assert.That(sut.MeasurementLineRefId, Is.EqualTo(4));
            Assert.That(sut.MeasurementDiscount, Is.EqualTo(10m));
            Assert.That(sut.MeasurementBaseValue, Is.EqualTo(100m));
            // MeasurementBaseTotal 90 equals MeasurementBaseValue 100 minus MeasurementDiscount
            // 10, but all three are assigned, so only storage is verified.
            Assert.That(sut.MeasurementBaseTotal, Is.EqualTo(90m));
            Assert.That(sut.MeasurementValue, Is.EqualTo(80m));
            Assert.That(sut.Sequence, Is.EqualTo(5));
            Assert.That(sut.MeasurementLineRefOwnerId, Is.EqualTo(6));
        });
    }
}
