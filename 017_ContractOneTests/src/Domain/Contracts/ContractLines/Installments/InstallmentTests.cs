/*
 * Tests the Installment entity: default state after construction, storage of plain properties, the
 * validation methods, the predicates derived from billing type and recurrence type, and the status
 * mutators. Most tests build an installment with ContractLineHelper.CriaParcela, passing a billing
 * type and a recurrence type, and optionally a status and a decimal that the discount tests vary.
 * Each test then calls one predicate, validator or mutator and asserts on the result.
 * Parameterized TestCase rows work as truth tables, and Assert.Multiple reports every failing
 * assertion in a block instead of stopping at the first.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Tests.Domain.Contracts.Helpers;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments
{
    [TestFixture]
    public class InstallmentTests
    {
        #region Construtor e Propriedades

        /// <summary>
        /// The collection must be non-null and empty right after construction, so code that adds
        /// guaranteed minimums needs no null check first.
        /// </summary>
        [Test]
        public void Construtor_DeveInicializarAListaDeGarantidosMinimos_QuandoParcelaForCriada()
        {
            // Arrange
            var parcela = new Installment();

            // Assert
            Assert.That(parcela.GuaranteedsMinimum, Is.Not.Null.And.Empty);
        }

        [Test]
        public void PropriedadesEscalares_DevemArmazenarOsValoresAtribuidos_QuandoForemDefinidas()
        {
            // Arrange
            var dataInclusao = new DateTime(2026, 4, 1);
            // Ids use 1, 2 and 3 and the amounts use 10, 20 and 30, all different, so two
            // properties that were swapped or wired to the same backing field would fail one of
            // the assertions below.
            var parcela = new Installment
            {
                ShouldWaitingAllowSalesOrder = true,
                ContractId = 1,
                CardCode = "C001",
                CardName = "Cliente Teste",
                DateAdd = dataInclusao,
                MeasurementId = 2,
                Comments = "Observação de teste",
                RepresentativeCode = "REP01",
                RepresentativeName = "Representante Teste",
                SourceId = 3,
                BaseValue = 10m,
                ParticipationValue = 20m,
                MinimumValue = 30m,
                ConfirmsParticipation = true,
                Currency = "BRL",
                DaysForProrated = 5
            };

            // Assert
            Assert.Multiple(() =>
            {
                Assert.That(parcela.ShouldWaitingAllowSalesOrder, Is.True);
                Assert.That(parcela.ContractId, Is.EqualTo(1));
                Assert.That(parcela.CardCode, Is.EqualTo("C001"));
                Assert.That(parcela.CardName, Is.EqualTo("Cliente Teste"));
                Assert.That(parcela.DateAdd, Is.EqualTo(dataInclusao));
                Assert.That(parcela.MeasurementId, Is.EqualTo(2));
                Assert.That(parcela.Comments, Is.EqualTo("Observação de teste"));
                Assert.That(parcela.RepresentativeCode, Is.EqualTo("REP01"));
                Assert.That(parcela.RepresentativeName, Is.EqualTo("Representante Teste"));
                Assert.That(parcela.SourceId, Is.EqualTo(3));
                Assert.That(parcela.BaseValue, Is.EqualTo(10m));
                Assert.That(parcela.ParticipationValue, Is.EqualTo(20m));
                Assert.That(parcela.MinimumValue, Is.EqualTo(30m));
                Assert.That(parcela.ConfirmsParticipation, Is.True);
                Assert.That(parcela.Currency, Is.EqualTo("BRL"));
                Assert.That(parcela.DaysForProrated, Is.EqualTo(5));
            });
        }

        #endregion

        #region Validações

        /// <summary>
        /// This is the baseline: a helper-built open installment must pass Validate, and the
        /// failure tests below change one thing from a similar setup.
        /// </summary>
        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoParcelaForValida()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open);

            // Assert
            Assert.DoesNotThrow(() => parcela.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoVencimentoForInvalido()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 2, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open);
            // DateTime.MinValue, the default for an unset DateTime, is what the test treats as an
            // invalid due date.
            parcela.DueDate = DateTime.MinValue;

            // Assert
            var ex = Assert.Catch<Exception>(() => parcela.Validate());
            // The message must include both ITEM01 and Item Teste, so the date error names the
            // item involved and is not just a bare date complaint.
            Assert.That(ex.Message, Does.Contain("ITEM01").And.Contain("Item Teste"));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoPercentualDeDescontoForNegativo()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open, -1m);

            // Assert
            var ex = Assert.Catch<Exception>(() => parcela.Validate());
            // This compares for exact equality against the localized text, so editing the wording
            // of that message in Installment requires editing this string too, and the two must
            // resolve through i18n to the same culture.
            Assert.That(ex.Message, Is.EqualTo("Percentual de desconto inválido.".i18n()));
        }

        /// <summary>
        /// Zero is the boundary case: it is accepted, while -1 above is rejected, so the discount
        /// check allows zero and rejects negatives.
        /// </summary>
        [Test]
        public void AssertmDiscPercent_NaoDeveLancarExcecao_QuandoPercentualDeDescontoForZero()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open, 0m);

            // Assert
            Assert.DoesNotThrow(() => parcela.AssertmDiscPercent());
        }

        /// <summary>
        /// This is the complement of the MinValue case: the due date the helper sets on a normal
        /// installment must pass the date check.
        /// </summary>
        [Test]
        public void AssertInstallmentDateIsValid_NaoDeveLancarExcecao_QuandoVencimentoForInformado()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open);

            // Assert
            Assert.DoesNotThrow(() => parcela.AssertInstallmentDateIsValid());
        }

        #endregion

        #region Regras de tipo de faturamento

        /// <summary>
        /// Among the types tested, only Installment counts as installment billing.
        /// </summary>
        [TestCase(BillingTypeEnum.Installment, true)]
        [TestCase(BillingTypeEnum.Recurrence, false)]
        [TestCase(BillingTypeEnum.Measurement, false)]
        public void BillingInstallment_DeveIdentificarFaturamentoParcelado(BillingTypeEnum tipo, bool esperado)
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, tipo, RecurrenceTypeEnum.Monthly);

            // Assert
            Assert.That(parcela.BillingInstallment(), Is.EqualTo(esperado));
        }

        /// <summary>
        /// Line-value billing covers Recurrence and MeasuredInstallment; only Recurrence
        /// is recurrent and only MeasuredInstallment is a measured installment.
        /// </summary>
        [TestCase(BillingTypeEnum.Recurrence, true, true, false)]
        [TestCase(BillingTypeEnum.MeasuredInstallment, true, false, true)]
        [TestCase(BillingTypeEnum.Installment, false, false, false)]
        [TestCase(BillingTypeEnum.Measurement, false, false, false)]
        public void IsBillingByLineValue_DeveAgruparRecorrenteEParceladoMedido(
            BillingTypeEnum tipo,
            bool esperadoPorValorDaLinha,
            bool esperadoRecorrente,
            bool esperadoParceladoMedido)
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, tipo, RecurrenceTypeEnum.Monthly);

            // Assert
            Assert.Multiple(() =>
            {
                Assert.That(parcela.IsBillingByLineValue(), Is.EqualTo(esperadoPorValorDaLinha));
                Assert.That(parcela.IsBillingByRecurrence(), Is.EqualTo(esperadoRecorrente));
                Assert.That(parcela.IsBillingByMeasuredInstallment(), Is.EqualTo(esperadoParceladoMedido));
            });
        }

        #endregion

        #region Regras de recorrência e status

        /// <summary>
        /// Unique recurrence holds for both NoRecurrence and None, while IsNoRecurrence and
        /// IsRecurrenceNone each match only their own value. For example, the None row expects
        /// false, true and true, and Monthly is false for all three.
        /// </summary>
        [TestCase(RecurrenceTypeEnum.NoRecurrence, true, false, true)]
        [TestCase(RecurrenceTypeEnum.None, false, true, true)]
        [TestCase(RecurrenceTypeEnum.Monthly, false, false, false)]
        public void IsRecurrence_DeveClassificarARecorrenciaDaParcela(
            RecurrenceTypeEnum recorrencia,
            bool esperadoSemRecorrencia,
            bool esperadoNaoDefinida,
            bool esperadoUnica)
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, recorrencia);

            // Assert
            Assert.Multiple(() =>
            {
                Assert.That(parcela.IsNoRecurrence(), Is.EqualTo(esperadoSemRecorrencia));
                Assert.That(parcela.IsRecurrenceNone(), Is.EqualTo(esperadoNaoDefinida));
                Assert.That(parcela.IsUniqueRecurrence(), Is.EqualTo(esperadoUnica));
            });
        }

        /// <summary>
        /// Monthly, Bimonthly, Trimester and Semester are counted in months; annual, none
        /// and undefined recurrences are not.
        /// </summary>
        [TestCase(RecurrenceTypeEnum.Monthly, true)]
        [TestCase(RecurrenceTypeEnum.Bimonthly, true)]
        [TestCase(RecurrenceTypeEnum.Trimester, true)]
        [TestCase(RecurrenceTypeEnum.Semester, true)]
        [TestCase(RecurrenceTypeEnum.Yearly, false)]
        [TestCase(RecurrenceTypeEnum.NoRecurrence, false)]
        [TestCase(RecurrenceTypeEnum.None, false)]
        public void IsInstallmentsPerMonth_DeveIdentificarRecorrenciasContadasEmMeses(RecurrenceTypeEnum recorrencia, bool esperado)
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, recorrencia);

            // Assert
            Assert.That(parcela.IsInstallmentsPerMonth(), Is.EqualTo(esperado));
        }

        /// <summary>
        /// None and Canceled are included to show that neither IsOpen nor IsClosed returns true for
        /// a status other than its own.
        /// </summary>
        [TestCase(InstallmentStatusEnum.Open)]
        [TestCase(InstallmentStatusEnum.Closed)]
        [TestCase(InstallmentStatusEnum.None)]
        [TestCase(InstallmentStatusEnum.Canceled)]
        public void IsStatus_DeveIdentificarApenasOProprioStatus_QuandoStatusForDefinido(InstallmentStatusEnum status)
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, status);
            // Only the Open and Closed predicates go in the table, so for None or Canceled every
            // expected value works out to false.
            var resultados = new Dictionary<InstallmentStatusEnum, bool>
            {
                [InstallmentStatusEnum.Open] = parcela.IsOpen(),
                [InstallmentStatusEnum.Closed] = parcela.IsClosed()
            };

            // Assert
            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    // Example: with status Closed, the Open entry expects false and the Closed
                    // entry expects true.
                    bool esperado = resultado.Key == status;
                    // The key goes in the failure message because, inside Assert.Multiple, a
                    // failing predicate would otherwise not be named.
                    Assert.That(resultado.Value, Is.EqualTo(esperado), $"Status {resultado.Key}");
                }
            });
        }

        [Test]
        public void SetOpen_DeveDefinirStatusComoAberta_QuandoParcelaEstiverEncerrada()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Closed);

            // Act
            parcela.SetOpen();

            // Assert
            Assert.Multiple(() =>
            {
                // The status is held both as an enum and as an integer id, and SetOpen must update
                // both so that they agree.
                Assert.That(parcela.InstallmentStatusEnum, Is.EqualTo(InstallmentStatusEnum.Open));
                // The cast ties the stored id to the enum's underlying value, so renumbering
                // InstallmentStatusEnum changes what this assertion expects.
                Assert.That(parcela.InstallmentStatusId, Is.EqualTo((int)InstallmentStatusEnum.Open));
            });
        }

        /// <summary>
        /// Unlike the SetOpen test, this one checks only the enum form of the status and leaves
        /// InstallmentStatusId unasserted.
        /// </summary>
        [Test]
        public void SetClose_DeveDefinirStatusComoEncerrada_QuandoParcelaEstiverAberta()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open);

            // Act
            parcela.SetClose();

            // Assert
            Assert.That(parcela.InstallmentStatusEnum, Is.EqualTo(InstallmentStatusEnum.Closed));
        }

        /// <summary>
        /// SetCanceled is not public, so the test reaches it through reflection and looks it up by
        /// its name as a string.
        /// </summary>
        [Test]
        public void SetCanceled_DeveDefinirStatusComoCancelada_QuandoInvocadoPorReflection()
        {
            // Arrange
            var parcela = ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.Open);
            // If the method is renamed, made public or made static, GetMethod returns null, and
            // the null-forgiving Invoke below then throws a NullReferenceException instead of a
            // clear assertion failure.
            var metodo = typeof(Installment).GetMethod("SetCanceled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            // Act
            metodo!.Invoke(parcela, null);

            // Assert
            Assert.That(parcela.InstallmentStatusEnum, Is.EqualTo(InstallmentStatusEnum.Canceled));
        }

        #endregion
    }
}
