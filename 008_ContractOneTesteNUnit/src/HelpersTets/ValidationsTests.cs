/*
 * Checks AssertionConcern.IsNumericInt against five strings. Decimal forms and plain text must be
 * rejected, while a positive and a negative whole number must be accepted.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Validations;
using NUnit.Framework;

namespace ContractOneTesteNUnit.HelpersTets
{
    [TestFixture()]
    public class ValidationsTests
    {
        // testa se é um número inteiro
        [Test]
        public void Verdadeiro_se_for_numeral()
        {
            // "2.00" must be rejected even though its value is whole, so the check is on the
            // written form and not on the numeric value.
            string numberDoble = "2.00";
            string numberReal = "2.5";
            string text = "teste";
            string number = "2";
            // The leading minus sign must not make the string fail.
            string number2 = "-2";

            Assert.IsFalse(AssertionConcern.IsNumericInt(numberDoble));
            Assert.IsFalse(AssertionConcern.IsNumericInt(numberReal));
            Assert.IsFalse(AssertionConcern.IsNumericInt(text));

            Assert.IsTrue(AssertionConcern.IsNumericInt(number));
            Assert.IsTrue(AssertionConcern.IsNumericInt(number2));
        }
    }
}
