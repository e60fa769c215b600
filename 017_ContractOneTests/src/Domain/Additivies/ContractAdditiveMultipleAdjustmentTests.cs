/*
 * Pins down how ContractAdditiveMultipleAdjustment.Validate is expected to behave: it returns a
 * list of error messages, not thrown exceptions, and it is empty when the chosen options are
 * consistent. Each expected message is built by creating the matching exception with no arguments
 * and reading its Message, so every assertion depends on those messages being fixed text. Several
 * tests check only result.First(), which ties them to the order in which Validate adds errors. One
 * test checks that every violated rule is reported together, and the last checks that the
 * properties keep their assigned values.
 */
using System.Linq;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Additivies.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies
{
    /// <summary>
    /// Each test builds a new instance with an object initializer, so nothing is shared between
    /// tests and any property left unset keeps its default.
    /// </summary>
    [TestFixture]
    public class ContractAdditiveMultipleAdjustmentTests
    {
        /// <summary>
        /// With every Chk flag false there is nothing to adjust, so the first message must be the
        /// select-an-option error. ChkAsForParticipation is not set here and stays at its default.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoNenhumForPreenchido()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = false,
                ChkPaymentTerms = false,
                ChkPayMethod = false,
                ChkWhsCode = false,
                ChkAccountsForParticipation = false,
                ChkAsForDate = false,
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result.First(), Is.EqualTo(new SelectAnOptionInsertException().Message));
        }

        /// <summary>
        /// The branch rule flags a new company that equals the old one. For example, OldCompanyId 1
        /// and NewCompanyId 1 gives the different-branch error.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdEstiverPreenchidoEoNewCompanyIdForIgualAoOldCompanyId()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 1
            };

            //Act
            var result = sut.Validate();

            // First() throws if the list is empty, so this line also requires at least one error.
            Assert.That(result.First(), Is.EqualTo(new SelectADifferentBranchException().Message));
        }

        /// <summary>
        /// A NewCompanyId of 0 counts as no branch chosen and must give the select-a-branch error,
        /// not the different-branch error.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdEstiverPreenchidoEoNewCompanyForZero()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 0
            };

            //Act
            var result = sut.Validate();

            Assert.That(result.First(), Is.EqualTo(new SelectABranchException().Message));
        }

        /// <summary>
        /// The company change here is valid, 1 to 2, but ChkWhsCode is false, so the
        /// company-needs-deposit rule is also broken.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkPayMethodForPreenchidoENewPayMethodEstiverVazio()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2,
                ChkPayMethod = true,
                NewPayMethod = ""
            };

            //Act
            var result = sut.Validate();

            // Because the payment-method message must come first, Validate has to check the
            // payment method before the company-requires-deposit rule.
            Assert.That(result.First(), Is.EqualTo(new SelectAPaymentMethod().Message));
        }

        /// <summary>
        /// A null NewPayMethod is treated the same as an empty string.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoOChkPayMethodForPreenchidoENewPayMethodForNulo()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkPayMethod = true,
                NewPayMethod = null
            };

            //Act
            var result = sut.Validate();

            Assert.That(result.First(), Is.EqualTo(new SelectAPaymentMethod().Message));
        }

        /// <summary>
        /// Both cases change the company from 1 to 2 with a valid payment method. In one case the
        /// deposit is not selected; in the other it is selected but empty. Both must report the
        /// company-needs-deposit message first. In the (true, "") case the select-a-deposit error
        /// also applies, so the company rule must be added before it.
        /// </summary>
        [Test]
        [TestCase(false, "teste")]
        [TestCase(true, "")]
        public void Validate_DeveRetornarErro_QuandoOChkCompanyIdForPreenchidoENewWhsCodeEstiverVazioOuchkWhsCodeEstiverFalso(bool chkWhsCode, string newWhsCode)
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2,
                ChkPayMethod = true,
                NewPayMethod = "teste",
                ChkWhsCode = chkWhsCode,
                NewWhsCode = newWhsCode
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result.First(), Is.EqualTo(new WhenChangingTheCompanyNecessaryInformNewDepositException().Message));
        }

        /// <summary>
        /// Without a company change, an empty NewWhsCode with ChkWhsCode true gives only the plain
        /// select-a-deposit error.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarErro_QuandoONewWhsCodeEstiverVazioEochkWhsCodeEstiverPreenchido()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkWhsCode = true,
                NewWhsCode = ""
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result.First(), Is.EqualTo(new SelectADeposit().Message));
        }

        /// <summary>
        /// Three options are selected and each one is invalid. Validate must collect every error
        /// instead of stopping at the first.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarTodosOsErros_QuandoMaisDeUmaRegraForViolada()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 1,
                ChkPayMethod = true,
                NewPayMethod = "",
                ChkWhsCode = true,
                NewWhsCode = ""
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.Multiple(() =>
            {
                // The count is exactly 4: different branch, payment method, company-needs-deposit
                // and deposit. Any extra or merged message would break this test.
                Assert.That(result, Has.Count.EqualTo(4));
                Assert.That(result, Does.Contain(new SelectADifferentBranchException().Message));
                Assert.That(result, Does.Contain(new SelectAPaymentMethod().Message));
                Assert.That(result, Does.Contain(new WhenChangingTheCompanyNecessaryInformNewDepositException().Message));
                Assert.That(result, Does.Contain(new SelectADeposit().Message));
            });
        }

        /// <summary>
        /// Selecting only the payment method, with a non-empty value, is enough to pass. No other
        /// option is required.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarRespostaVazia_QuandoApenasAFormaDePagamentoForAlterada()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkPayMethod = true,
                NewPayMethod = "TRANSFERENCIA"
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// A real company change, 1 to 2, passes when ChkWhsCode is true and NewWhsCode is
        /// non-empty.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarRespostaVazia_QuandoAFilialForAlteradaComNovoDepositoInformado()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = 2,
                ChkWhsCode = true,
                NewWhsCode = "02"
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// A payment-terms change from 1 to 2 adds no errors, and no other option needs to be
        /// selected with it.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarRespostaVazia_QuandoApenasACondicaoDePagamentoForAlterada()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkPaymentTerms = true,
                OldPaymentTerms = 1,
                NewPaymentTerms = 2
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// Selecting both participation flags counts as a chosen option, so the select-an-option
        /// error does not appear.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarRespostaVazia_QuandoApenasAContabilizacaoPorParticipacaoForAlterada()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkAsForParticipation = true,
                ChkAccountsForParticipation = true
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// ChkAsForDate alone counts as a chosen option, even though no date-related values are
        /// set.
        /// </summary>
        [Test]
        public void Validate_DeveRetornarRespostaVazia_QuandoApenasADataDeConclusaoForAlterada()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                ChkAsForDate = true
            };

            //Act
            var result = sut.Validate();

            //Assert
            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// No Validate call is made here; the test only checks that each property stores the value
        /// it was given.
        /// </summary>
        [Test]
        public void ContractAdditiveMultipleAdjustment_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            //Arrange
            var sut = new ContractAdditiveMultipleAdjustment()
            {
                Id = 1,
                ContractAdditiveId = 2,
                OldCompanyId = 3,
                NewCompanyId = 4,
                ChkCompanyId = true,
                ChkPaymentTerms = true,
                OldPaymentTerms = 5,
                NewPaymentTerms = 6,
                ChkPayMethod = true,
                OldPayMethod = "BOLETO",
                NewPayMethod = "TRANSFERENCIA",
                ChkWhsCode = true,
                NewWhsCode = "02",
                ChkAsForParticipation = true,
                ChkAccountsForParticipation = true,
                ChkAsForDate = true
            };

            //Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.ContractAdditiveId, Is.EqualTo(2));
                Assert.That(sut.OldCompanyId, Is.EqualTo(3));
                Assert.That(sut.NewCompanyId, Is.EqualTo(4));
                Assert.That(sut.ChkCompanyId, Is.True);
                Assert.That(sut.ChkPaymentTerms, Is.True);
                Assert.That(sut.OldPaymentTerms, Is.EqualTo(5));
                Assert.That(sut.NewPaymentTerms, Is.EqualTo(6));
                Assert.That(sut.ChkPayMethod, Is.True);
                Assert.That(sut.OldPayMethod, Is.EqualTo("BOLETO"));
                Assert.That(sut.NewPayMethod, Is.EqualTo("TRANSFERENCIA"));
                Assert.That(sut.ChkWhsCode, Is.True);
                Assert.That(sut.NewWhsCode, Is.EqualTo("02"));
                Assert.That(sut.ChkAsForParticipation, Is.True);
                Assert.That(sut.ChkAccountsForParticipation, Is.True);
                Assert.That(sut.ChkAsForDate, Is.True);
            });
        }
    }
}
