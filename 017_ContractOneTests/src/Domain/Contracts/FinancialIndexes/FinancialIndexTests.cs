/*
 * Checks the FinancialIndex entity: that its setters store and return assigned values, that
 * construction leaves default values, and that its four string properties accept null. The
 * remaining tests reflect over the LinqToDB mapping, reading TableAttribute from the type and
 * ColumnAttribute from each public property, and compare them with NomeDaTabela and with ID as the
 * only identity primary key. CriaIndiceFinanceiro builds a new populated instance for each test
 * that needs one, so no state is shared between tests and the order in which they run does not
 * matter.
 */
using NUnit.Framework;
using LinqToDB.Mapping;
using System;
using System.Linq;
using System.Reflection;
using ContractOne.Domain.Contracts.FinancialIndexes;

namespace ContractOne.Tests.Domain.Contracts.FinancialIndexes {

    /// <summary>
    /// Specifications describing expected behaviors of the FinancialIndex entity.
    /// </summary>
    [TestFixture]
    public class FinancialIndexTests {
        /// <summary>
        /// Reusable table name shared across specifications.
        /// </summary>
        private const string NomeDaTabela = "IV_C1_FinancialIndex";

        /// <summary>
        /// Builds a valid financial index used by the specifications.
        /// </summary>
        /// <returns>Initialized FinancialIndex instance.</returns>
        private static FinancialIndex CriaIndiceFinanceiro() {
            // Every string property gets a non-null value here, so the null-clearing test starts
            // from set values and each null assignment is a real change; these values must match
            // the round-trip test's expectations.
            return new FinancialIndex {
                ID = 1,
                Date = new DateTime(2026, 1, 1),
                Symbol = "IGPM",
                IndexCategory = 2,
                Name = "IGP-M",
                CorrectionType = 1,
                CorrectionMode = 2,
                DecimalPlacesIndex = 4,
                DaysUseful = true,
                SourceIndex = 3,
                SourceState = "SP",
                SourceCounty = "São Paulo",
                SourceCodeCounty = 7107
            };
        }

        /// <summary>
        /// Assert.Multiple gathers every mismatch before failing, so a single run lists all
        /// properties whose setter and getter disagree.
        /// </summary>
        [Test]
        public void FinancialIndex_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas() {
            // Arrange
            var sut = CriaIndiceFinanceiro();

            // Act & Assert
            Assert.Multiple(() => {
                Assert.That(sut.ID, Is.EqualTo(1));
                Assert.That(sut.Date, Is.EqualTo(new DateTime(2026, 1, 1)));
                Assert.That(sut.Symbol, Is.EqualTo("IGPM"));
                Assert.That(sut.IndexCategory, Is.EqualTo(2));
                Assert.That(sut.Name, Is.EqualTo("IGP-M"));
                Assert.That(sut.CorrectionType, Is.EqualTo(1));
                Assert.That(sut.CorrectionMode, Is.EqualTo(2));
                Assert.That(sut.DecimalPlacesIndex, Is.EqualTo(4));
                // The fixture sets DaysUseful to true, the opposite of its default, so a setter
                // that ignored the assigned value would be caught.
                Assert.That(sut.DaysUseful, Is.True);
                Assert.That(sut.SourceIndex, Is.EqualTo(3));
                Assert.That(sut.SourceState, Is.EqualTo("SP"));
                // The comparison is ordinal, so the accented character in the county name must
                // round-trip unchanged.
                Assert.That(sut.SourceCounty, Is.EqualTo("São Paulo"));
                Assert.That(sut.SourceCodeCounty, Is.EqualTo(7107));
            });
        }

