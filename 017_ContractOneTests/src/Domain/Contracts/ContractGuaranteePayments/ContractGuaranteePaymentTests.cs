/*
 * Checks ContractGuaranteePayment as a plain property holder and checks its LinqToDB mapping,
 * using NUnit. A factory builds a fully filled instance for the tests on kept values and on
 * cleared strings, and one test uses the bare constructor to fix the defaults. The remaining tests
 * read TableAttribute and ColumnAttribute through reflection. They pin the table name, require
 * every public property to be mapped as a column, and allow only Id to be the primary key, which
 * must also be an identity. No test shares an instance with another.
 */
using System.Reflection;

using ContractOne.Domain.Contracts.ContractGuaranteePayments;

using LinqToDB.Mapping;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractGuaranteePayments
{
    [TestFixture]
    public class ContractGuaranteePaymentTests
    {
        /// <summary>
        /// Compared with TableAttribute.Name, so renaming the mapped table means changing this
        /// value as well.
        /// </summary>
        private const string NomeDaTabela = "IV_C1_ContractGuaranteePayment";

        /// <summary>
        /// Returns a new object on each call, so a test that clears properties cannot leak into
        /// another test. The first test asserts exactly these values, so edits here must be
        /// mirrored there.
        /// </summary>
        private static ContractGuaranteePayment CriaPagamentoDeGarantia()
        {
            return new ContractGuaranteePayment
            {
                Id = 1,
                ContractId = 2,
                AlternativeNumber = "ALT-001",
                DocTotal = 1000m,
                Comments = "Pagamento de garantia",
                DocEntry = 10,
                StatusId = 1,
                DateAdd = new DateTime(2026, 01, 10),
                DateUpdate = new DateTime(2026, 02, 15),
                GroupCode = 3,
                PayMethCod = "BOL",
                CardCode = "C0001",
                CardName = "Cliente Teste",
                SeqCode = 1,
                Serial = 2,
                SeriesStr = "A",
                Model = "M1",
                InstNum = 1,
                UserName = "usuario.teste",
                CreatedBy = 5,
                ApprovalBy = 6,
                TypeDocumentId = 7
            };
        }

        [Test]
        public void ContractGuaranteePayment_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            var sut = CriaPagamentoDeGarantia();

            // Assert.Multiple records every mismatching property before failing, instead of
            // stopping at the first one.
            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.ContractId, Is.EqualTo(2));
                Assert.That(sut.AlternativeNumber, Is.EqualTo("ALT-001"));
                Assert.That(sut.DocTotal, Is.EqualTo(1000m));
                Assert.That(sut.Comments, Is.EqualTo("Pagamento de garantia"));
                Assert.That(sut.DocEntry, Is.EqualTo(10));
                Assert.That(sut.StatusId, Is.EqualTo(1));
                Assert.That(sut.DateAdd, Is.EqualTo(new DateTime(2026, 01, 10)));
                Assert.That(sut.DateUpdate, Is.EqualTo(new DateTime(2026, 02, 15)));
                Assert.That(sut.GroupCode, Is.EqualTo(3));
                Assert.That(sut.PayMethCod, Is.EqualTo("BOL"));
                Assert.That(sut.CardCode, Is.EqualTo("C0001"));
                Assert.That(sut.CardName, Is.EqualTo("Cliente Teste"));
                Assert.That(sut.SeqCode, Is.EqualTo(1));
                Assert.That(sut.Serial, Is.EqualTo(2));
                Assert.That(sut.SeriesStr, Is.EqualTo("A"));
                Assert.That(sut.Model, Is.EqualTo("M1"));
                Assert.That(sut.InstNum, Is.EqualTo(1));
                Assert.That(sut.UserName, Is.EqualTo("usuario.teste"));
                Assert.That(sut.CreatedBy, Is.EqualTo(5));
                Assert.That(sut.ApprovalBy, Is.EqualTo(6));
                Assert.That(sut.TypeDocumentId, Is.EqualTo(7));
            });
        }

        /// <summary>
        /// Pins the constructor defaults: numeric properties start at zero and string properties
        /// start at null.
        /// </summary>
        [Test]
        public void ContractGuaranteePayment_DeveIniciarComValoresPadrao_QuandoForInstanciado()
        {
            var sut = new ContractGuaranteePayment();

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.Zero);
                Assert.That(sut.ContractId, Is.Zero);
                Assert.That(sut.AlternativeNumber, Is.Null);
                Assert.That(sut.DocTotal, Is.Zero);
                Assert.That(sut.Comments, Is.Null);
                Assert.That(sut.DocEntry, Is.Zero);
                Assert.That(sut.StatusId, Is.Zero);
                // DateAdd defaults to DateTime.MinValue while DateUpdate defaults to null, so only
                // DateUpdate can hold null. Making either one nullable or non-nullable changes
                // which of these assertions holds.
                Assert.That(sut.DateAdd, Is.EqualTo(DateTime.MinValue));
                Assert.That(sut.DateUpdate, Is.Null);
                Assert.That(sut.GroupCode, Is.Zero);
                Assert.That(sut.PayMethCod, Is.Null);
                Assert.That(sut.CardCode, Is.Null);
                Assert.That(sut.CardName, Is.Null);
                Assert.That(sut.SeqCode, Is.Zero);
                Assert.That(sut.Serial, Is.Zero);
                Assert.That(sut.SeriesStr, Is.Null);
                Assert.That(sut.Model, Is.Null);
                Assert.That(sut.InstNum, Is.Zero);
                Assert.That(sut.UserName, Is.Null);
                Assert.That(sut.CreatedBy, Is.Zero);
                Assert.That(sut.ApprovalBy, Is.Zero);
                Assert.That(sut.TypeDocumentId, Is.Zero);
            });
        }

        [Test]
        public void ContractGuaranteePayment_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
        {
            // Starts from a filled instance so that each null assignment really replaces a value;
            // a new instance would already hold nulls and would prove nothing.
            var sut = CriaPagamentoDeGarantia();

            sut.AlternativeNumber = null;
            sut.Comments = null;
            sut.PayMethCod = null;
            sut.CardCode = null;
            sut.CardName = null;
            sut.SeriesStr = null;
            sut.Model = null;
            sut.UserName = null;

            Assert.Multiple(() =>
            {
                Assert.That(sut.AlternativeNumber, Is.Null);
                Assert.That(sut.Comments, Is.Null);
                Assert.That(sut.PayMethCod, Is.Null);
                Assert.That(sut.CardCode, Is.Null);
                Assert.That(sut.CardName, Is.Null);
                Assert.That(sut.SeriesStr, Is.Null);
                Assert.That(sut.Model, Is.Null);
                Assert.That(sut.UserName, Is.Null);
            });
        }

        [Test]
        public void Table_DeveApontarParaTabelaDePagamentoDeGarantia_QuandoOMapeamentoForInspecionado()
        {
            var type = typeof(ContractGuaranteePayment);

            // Returns null when the type carries no TableAttribute, which the first assertion
            // inside the block reports.
            var result = type.GetCustomAttribute<TableAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
            });
        }

        [Test]
        public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
        {
            // Looks the property up by nameof, so renaming Id in the entity keeps this lookup in
            // step.
            var prop = typeof(ContractGuaranteePayment).GetProperty(nameof(ContractGuaranteePayment.Id));

            // Both flags must be true, marking Id as the key whose value the database assigns on
            // insert.
            var result = prop.GetCustomAttribute<ColumnAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                Assert.That(result.IsPrimaryKey, Is.True);
                Assert.That(result.IsIdentity, Is.True);
            });
        }

        [Test]
        public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas()
        {
            // GetProperties with no arguments returns the public properties, so any public
            // property added without a ColumnAttribute makes this test fail.
            var propriedades = typeof(ContractGuaranteePayment).GetProperties();

            var result = propriedades
                .Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>())
                .ToArray();

            // Is.All.Not.Null checks each array element, so one unmapped property is enough to
            // fail the whole test.
            Assert.That(result, Is.All.Not.Null);
        }

        [Test]
        public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
        {
            var propriedades = typeof(ContractGuaranteePayment).GetProperties();

            // Dereferences the attribute without a null check, so a property lacking
            // ColumnAttribute throws here. This test therefore relies on the rule enforced by the
            // previous test.
            var result = propriedades
                .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey)
                .Select(propriedade => propriedade.Name)
                .ToArray();

            // The array comparison checks count and order, so it passes only when Id is the single
            // primary-key property. A second key column would make the result two elements long
            // and fail.
            Assert.That(result, Is.EqualTo(new[] { nameof(ContractGuaranteePayment.Id) }));
        }
    }
}
