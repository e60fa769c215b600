/*
 * Tests that ClassificationAllowFutureDeliveyInvoiceDTO starts with CLR default values and stores
 * whatever is assigned to its three properties. The first test uses the parameterless constructor
 * with no initializer. The second sets each property through an object initializer and reads it
 * back.
 */
using ContractOne.Domain.Contracts.Classifications.DTOs;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications.DTOs
{
    [TestFixture]
    public class ClassificationAllowFutureDeliveyInvoiceDTOTests
    {
        [Test]
        public void Construtor_DeveInicializarPropriedadesComValoresPadrao_QuandoDTOForCriado()
        {
            // The expected values are the defaults for int and bool, so any initial value added in
            // the DTO would break this test.
            var sut = new ClassificationAllowFutureDeliveyInvoiceDTO();

            Assert.Multiple(() =>
            {
                Assert.That(sut.ClassificationId, Is.Zero);
                Assert.That(sut.AllowFutureDeliveyInvoice, Is.False);
                Assert.That(sut.NotCreateSalesOrder, Is.False);
            });
        }

        /// <summary>
        /// Across the three cases each flag is seen both true and false, and every id is nonzero,
        /// so a property that ignores its setter and keeps its default cannot pass.
        /// </summary>
        [TestCase(1, true, false)]
        [TestCase(20, false, true)]
        [TestCase(300, true, true)]
        public void Propriedades_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidas(
            int classificationId,
            bool allowFutureDeliveyInvoice,
            bool notCreateSalesOrder)
        {
            var sut = new ClassificationAllowFutureDeliveyInvoiceDTO
            {
                ClassificationId = classificationId,
                AllowFutureDeliveyInvoice = allowFutureDeliveyInvoice,
                NotCreateSalesOrder = notCreateSalesOrder
            };

            // Assert.Multiple reports every property that does not match at once, instead of
            // stopping at the first failure.
            Assert.Multiple(() =>
            {
                Assert.That(sut.ClassificationId, Is.EqualTo(classificationId));
                Assert.That(sut.AllowFutureDeliveyInvoice, Is.EqualTo(allowFutureDeliveyInvoice));
                Assert.That(sut.NotCreateSalesOrder, Is.EqualTo(notCreateSalesOrder));
            });
        }
    }
}
