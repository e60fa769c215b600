using System.Linq;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Additivies.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies.Exceptions
{
    [TestFixture]
    public class BranchChangeDepositMessageTests
    {
        /// <summary>
        /// A branch change with no new deposit gives one message, and it is not the payment method's.
        /// </summary>
        [Test]
        public void Validate_NaoDevePedirFormaDePagamento_QuandoAFilialMudarSemNovoDeposito()
        {
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2
            };

            var result = sut.Validate();

            Assert.That(result.Single(), Is.Not.EqualTo(new SelectAPaymentMethod().Message));
        }
    }
}
