/*
 * NUnit tests for the exception types of the additive domain, each building an exception and
 * checking its Message or its type. The contract-id exception must put the given id in its message
 * and be an Exception, and the parameterless ones must have a non-empty message. Further tests
 * check that SelectABranchException's message is the same across instances and that some of the
 * rule messages differ from one another.
 */
using System;
using ContractOne.Domain.Additivies.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies.Exceptions
{
    [TestFixture]
    public class AdditiveExceptionsTests
    {
        [Test]
        public void ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdate_DeveTerMensagemComOIdDoContrato_QuandoForInstanciada()
        {
            // Does.Contain matches a substring, so a two-digit id like 42 is less likely to match
            // by chance than a single digit would.
            const int contratoId = 42;
            var sut = new ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException(contratoId);

            // Assert.Multiple runs both checks and reports every failure, rather than stopping at
            // the first.
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
                Assert.That(sut.Message, Does.Contain(contratoId.ToString()));
            });
        }

        [Test]
        public void ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdate_DeveSerUmaExcecao_QuandoForInstanciada()
        {
            // The id value does not matter here, since only the runtime type is checked.
            var sut = new ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException(1);

            Assert.That(sut, Is.InstanceOf<Exception>());
        }

        [Test]
        public void SelectABranch_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new SelectABranchException();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        /// <summary>
        /// Two separate instances must give an equal message, so the text may not depend on
        /// per-instance state.
        /// </summary>
        [Test]
        public void SelectABranch_DeveManterAMesmaMensagemEntreInstancias_QuandoForInstanciadaMaisDeUmaVez()
        {
            var primeira = new SelectABranchException();
            var sut = new SelectABranchException();

            Assert.That(sut.Message, Is.EqualTo(primeira.Message));
        }

        [Test]
        public void SelectADeposit_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new SelectADeposit();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        [Test]
        public void SelectADifferentBranch_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new SelectADifferentBranchException();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        [Test]
        public void SelectAPaymentMethod_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new SelectAPaymentMethod();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        [Test]
        public void SelectAnOptionInsert_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new SelectAnOptionInsertException();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        [Test]
        public void WhenChangingTheCompanyNecessaryInformNewDeposit_DeveTerMensagemPadrao_QuandoForInstanciada()
        {
            var sut = new WhenChangingTheCompanyNecessaryInformNewDepositException();

            Assert.That(sut.Message, Is.Not.Null.And.Not.Empty);
        }

        /// <summary>
        /// Only four pairs are compared. For example, SelectADifferentBranchException is checked
        /// only against SelectABranchException, and
        /// WhenChangingTheCompanyNecessaryInformNewDepositException is not checked at all.
        /// </summary>
        [Test]
        public void ExcecoesDoAditivo_DevemTerMensagensDistintasPorRegra_QuandoForemInstanciadas()
        {
            var selecioneFilial = new SelectABranchException().Message;
            var selecioneFilialDiferente = new SelectADifferentBranchException().Message;
            var selecioneDeposito = new SelectADeposit().Message;
            var selecioneOpcao = new SelectAnOptionInsertException().Message;
            var selecioneFormaPagamento = new SelectAPaymentMethod().Message;

            // Each Is.Not.EqualTo fails if two rules share the same text, and Multiple reports all
            // such pairs together.
            Assert.Multiple(() =>
            {
                Assert.That(selecioneFilial, Is.Not.EqualTo(selecioneFilialDiferente));
                Assert.That(selecioneFilial, Is.Not.EqualTo(selecioneDeposito));
                Assert.That(selecioneOpcao, Is.Not.EqualTo(selecioneFormaPagamento));
                Assert.That(selecioneDeposito, Is.Not.EqualTo(selecioneFormaPagamento));
            });
        }
    }
}
