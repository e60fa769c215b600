/*
 * Exercises MeasurementTax in several areas: the required-field checks in Validate, the TaxSum
 * computation in RefreshTaxSum, the two Fill methods that copy tax settings from a contract tax or
 * a measurement line tax, and the payment-category check. Each test starts from
 * CriaMeasurementTax, which gives an instance that passes Validate, and changes one input so that
 * a failure points at that field. The Fill tests show that copying also recalculates TaxSum, using
 * the TaxBase already set on the instance.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractTaxes;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Measurements.MeasurementTaxes;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Measurements.MeasurementTaxes
{
    [TestFixture]
    public class MeasurementTaxTests
    {
        /// <summary>
        /// The defaults give a tax that passes Validate, as the first test shows. Named arguments
        /// let a test blank exactly one required field.
        /// </summary>
        private static MeasurementTax CriaMeasurementTax(
            int measurementId = 1,
            string wtCode = "IR",
            string category = "P")
        {
            return new MeasurementTax
            {
                MeasurementId = measurementId,
                WtCode = wtCode,
                Category = category
            };
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoImpostoForValido()
        {
            var sut = CriaMeasurementTax();

            Assert.DoesNotThrow(() => sut.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoMedicaoNaoForInformada()
        {
            var sut = CriaMeasurementTax(measurementId: 0);

            // Unlike Assert.Throws, Assert.Catch also accepts subclasses of Exception, so these
            // tests check only the message and not the exception type.
            var ex = Assert.Catch<Exception>(() => sut.Validate());

            // The expected message goes through the same i18n() extension as the text under test,
            // so the test stays in step with whatever that extension returns.
            Assert.That(ex.Message, Is.EqualTo("Medição é obrigatório no imposto.".i18n()));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoCodigoDoImpostoNaoForInformado()
        {
            var sut = CriaMeasurementTax(wtCode: string.Empty);

            var ex = Assert.Catch<Exception>(() => sut.Validate());

            Assert.That(ex.Message, Is.EqualTo("O Código do imposto é obrigatório.".i18n()));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoCategoriaDoImpostoNaoForInformada()
        {
            var sut = CriaMeasurementTax(category: string.Empty);

            var ex = Assert.Catch<Exception>(() => sut.Validate());

            // Unlike the two checks above, this expected message is a plain literal without
            // i18n(), so the thrown text must match it exactly.
            Assert.That(ex.Message, Is.EqualTo("Categoria do imposto não informada."));
        }

        [Test]
        public void RefreshTaxSum_DeveCalcularOValorDoImposto_QuandoDataDeEfetivacaoForPassada()
        {
            var sut = CriaMeasurementTax();
            // Yesterday's date makes the tax already effective. The dates are relative to
            // DateTime.Today, so these tests do not go stale.
            sut.EffecDate = DateTime.Today.AddDays(-1);
            sut.TaxBase = 1000m;
            sut.PrctBsAmnt = 100m;
            sut.Rate = 10m;

            sut.RefreshTaxSum();

            // The expected 100 agrees with base × percent-of-base × rate: 1000 × 100% × 10% = 100.
            Assert.That(sut.TaxSum, Is.EqualTo(100m));
        }

        [Test]
        public void RefreshTaxSum_DeveRetornarZero_QuandoDataDeEfetivacaoForFutura()
        {
            var sut = CriaMeasurementTax();
            // A future effective date gives a TaxSum of 0, even with the same amounts that give
            // 100 in the test above.
            sut.EffecDate = DateTime.Today.AddDays(1);
            sut.TaxBase = 1000m;
            sut.PrctBsAmnt = 100m;
            sut.Rate = 10m;

            sut.RefreshTaxSum();

            Assert.That(sut.TaxSum, Is.EqualTo(0m));
        }

        [Test]
        public void FillByContractTax_DeveMapearOsCamposDoImpostoDoContrato_QuandoChamado()
        {
            var sut = CriaMeasurementTax();
            var efetivacao = DateTime.Today.AddDays(-1);
            
            var contractTax = new ContractTax
            {
                Id = 7,
                ContractId = 55,
                WtCode = "INSS",
                WtName = "INSS",
                EffecDate = efetivacao,
                PrctBsAmnt = 100m,
                Rate = 11m,
                Category = "R"
            };

            sut.FillByContractTax(contractTax);

            Assert.Multiple(() =>
            {
                // ContractTaxId is taken from the contract tax line's Id (7), not from ContractId (55).
                Assert.That(sut.ContractTaxId, Is.EqualTo(7));
                Assert.That(sut.WtCode, Is.EqualTo("INSS"));
                Assert.That(sut.WtName, Is.EqualTo("INSS"));
                Assert.That(sut.EffecDate, Is.EqualTo(efetivacao));
                Assert.That(sut.PrctBsAmnt, Is.EqualTo(100m));
                Assert.That(sut.Rate, Is.EqualTo(11m));
                Assert.That(sut.Category, Is.EqualTo("R"));
            });
        }

        [Test]
        public void FillByContractTax_DeveAtualizarOTaxSum_QuandoChamado()
        {
            var sut = CriaMeasurementTax();
            // TaxBase is set on the measurement tax before filling, and the contract tax supplies
            // only the date, the percent of base and the rate. The expected 100 matches 1000 ×
            // 100% × 10%.
            sut.TaxBase = 1000m;
            
            var contractTax = new ContractTax
            {
                EffecDate = DateTime.Today.AddDays(-1),
                PrctBsAmnt = 100m,
                Rate = 10m
            };

            sut.FillByContractTax(contractTax);

            Assert.That(sut.TaxSum, Is.EqualTo(100m));
        }

        [Test]
        public void FillByMeasurementLineTax_DeveMapearOsCamposDoImpostoDaLinhaDeMedicao_QuandoChamado()
        {
            var sut = CriaMeasurementTax();
            var efetivacao = DateTime.Today.AddDays(-1);
            
            // The line tax carries no Id, and no ContractTaxId assertion is made here, unlike in
            // the contract tax mapping test.
            var lineTax = new MeasurementLineTax
            {
                WtCode = "IR",
                WtName = "Imposto de Renda",
                EffecDate = efetivacao,
                PrctBsAmnt = 100m,
                Rate = 15m,
                Category = "P"
            };

            sut.FillByMeasurementLineTax(lineTax);

            Assert.Multiple(() =>
            {
                Assert.That(sut.WtCode, Is.EqualTo("IR"));
                Assert.That(sut.WtName, Is.EqualTo("Imposto de Renda"));
                Assert.That(sut.EffecDate, Is.EqualTo(efetivacao));
                Assert.That(sut.PrctBsAmnt, Is.EqualTo(100m));
                Assert.That(sut.Rate, Is.EqualTo(15m));
                Assert.That(sut.Category, Is.EqualTo("P"));
            });
        }

        [Test]
        public void FillByMeasurementLineTax_DeveAtualizarOTaxSum_QuandoChamado()
        {
            var sut = CriaMeasurementTax();
            sut.TaxBase = 2000m;
            
            var lineTax = new MeasurementLineTax
            {
                EffecDate = DateTime.Today.AddDays(-1),
                PrctBsAmnt = 50m,
                Rate = 20m
            };

            sut.FillByMeasurementLineTax(lineTax);

            // The expected 200 agrees with 2000 × 50% × 20%. With a percent of base of 100
            // instead, the same figures would give 400.
            Assert.That(sut.TaxSum, Is.EqualTo(200m));
        }

        /// <summary>
        /// Only "P" counts as a payment category. A null category must return false rather than
        /// throw.
        /// </summary>
        [TestCase("P", true)]
        [TestCase("R", false)]
        [TestCase(null, false)]
        public void IsPaymentCategory_DeveIndicarSeACategoriaForPagamento_QuandoCategoriaForAvaliada(
            string categoria,
            bool esperado)
        {
            var sut = CriaMeasurementTax(category: categoria);

            var result = sut.IsPaymentCategory();

            Assert.That(result, Is.EqualTo(esperado));
        }

        [Test]
        public void MeasurementTax_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            // Id and DocEntry are plain stored values that no other test in this fixture sets.
            var sut = new MeasurementTax
            {
                Id = 1,
                DocEntry = 99
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.DocEntry, Is.EqualTo(99));
            });
        }
    }
}
