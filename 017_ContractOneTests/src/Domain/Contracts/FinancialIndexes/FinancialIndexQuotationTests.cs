/*
 * Checks the FinancialIndexQuotation entity in two ways: by reading back the values assigned
 * through its setters and the defaults left after construction, and by reflecting over its
 * LinqToDB mapping attributes. CriaCotacaoDoIndice builds a new, fully populated instance for each
 * test that asks for one, so the tests share no mutable state and may run in any order. The
 * mapping tests read TableAttribute from the type and ColumnAttribute from each public property,
 * then compare them with NomeDaTabela and with ID as the only identity primary key.
 */
using NUnit.Framework;
using LinqToDB.Mapping;
using System;
using System.Linq;
using System.Reflection;
using ContractOne.Domain.Contracts.FinancialIndexes;

namespace ContractOne.Tests.Domain.Contracts.FinancialIndexes {

    /// <summary>
    /// Specifications describing expected behaviors of the FinancialIndexQuotation entity.
    /// </summary>
    [TestFixture]
    public class FinancialIndexQuotationTests {
        /// <summary>
        /// Reusable table name shared across specifications.
        /// </summary>
        private const string NomeDaTabela = "IV_C1_FinancialIndexQuotation";

        /// <summary>
        /// Builds a valid quotation used by the specifications.
        /// </summary>
        /// <returns>Initialized FinancialIndexQuotation instance.</returns>
        private static FinancialIndexQuotation CriaCotacaoDoIndice() {
            // Each call returns a new object, so a test that changes it cannot affect another;
            // these values must stay in step with the expectations in the round-trip test below.
            return new FinancialIndexQuotation {
                ID = 1,
                DateCreate = new DateTime(2026, 1, 1),
                FinancialIndex = 2,
                DateQotation = new DateTime(2026, 1, 5),
                AmountIndex = 1.0523m,
                QuotationType = 1,
                DecimalPlacesIndex = 4
            };
        }

        /// <summary>
        /// Assert.Multiple records every failing comparison instead of stopping at the first, so
        /// one run reports all properties that do not return what was assigned.
        /// </summary>
        [Test]
        public void FinancialIndexQuotation_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas() {
            // Arrange
            var sut = CriaCotacaoDoIndice();

            // Act & Assert
            Assert.Multiple(() => {
                Assert.That(sut.ID, Is.EqualTo(1));
                Assert.That(sut.DateCreate, Is.EqualTo(new DateTime(2026, 1, 1)));
                Assert.That(sut.FinancialIndex, Is.EqualTo(2));
                // The two dates differ (1 January against 5 January), so a getter that returned
                // the creation date in place of the quotation date fails here.
                Assert.That(sut.DateQotation, Is.EqualTo(new DateTime(2026, 1, 5)));
                // The decimal is compared exactly; 1.0523m carries four fractional digits, the
                // same count the helper sets in DecimalPlacesIndex.
                Assert.That(sut.AmountIndex, Is.EqualTo(1.0523m));
                Assert.That(sut.QuotationType, Is.EqualTo(1));
                Assert.That(sut.DecimalPlacesIndex, Is.EqualTo(4));
            });
        }

        [Test]
        public void FinancialIndexQuotation_DeveIniciarComValoresPadrao_QuandoForInstanciado() {
            // Arrange
            var sut = new FinancialIndexQuotation();

            // Act & Assert
            Assert.Multiple(() => {
                // Without initializers on the entity, construction leaves CLR defaults: zero for
                // the numeric properties and DateTime.MinValue for both dates; adding an
                // initializer to the entity means changing these expectations.
                Assert.That(sut.ID, Is.Zero);
                Assert.That(sut.DateCreate, Is.EqualTo(DateTime.MinValue));
                Assert.That(sut.FinancialIndex, Is.Zero);
                Assert.That(sut.DateQotation, Is.EqualTo(DateTime.MinValue));
                Assert.That(sut.AmountIndex, Is.Zero);
                Assert.That(sut.QuotationType, Is.Zero);
                Assert.That(sut.DecimalPlacesIndex, Is.Zero);
            });
        }

        [Test]
        public void Table_DeveApontarParaTabelaDeCotacaoDoIndice_QuandoOMapeamentoForInspecionado() {
            // Arrange
            var alvo = typeof(FinancialIndexQuotation);

            // Act
            var result = alvo.GetCustomAttribute<TableAttribute>();

            // Assert
            Assert.Multiple(() => {
                Assert.That(result, Is.Not.Null);
                // String equality here is ordinal and case-sensitive, so the mapped table name
                // must match NomeDaTabela character for character.
                Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
            });
        }

        [Test]
        public void ID_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado() {
            // Arrange
            var alvo = typeof(FinancialIndexQuotation).GetProperty(nameof(FinancialIndexQuotation.ID));

            // Act
            var result = alvo.GetCustomAttribute<ColumnAttribute>();

            // Assert
            Assert.Multiple(() => {
                Assert.That(result, Is.Not.Null);
                Assert.That(result.IsPrimaryKey, Is.True);
                // Both flags must be set on the same attribute: ID is expected to be the primary
                // key and an identity column at once.
                Assert.That(result.IsIdentity, Is.True);
            });
        }

        /// <summary>
        /// GetProperties with no arguments returns every public property, instance or static, so a
        /// new public property without ColumnAttribute adds a null entry and fails Is.All.Not.Null.
        /// </summary>
        [Test]
        public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas() {
            // Arrange
            var alvos = typeof(FinancialIndexQuotation).GetProperties();

            // Act
            var result = alvos.Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()).ToArray();

            // Assert
            Assert.That(result, Is.All.Not.Null);
        }

        /// <summary>
        /// This test relies on every property having ColumnAttribute, as the previous test checks;
        /// a property without it makes the Where lambda throw instead of failing the assertion. The
        /// expected array holds only ID, so an extra key column or a missing key both fail.
        /// </summary>
        [Test]
        public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas() {
            // Arrange
            var alvos = typeof(FinancialIndexQuotation).GetProperties();

            // Act
            var result = alvos.Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey)
                .Select(propriedade => propriedade.Name).ToArray();

            // Assert
            Assert.That(result, Is.EqualTo(new[] { nameof(FinancialIndexQuotation.ID) }));
        }
    }
}
