/*
 * Checks that MeasurementProduct only stores data: values given through an object initializer come
 * back unchanged, and a new instance starts with zero numbers, a null unit code and
 * default(DateTime). Each test builds its own instance, so no state is shared between them.
 */
using ContractOne.Domain.Measurements.MeasurementProducts;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Measurements.MeasurementProducts
{
    [TestFixture]
    public class MeasurementProductTests
    {
        #region Constructor tests

        [Test]
        public void MeasurementProduct_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            var dataCriacao = new DateTime(2026, 1, 15);

            var sut = new MeasurementProduct
            {
                Id = 1,
                MeasurementId = 2,
                ProductUnitId = 3,
                ProductUnitCode = "UN",
                CreateDate = dataCriacao,
                CalculationFactor = 1.5m,
                AreaTotal = 100m
            };

            // Assert.Multiple reports every mismatching property in one run instead of stopping at
            // the first failure.
            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.MeasurementId, Is.EqualTo(2));
                Assert.That(sut.ProductUnitId, Is.EqualTo(3));
                Assert.That(sut.ProductUnitCode, Is.EqualTo("UN"));
                Assert.That(sut.CreateDate, Is.EqualTo(dataCriacao));
                Assert.That(sut.CalculationFactor, Is.EqualTo(1.5m));
                Assert.That(sut.AreaTotal, Is.EqualTo(100m));
            });
        }

        [Test]
        public void MeasurementProduct_DeveIniciarComValoresPadrao_QuandoForInstanciado()
        {
            var sut = new MeasurementProduct();

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.Zero);
                Assert.That(sut.MeasurementId, Is.Zero);
                Assert.That(sut.ProductUnitId, Is.Zero);
                // A null, not an empty string, is the expected starting unit code, so giving that
                // property an initial value of "" would fail this test.
                Assert.That(sut.ProductUnitCode, Is.Null);
                Assert.That(sut.CreateDate, Is.EqualTo(default(DateTime)));
                Assert.That(sut.CalculationFactor, Is.Zero);
                Assert.That(sut.AreaTotal, Is.Zero);
            });
        }

        #endregion
    }
}
