/*
 * Tests the two-way conversion between WTCategoryEnum values and the WTCategory string members,
 * and the exceptions ToCatEnum raises for input outside those strings.
 */
using ContractOne.Domain.Sbo.Documents;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.Documents
{
    [TestFixture]
    public class WTCategoryTests
    {
        [Test]
        public void ToCatString_DeveRetornarStringCorreta_ParaCadaEnum()
        {
            // Act & Assert
            Assert.That(WTCategoryEnum.Invoice.ToCatString(), Is.EqualTo(WTCategory.invoice));
            Assert.That(WTCategoryEnum.Payment.ToCatString(), Is.EqualTo(WTCategory.payment));
        }

        /// <summary>
        /// ToCatEnum is called here as an extension on the string members and below as a static
        /// method, so both call forms are exercised.
        /// </summary>
        [Test]
        public void ToCatEnum_DeveRetornarEnumCorrespondente_ParaStringsValidas()
        {
            // Act & Assert
            Assert.That(WTCategory.invoice.ToCatEnum(), Is.EqualTo(WTCategoryEnum.Invoice));
            Assert.That(WTCategory.payment.ToCatEnum(), Is.EqualTo(WTCategoryEnum.Payment));
        }

        /// <summary>
        /// Assert.Throws requires the exact exception type, so a derived or different exception for
        /// "X" or null fails these tests.
        /// </summary>
        [Test]
        public void ToCatEnum_DeveLancarNotSupportedException_QuandoStringForInvalida()
        {
            // Arrange
            var invalidString = "X";

            // Act & Assert
            Assert.Throws<NotSupportedException>(() => WTCategory.ToCatEnum(invalidString));
        }

        [Test]
        public void ToCatEnum_DeveLancarArgumentNullException_QuandoStringForNula()
        {
            // Arrange
            string nullString = null;

            // Act & Assert
            Assert.Throws<ArgumentNullException>(() => WTCategory.ToCatEnum(nullString));
        }
    }
}
