/*
 * Checks the SQL fragment that ContractDownPaymentQueryService.GetDownPaymentCommittedExpression
 * builds from two table aliases. Both tests pass "T0" and "T1" and only search for substrings, so
 * they fix which column pairs each branch subtracts, but not how the CASE branches are ordered or
 * nested.
 */
using ContractOne.DI.Contracts;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Contracts
{
    [TestFixture]
    public class ContractDownPaymentCommittedExpressionTests
    {
        [Test]
        public void GetDownPaymentCommittedExpression_DeveComprometerTotalDoDocumento_QuandoDocumentoEstiverEmAberto()
        {
            var resultado = ContractDownPaymentQueryService.GetDownPaymentCommittedExpression("T0", "T1");

            // The open-document test ties the DocStatus 'O' check to T1, then expects T1's
            // document total minus T0's applied down payment, with the FC/F columns in the THEN
            // part and the plain columns in the ELSE part.
            Assert.That(resultado, Does.Contain("WHEN T1.[DocStatus] = 'O'"));
            Assert.That(resultado, Does.Contain("THEN ISNULL(T1.[DocTotalFC], 0) - ISNULL(T0.[DpApplNetF], 0)"));
            Assert.That(resultado, Does.Contain("ELSE ISNULL(T1.[DocTotal], 0) - ISNULL(T0.[DpApplNet], 0)"));
        }

        [Test]
        public void GetDownPaymentCommittedExpression_DeveComprometerSaldoPago_QuandoDocumentoEstiverFechado()
        {
            var resultado = ContractDownPaymentQueryService.GetDownPaymentCommittedExpression("T0", "T1");

            // For the closed-document case, both operands come from the T0 alias: paid net minus
            // applied net, again with a foreign-column THEN and a plain-column ELSE.
            Assert.That(resultado, Does.Contain("THEN ISNULL(T0.[PaidNetFc], 0) - ISNULL(T0.[DpApplNetF], 0)"));
            Assert.That(resultado, Does.Contain("ELSE ISNULL(T0.[PaidNet], 0) - ISNULL(T0.[DpApplNet], 0)"));
        }
    }
}