        [Test]
        public void FinancialIndex_DeveIniciarComValoresPadrao_QuandoForInstanciado() {
            // Arrange
            var sut = new FinancialIndex();

            // Act & Assert
            Assert.Multiple(() => {
                // With no initializers on the entity, construction leaves CLR defaults: zero for
                // numbers, DateTime.MinValue for Date, false for DaysUseful and null for strings;
                // giving any property an initializer means changing the matching line below.
                Assert.That(sut.ID, Is.Zero);
                Assert.That(sut.Date, Is.EqualTo(DateTime.MinValue));
                Assert.That(sut.Symbol, Is.Null);
                Assert.That(sut.IndexCategory, Is.Zero);
                Assert.That(sut.Name, Is.Null);
                Assert.That(sut.CorrectionType, Is.Zero);
                Assert.That(sut.CorrectionMode, Is.Zero);
                Assert.That(sut.DecimalPlacesIndex, Is.Zero);
                Assert.That(sut.DaysUseful, Is.False);
                Assert.That(sut.SourceIndex, Is.Zero);
                Assert.That(sut.SourceState, Is.Null);
                Assert.That(sut.SourceCounty, Is.Null);
                Assert.That(sut.SourceCodeCounty, Is.Zero);
            });
        }

        /// <summary>
        /// Confirms that each of the four string setters stores null as given rather than replacing
        /// it with another value or rejecting it.
        /// </summary>
        [Test]
        public void FinancialIndex_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas() {
            // Arrange
            var sut = CriaIndiceFinanceiro();

            // Act
            sut.Symbol = null;
            sut.Name = null;
            sut.SourceState = null;
            sut.SourceCounty = null;

            // Assert
            Assert.Multiple(() => {
                Assert.That(sut.Symbol, Is.Null);
                Assert.That(sut.Name, Is.Null);
                Assert.That(sut.SourceState, Is.Null);
                Assert.That(sut.SourceCounty, Is.Null);
            });
        }

        [Test]
        public void Table_DeveApontarParaTabelaDeIndiceFinanceiro_QuandoOMapeamentoForInspecionado() {
            // Arrange
            var alvo = typeof(FinancialIndex);

            // Act
            var result = alvo.GetCustomAttribute<TableAttribute>();

            // Assert
            Assert.Multiple(() => {
                Assert.That(result, Is.Not.Null);
                // The mapped table name must match NomeDaTabela exactly, including case, since
                // string equality is ordinal.
                Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
            });
        }

        /// <summary>
        /// nameof ties the lookup to the ID property at compile time, so renaming the property
        /// breaks the build rather than this test.
        /// </summary>
        [Test]
        public void ID_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado() {
            // Arrange
            var alvo = typeof(FinancialIndex).GetProperty(nameof(FinancialIndex.ID));

            // Act
            var result = alvo.GetCustomAttribute<ColumnAttribute>();

            // Assert
            Assert.Multiple(() => {
                Assert.That(result, Is.Not.Null);
                Assert.That(result.IsPrimaryKey, Is.True);
                // Both flags must be set together: ID is expected to be the primary key and an
                // identity column.
                Assert.That(result.IsIdentity, Is.True);
            });
        }

        /// <summary>
        /// GetProperties with no arguments returns every public property, instance or static, so
        /// any new public property lacking ColumnAttribute yields a null entry and fails
        /// Is.All.Not.Null.
        /// </summary>
        [Test]
        public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas() {
            // Arrange
            var alvos = typeof(FinancialIndex).GetProperties();

            // Act
            var result = alvos.Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()).ToArray();

            // Assert
            Assert.That(result, Is.All.Not.Null);
        }

        /// <summary>
        /// Relies on every property having ColumnAttribute, which the previous test checks; a
        /// property without it makes the Where lambda throw rather than fail the assertion. The
        /// expected array contains only ID, so both a second key column and a missing key fail.
        /// </summary>
        [Test]
        public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas() {
            // Arrange
            var alvos = typeof(FinancialIndex).GetProperties();

            // Act
            var result = alvos.Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey)
                .Select(propriedade => propriedade.Name).ToArray();

            // Assert
            Assert.That(result, Is.EqualTo(new[] { nameof(FinancialIndex.ID) }));
        }
    }
}
