/*
 * Checks the Verify helper's predicates against fixed inputs. It covers sorting form modes into
 * read-only and edit groups, comparing a TableAdapter's record state, and detecting null, DBNull,
 * empty strings, zero and the literal string "null". It also covers positive decimals and the
 * rejection of DateTime's minimum and maximum. Every test builds its own input, so the tests share
 * no state and can run in any order.
 */
using System;
using Obberel.DI;
using Obberel.UI;
using NUnit.Framework;
using ContractOne.Common.Verifications;

namespace ContractOne.Tests.Common.Verifications
{
    [TestFixture]
    public class VerifyTest
    {
        [Test]
        [TestCase(BoFormMode.fm_OK_MODE)]
        [TestCase(BoFormMode.fm_FIND_MODE)]
        [TestCase(BoFormMode.fm_PRINT_MODE)]
        [TestCase(BoFormMode.fm_VIEW_MODE)]
        public void DeveRetornarVerdadeiroSeFormularioForDeApenasLeitura(BoFormMode formularioModo)
        {
            bool result = Verify.IsFormReadOnly(formularioModo);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase(BoFormMode.fm_EDIT_MODE)]
        [TestCase(BoFormMode.fm_UPDATE_MODE)]
        public void DeveRetornarVerdadeiroSeFormularioForDeAtualizacao(BoFormMode formularioModo)
        {
            // EDIT and UPDATE count as edit modes, and the fixture below confirms they are not
            // read-only.
            bool result = Verify.IsFormEdit(formularioModo);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase(BoFormMode.fm_ADD_MODE)]
        [TestCase(BoFormMode.fm_EDIT_MODE)]
        [TestCase(BoFormMode.fm_UPDATE_MODE)]
        public void DeveRetornarFalsoSeFormularioForDeAdicaoouAtualizacao(BoFormMode formularioModo)
        {
            // ADD, EDIT and UPDATE all give false, so only the modes covered above count as
            // read-only.
            bool result = Verify.IsFormReadOnly(formularioModo);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase(eState.New)]
        [TestCase(eState.Add)]
        [TestCase(eState.Update)]
        [TestCase(eState.Delete)]
        public void DeveRetornar_Verdadeiro_Se_Status_Do_TableAdapter_For_Igual_AoInformado(eState state)
        {
            // StateRecord is set to the very value compared against, so each case tests equality
            // alone.
            var tableAdapter = new TableAdapter
            {
                StateRecord = state
            };

            bool result = Verify.IsEqualStateRecord(tableAdapter, state);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase(eState.New)]
        [TestCase(eState.Update)]
        [TestCase(eState.Delete)]
        public void DeveRetornarFalsoSeStatusDoTableAdapterNaoForIgualAoInformado(eState state)
        {
            // Add is left out of these cases, so the test relies on a freshly built TableAdapter
            // holding a StateRecord other than New, Update or Delete.
            var tableAdapter = new TableAdapter();

            bool result = Verify.IsEqualStateRecord(tableAdapter, state);
            Assert.That(result, Is.False);
        }

        [Test]
        public void DeveRetornarVerdadeiroSeObjetoForNulo()
        {
            object objeto = null;
            bool result = Verify.IsNull(objeto);
            Assert.That(result, Is.True);
        }

        [Test]
        public void DeveRetornarFalsoSeObjetoNaoForNulo()
        {
            var objeto = new object();
            bool result = Verify.IsNull(objeto);
            Assert.That(result, Is.False);
        }

        [Test]
        public void DeveRetornarVerdadeiroSeForNulo()
        {
            object os = null;
            // IsNullOrDbNull treats DBNull.Value, which ADO.NET uses for database NULLs, the same
            // as a null reference.
            bool result = Verify.IsNullOrDbNull(os);
            Assert.That(result, Is.True);
        }

        [Test]
        public void DeveRetornarVerdadeiroSeForDBNull()
        {
            object os = DBNull.Value;
            bool result = Verify.IsNullOrDbNull(os);
            Assert.That(result, Is.True);
        }

