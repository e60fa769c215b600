/*
 * These NUnit tests check the rules of ContractAdditiveMultipleAdjustment.Validate. Each test
 * builds an instance with an object initializer and calls Validate. It then compares the first
 * message returned with the Message of a newly built exception from the Additivies.Exceptions
 * namespace. Tests aimed at later rules set valid values for the earlier checks, so that the
 * expected error comes first.
 */
using System.Linq;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Additivies.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Common.Additives
{
    [TestFixture]
    internal class ContractAdditiveMultipleAdjustmentTests
    {
        [Test]
        public void Validate_DeveRetornarErro_QuandoNenhumForPreenchido()
        { 
            // Every Chk flag is false, so no adjustment is selected, and the "select an option"
            // message must come first.
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = false,
                ChkPaymentTerms = false,
                ChkPayMethod = false,
                ChkWhsCode = false,
                ChkAccountsForParticipation = false,
                ChkAsForDate = false
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new SelectAnOptionInsertException().Message));
        }

        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdEstiverPreenchidoEoNewCompanyIdForIgualAoOldCompanyId()
        {
            // Old and new company are both 1, so the change is a no-op and must be rejected as the
            // same branch.
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 1
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new SelectADifferentBranchException().Message));
        }

        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdEstiverPreenchidoEoNewCompanyForZero()
        {
            // A NewCompanyId of 0 counts as no branch picked, which gives a different message from
            // the same-branch case.
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 0
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new SelectABranchException().Message));
        }

        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkPayMethodForPreenchidoENewPayMethodEstiverVazio()
        {
            // The company moves from 1 to 2, which passes the branch checks, so the empty
            // NewPayMethod error is the first message expected.
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2,
                ChkPayMethod = true,
                NewPayMethod = ""
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new SelectAPaymentMethod().Message));
        }

        /// <summary>
        /// Both cases change the company, so the same error is expected either way: (false,
        /// "teste") has a warehouse code but the flag is off, and (true, "") has the flag on but
        /// the code empty.
        /// </summary>
        [Test]
        [TestCase(false, "teste")]
        [TestCase(true, "")]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdForPreenchidoENewWhsCodeEstiverVazioOuchkWhsCodeEstiverFalso(bool chkWhsCode, string newWhsCode)
        {
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2,
                ChkPayMethod = true,
                NewPayMethod = "teste",
                ChkWhsCode = chkWhsCode,
                NewWhsCode = newWhsCode
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new WhenChangingTheCompanyNecessaryInformNewDepositException().Message));
        }

        [Test]
        public void Validate_DeveRetornarErro_QuandoONewWhsCodeEstiverVazioEochkWhsCodeEstiverPreenchido()
        {
            // ChkCompanyId is not set here, so an empty warehouse code expects the plain deposit
            // message rather than the company-change one.
            var contractAdditiveMultipleAdjustment = new ContractAdditiveMultipleAdjustment
            {
                ChkWhsCode = true,
                NewWhsCode = ""
            };

            Assert.That(contractAdditiveMultipleAdjustment.Validate().First(), Is.EqualTo(new SelectADeposit().Message));
        }
    }
}