        [Test]
        public void DeveRetornarFalsoSeObjetoNaoForNuloOuDBNull()
        {
            var objeto = new object();
            bool result = Verify.IsNullOrDbNull(objeto);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void DeveRetornarVerdadeiroSeForStringNulaOuVazia(string texto)
        {
            // No whitespace-only case is given, so how IsNullOrEmpty treats blank text is not
            // pinned here.
            bool result = Verify.IsNullOrEmpty(texto);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase("teste")]
        public void DeveRetornarFalsoSeForStringForDiferenteDeVazia(string texto)
        {
            bool result = Verify.IsNullOrEmpty(texto);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase(null)]
        [TestCase(0)]
        [TestCase("0")]
        [TestCase("0.0")]
        public void DeveRetornarVerdadeiroSeForZeroOuNulo(object valor)
        {
            // Zero is recognised across types: null, int 0 and the strings "0" and "0.0" all give
            // true, while 1 and "0.01" in the later test give false.
            bool result = Verify.IsNullOrZero(valor);
            Assert.That(result, Is.True);
        }

        [Test]
        public void DeveRetornarVerdadeiroSeForDecimalZero()
        {
            decimal valor = 0;
            // The decimal is boxed into object, so IsNullOrZero must recognise a decimal zero as
            // well as int and string forms.
            bool result = Verify.IsNullOrZero(valor);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase(1)]
        public void DeveRetornarVerdadeiroSeForMaiorQueZero(decimal valor)
        {
            // NUnit converts the int attribute arguments to decimal. The cases 1 (true), 0 and -1
            // (false) show the check is strictly greater than zero.
            bool result = Verify.IsGreaterThanZero(valor);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase(0)]
        [TestCase(-1)]
        public void DeveRetornarFalsoSeNaoForMaiorQueZero(decimal valor)
        {
            bool result = Verify.IsGreaterThanZero(valor);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase(1)]
        [TestCase("0.01")]
        public void DeveRetornarFalsoSeNaoForIgualZero(object valor)
        {
            bool result = Verify.IsNullOrZero(valor);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase(null)]
        [TestCase("null")]
        [TestCase("Null")]
        public void DeveRetornarTrueSeForStringNull(object valor)
        {
            // Both the null reference and the word null in "null" or "Null" casing give true;
            // other text such as "Teste" gives false.
            bool result = Verify.IsStringNull(valor);
            Assert.That(result, Is.True);
        }

        [Test]
        [TestCase("Teste")]
        public void DeveRetornarFalsoSeForStringDiferenteDeNull(object valor)
        {
            bool result = Verify.IsStringNull(valor);
            Assert.That(result, Is.False);
        }

        [Test]
        [TestCase("2020-06-01")]
        [TestCase("2020/06/01")]
        [TestCase("01-06-2020")]
        [TestCase("01/06/2020")]
        [TestCase("2020-06-01 10:03:06")]
        [TestCase("2020/06/01 10:03:06")]
        [TestCase("01-06-2020 10:03:06")]
        [TestCase("01/06/2020 10:03:06")]
        [TestCase("2020-06-01 00:00:00")]
        public void DeveRetornarVerdadeiroSeForDataValida(DateTime data)
        {
            // NUnit converts each string argument to the DateTime parameter before the call, so
            // these cases cover dates with and without a time part, midnight included.
            var result = Verify.IsValidDate(data);
            Assert.That(result, Is.True);
        }

        [Test]
        public void DeveRetornarFalsoSeForDataMinima()
        {
            // DateTime.MinValue, the default of an unset DateTime, is reported invalid, and so is
            // MaxValue below.
            var data = DateTime.MinValue;
            var result = Verify.IsValidDate(data);
            Assert.That(result, Is.False);
        }

        [Test]
        public void DeveRetornarFalsoSeForDataMaxima()
        {
            var data = DateTime.MaxValue;
            var result = Verify.IsValidDate(data);
            Assert.That(result, Is.False);
        }
    }
}
