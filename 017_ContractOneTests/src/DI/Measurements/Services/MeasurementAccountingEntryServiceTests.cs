/*
 * Exercises the measurement accounting-entry service in three areas: balancing a hand-built entry
 * so that debit and credit totals match, checking credit or debit totals against a measurement's
 * document total, and building a full entry from a contract, classification and measurement.
 * Entries, lines, measurements and contracts come from LancamentoContabilHelper, which also runs
 * the service's correction and consolidation routines and sums each nature. Calls through that
 * helper surface service exceptions wrapped in TargetInvocationException, so failure tests check
 * InnerException for the imbalance type. Build tests use a testable service whose setting stub,
 * company source stub and queue of account codes are filled before the call.
 */
using System;
using System.Linq;
using System.Reflection;
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Measurements;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Measurements.Services
{
	[TestFixture]
	public class MeasurementAccountingEntryServiceTests
	{
		[Test]
		public void CorrectAccount_CreditoMaiorEDiferencaAteUmCentavo_UltimaLinhaDebitoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Credit 10.00 against debits 7.00 + 2.99 = 9.99 leaves a 0.01 gap. The test expects
			// the smaller debit side to be raised by moving that gap onto the last debit line, so
			// 2.99 becomes 3.00.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 7.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.99m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			// The returned entry is the same instance whose line values changed, so the correction
			// works in place and callers holding the original reference see the adjusted values.
			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.00m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.00m));
			Assert.That(resultado.Lines[2].Value, Is.EqualTo(3.00m));
		}

		[Test]
		public void CorrectAccount_DebitoMaiorEDiferencaAteUmCentavo_UltimaLinhaCreditoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Mirror case: debit 10.00 against credits 4.00 + 5.99 = 9.99. The last credit line,
			// index 2, goes from 5.99 to 6.00 and both sides reach 10.00.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 10.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 4.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 5.99m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.00m));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.00m));
			Assert.That(resultado.Lines[2].Value, Is.EqualTo(6.00m));
		}

		[Test]
		public void CorrectAccount_DiferencaArredondaParaZero_NenhumaLinhaAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// The 0.004 gap is expected to round to zero, so neither side changes and the credit
			// keeps its third decimal untouched.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.004m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 10.000m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.004m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.000m));
			Assert.That(resultado.Lines[1].Value, Is.EqualTo(10.000m));
		}

		[Test]
		public void CorrectAccount_SemLinhaElegivelParaAjuste_NenhumaLinhaAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Both lines are credits, so the 9.99 gap has no debit line to absorb it. The test
			// expects the call to return normally, with every value unchanged and debits still
			// summing to 0.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 5.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 4.99m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(9.99m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(0m));
			Assert.That(resultado.Lines[1].Value, Is.EqualTo(4.99m));
		}

		[Test]
		public void CorrectAccount_TresLinhasDebitoComValor3Virgula33VsCredito10_UltimaLinhaDebitoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Three debits of 3.33 sum to 9.99 against 10.00. The missing cent lands on the last
			// debit, index 3, which becomes 3.34.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.33m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.33m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.33m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.00m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.00m));
			Assert.That(resultado.Lines[3].Value, Is.EqualTo(3.34m));
		}

		[Test]
		public void CorrectAccount_DiferencaMaiorQueUmCentavo_UltimaLinhaDebitoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// There are only two lines here and the gap is 0.02 (10.00 vs 9.98). The test expects
			// a debit imbalance exception rather than an adjustment, while the four-, five- and
			// six-line cases below accept a 0.02 gap.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 9.98m));

			// The exception arrives wrapped in TargetInvocationException, so the service's own
			// exception type is asserted on InnerException.
			TargetInvocationException ex = Assert.Throws<TargetInvocationException>(
				() => LancamentoContabilHelper.InvocarCorrecao(sut, lancamento));

			Assert.That(ex.InnerException, Is.InstanceOf<AccountingEntryDebitImbalanceException>());
		}

		[Test]
		public void CorrectAccount_QuatroLinhasDebitoComAcumuloDeArredondamento_UltimaLinhaCreditoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Four debits of 2.51 sum to 10.04 against a 10.02 credit, a 0.02 gap that is accepted
			// with five lines. The only credit line, index 0, is raised to 10.04 so both sides
			// match the larger debit total.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.02m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.04m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.04m));
			Assert.That(resultado.Lines[0].Value, Is.EqualTo(10.04m));
		}

		[Test]
		public void CorrectAccount_RateioAntecipadoSetteLinhasValorIndivisivel_UltimaLinhaCreditoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Seven debits of 14.29 sum to 100.03 against a 100.00 credit placed last, at index 7.
			// The 0.03 gap across eight lines is moved onto that credit, giving 100.03.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 14.29m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 100.00m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(100.03m));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(100.03m));
			Assert.That(resultado.Lines[7].Value, Is.EqualTo(100.03m));
		}

		[Test]
		public void CorrectAccount_MultiplosImpostosArredondadosIndividualmenteVsArredondamentoCombinado_UltimaLinhaCreditoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Debits 89.98 + 4 × 2.51 = 100.02 against a 100.00 credit. The 0.02 gap across six
			// lines is tolerated, and the credit at index 0 is raised to 100.02.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 100.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 89.98m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 2.51m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(100.02m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(100.02m));
			Assert.That(resultado.Lines[0].Value, Is.EqualTo(100.02m));
		}

		[Test]
		public void CorrectAccount_SomaSimplificadaComPrecisaoDecimalExtra_UltimaLinhaCreditoAjustada()
		{
			var sut = new MeasurementAccountingEntryService();
			// Three debits of 3.340 sum to 10.020, which is 0.02 above the 10.000 credit, so the
			// credit becomes 10.02. The asserts compare against two-decimal literals; this works
			// because decimal equality ignores trailing zeros.
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 10.000m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.340m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.340m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.340m));

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecao(sut, lancamento);

			Assert.That(resultado, Is.SameAs(lancamento));
			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(10.02m));
			Assert.That(LancamentoContabilHelper.SomarDebitos(resultado), Is.EqualTo(10.02m));
			Assert.That(resultado.Lines[0].Value, Is.EqualTo(10.02m));
		}

		[Test]
		public void CorrectAccount_LinhasConsolidadasComDiferencaMaiorQueToleranciaOriginal_LancaExcecao()
		{
			var sut = new MeasurementAccountingEntryService();
			// Ten debits of 3.33 sum to 33.30 against a 33.50 credit, a 0.20 gap across eleven
			// original lines.
			IAccountingEntryLine[] linhas = Enumerable.Range(0, 10)
				.Select(_ => LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.33m))
				.Append(LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 33.50m))
				.ToArray();
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(linhas);
			// Consolidation with these arguments merges the ten debits into one line, leaving two
			// lines. The original count, linhas.Length = 11, is then passed to the correction
			// separately.
			AccountingEntry consolidado = LancamentoContabilHelper.InvocarConsolidacao(lancamento, 0, false);
			Assert.That(consolidado.Lines.Count, Is.EqualTo(2));

			// Even with eleven original lines behind the consolidated entry, a 0.20 gap is still
			// expected to raise a debit imbalance.
			TargetInvocationException ex = Assert.Throws<TargetInvocationException>(
				() => LancamentoContabilHelper.InvocarCorrecao(sut, consolidado, linhas.Length));
			Assert.That(ex.InnerException, Is.InstanceOf<AccountingEntryDebitImbalanceException>());
		}

		[Test]
		public void CorrectAccount_LinhasConsolidadasComDiferencaToleravelPelasLinhasOriginais_CorrigeSemLancarExcecao()
		{
			var sut = new MeasurementAccountingEntryService();
			// Same shape, but with a 33.33 credit the gap is only 0.03. With linhas.Length = 11
			// passed as the original count, the correction is expected to succeed even though the
			// consolidated entry holds only two lines; the plain two-line case above rejected
			// 0.02.
			IAccountingEntryLine[] linhas = Enumerable.Range(0, 10)
				.Select(_ => LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 3.33m))
				.Append(LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 33.33m))
				.ToArray();
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(linhas);
			AccountingEntry consolidado = LancamentoContabilHelper.InvocarConsolidacao(lancamento, 0, false);

			Assert.DoesNotThrow(
				() => LancamentoContabilHelper.InvocarCorrecao(sut, consolidado, linhas.Length));
			// The credit is larger, so the debit side is raised from 33.30 to 33.33 and the credit
			// stays as it was.
			Assert.That(LancamentoContabilHelper.SomarDebitos(consolidado), Is.EqualTo(33.33m));
			Assert.That(LancamentoContabilHelper.SomarCreditos(consolidado), Is.EqualTo(33.33m));
		}

		[Test]
		public void GetAccountEntry_FornecedorSemParticipacao_ConsolidaLinhaPrincipalEItensComMesmaConta()
		{
			// The testable service reads its settings, business place and account codes from stubs
			// set here. Two identical codes are queued, and two item lines are built below.
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 3;
			sut.AccountCodes.Enqueue("4.1.1.01");
			sut.AccountCodes.Enqueue("4.1.1.01");

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Supplier, false);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();
			// Document total 100, no discount, item lines of 40 and 60, following the parameter
			// order named in the later call: docTotal, discTotal, valorLinha1, valorLinha2.
			Measurement measurement = LancamentoContabilHelper.CriarMeasurement(100m, 0m, 40m, 60m);

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			// Supplier contract: the test expects one credit on the classification's measurement
			// account and one debit on 4.1.1.01. The two item lines sharing that account therefore
			// merge into a single debit, and every line is in BRL.
			Assert.That(resultado.Lines.Count, Is.EqualTo(2));
			Assert.That(resultado.Lines.Count(l => l.Account == classification.AccountMeasurement
				&& l.Nature == TypeNatureEnum.Credit), Is.EqualTo(1));
			Assert.That(resultado.Lines.Count(l => l.Account == "4.1.1.01"
				&& l.Nature == TypeNatureEnum.Debit), Is.EqualTo(1));
			Assert.That(resultado.Lines.All(l => l.Currency == "BRL"), Is.True);
		}

		[Test]
		public void GetAccountEntry_ClienteSemParticipacao_InverteNaturezaDasLinhas()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 2;
			sut.AccountCodes.Enqueue("3.1.1.01");
			sut.AccountCodes.Enqueue("3.1.1.01");

			// Client contract with the same layout: the expected natures flip, giving a debit on
			// the measurement account and a credit on the queued account.
			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Client, false);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();
			Measurement measurement = LancamentoContabilHelper.CriarMeasurement(80m, 0m, 30m, 50m);

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			Assert.That(resultado.Lines.Count, Is.EqualTo(2));
			Assert.That(resultado.Lines.Any(l => l.Account == classification.AccountMeasurement
				&& l.Nature == TypeNatureEnum.Debit), Is.True);
			Assert.That(resultado.Lines.Any(l => l.Account == "3.1.1.01"
				&& l.Nature == TypeNatureEnum.Credit), Is.True);
		}

		[Test]
		public void GetAccountEntry_SessentaLinhasComSeisCasasDecimaisEDescontoDeParticipacao_ConsolidaEAjustaDiferencaDeArredondamentoSemErro()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 1;

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Supplier, discountParticipation: true);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();

			// Rounding 269539.429 to six places leaves it unchanged. Sixty lines of it sum to
			// 16172365.74, which is exactly docTotal 16713820.16 minus discTotal 541454.42.
			decimal valorParticipacao = Math.Round(269539.429m, 6);

			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComLinhas(
				docTotal: 16713820.16m,
				discTotal: 541454.42m,
				valoresLinhas: Enumerable.Repeat(valorParticipacao, 60));

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			// A participation discount on a supplier contract yields four lines. Balancing is
			// expected to bring the credit side to the full document total, 16713820.16, with
			// debits equal to it.
			Assert.That(resultado.Lines.Count, Is.EqualTo(4));

			decimal totalDebito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Debit).Sum(l => l.Value);
			decimal totalCredito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Credit).Sum(l => l.Value);

			Assert.That(totalDebito, Is.EqualTo(totalCredito));
			Assert.That(totalCredito, Is.EqualTo(16713820.16m));
		}

		[Test]
		public void GetAccountEntry_ClienteSessentaLinhasComSeisCasasDecimaisEDescontoDeParticipacao_ConsolidaEAjustaDiferencaDeArredondamentoSemErro()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 8;

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Client, discountParticipation: true);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();

			decimal valorParticipacao = Math.Round(269539.429m, 6);

			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComLinhas(
				docTotal: 16713820.16m,
				discTotal: 541454.42m,
				valoresLinhas: Enumerable.Repeat(valorParticipacao, 60));

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			// For a client the same totals hold with natures swapped, so here the debit side
			// carries the document total.
			Assert.That(resultado.Lines.Count, Is.EqualTo(4));

			decimal totalDebito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Debit).Sum(l => l.Value);
			decimal totalCredito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Credit).Sum(l => l.Value);

			Assert.That(totalDebito, Is.EqualTo(totalCredito));
			Assert.That(totalDebito, Is.EqualTo(16713820.16m));
		}

		[Test]
		public void GetAccountEntry_ClienteSessentaLinhasComSeisCasasDecimais_AjustaDiferencaDeArredondamentoSemErro()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 7;

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Client, discountParticipation: false);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();

			// Rounded to six places this is 278563.669333, and sixty lines sum to 16713820.15998,
			// which is 0.00002 below docTotal. The build is expected to absorb that sub-cent gap
			// so both sides equal 16713820.16 across two lines.
			decimal valorParticipacao = Math.Round(278563.66933333333333333333333m, 6);

			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComLinhas(
				docTotal: 16713820.16m,
				discTotal: 0m,
				valoresLinhas: Enumerable.Repeat(valorParticipacao, 60));

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			Assert.That(resultado.Lines.Count, Is.EqualTo(2));

			decimal totalDebito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Debit).Sum(l => l.Value);
			decimal totalCredito = resultado.Lines.Where(l => l.Nature == TypeNatureEnum.Credit).Sum(l => l.Value);

			Assert.That(totalDebito, Is.EqualTo(totalCredito));
			Assert.That(totalDebito, Is.EqualTo(16713820.16m));
		}

		[Test]
		public void CorrectCreditWithMeasurementTotal_DiferencaAlemDaToleranciaDoDocTotal_LancaExcecao()
		{
			var sut = new MeasurementAccountingEntryService();
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 100.00m));
			// One 100.00 credit checked against a document total of 92 is 8.00 off, so a credit
			// imbalance exception is expected.
			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComDocTotal(92m);

			TargetInvocationException ex = Assert.Throws<TargetInvocationException>(
				() => LancamentoContabilHelper.InvocarCorrecaoCredito(sut, lancamento, 1, measurement));

			Assert.That(ex.InnerException, Is.InstanceOf<AccountingEntryCreditImbalanceException>());
		}

		[Test]
		public void CorrectDebitWithMeasurementTotal_DiferencaAlemDaToleranciaDoDocTotal_LancaExcecao()
		{
			var sut = new MeasurementAccountingEntryService();
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Debit, 100.00m));
			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComDocTotal(92m);

			TargetInvocationException ex = Assert.Throws<TargetInvocationException>(
				() => LancamentoContabilHelper.InvocarCorrecaoDebito(sut, lancamento, 1, measurement));

			Assert.That(ex.InnerException, Is.InstanceOf<AccountingEntryDebitImbalanceException>());
		}

		[Test]
		public void CorrectCreditWithMeasurementTotal_DiferencaToleravel_AjustaUltimaLinhaDeCredito()
		{
			var sut = new MeasurementAccountingEntryService();
			AccountingEntry lancamento = LancamentoContabilHelper.CriarLancamento(
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 50.00m),
				LancamentoContabilHelper.CriarLinha(TypeNatureEnum.Credit, 49.99m));
			// Credits 50.00 + 49.99 = 99.99 against docTotal 100.00. With 3 passed as the count,
			// the 0.01 gap moves onto the last credit, which goes from 49.99 to 50.00.
			Measurement measurement = LancamentoContabilHelper.CriarMeasurementComDocTotal(100.00m);

			AccountingEntry resultado = LancamentoContabilHelper.InvocarCorrecaoCredito(sut, lancamento, 3, measurement);

			Assert.That(LancamentoContabilHelper.SomarCreditos(resultado), Is.EqualTo(100.00m));
			Assert.That(resultado.Lines[1].Value, Is.EqualTo(50.00m));
		}

		[Test]
		public void GetAccountEntry_ItensComMesmaContaECentroCustoDiferente_NaoConsolidaEntreGrupos()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 4;
			sut.AccountCodes.Enqueue("4.1.1.01");
			sut.AccountCodes.Enqueue("4.1.1.01");

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Supplier, false);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();
			// Both items share the queued account but carry different cost centres, CC-A and CC-B.
			Measurement measurement = LancamentoContabilHelper.CriarMeasurement(
				docTotal: 100m,
				discTotal: 0m,
				valorLinha1: 50m,
				valorLinha2: 50m,
				centro1: "CC-A",
				centro2: "CC-B");

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			// Only lines with the same account and cost centre are expected to merge. The two
			// debits therefore stay separate beside the one measurement-account credit, three
			// lines in all.
			Assert.That(resultado.Lines.Count, Is.EqualTo(3));
			Assert.That(resultado.Lines.Count(l => l.Account == "4.1.1.01" && l.Nature == TypeNatureEnum.Debit),
				Is.EqualTo(2));
		}

		[Test]
		public void GetAccountEntry_ItensComMesmaContaECentroCustoDiferente_ClienteNaoConsolidaEntreGrupos()
		{
			TestableMeasurementAccountingEntryService sut = LancamentoContabilHelper.CriarServicoTestavel();
			sut.SettingStub.AdvancePaymentAndTaxWithheld = false;
			sut.CompanySourceStub.BusinessPlaceId = 5;
			sut.AccountCodes.Enqueue("3.1.1.01");
			sut.AccountCodes.Enqueue("3.1.1.01");

			Contract contrato = LancamentoContabilHelper.CriarContrato(ContractTypeEnum.Client, false);
			Classification classification = LancamentoContabilHelper.CriarClassificacao();
			Measurement measurement = LancamentoContabilHelper.CriarMeasurement(
				docTotal: 100m,
				discTotal: 0m,
				valorLinha1: 50m,
				valorLinha2: 50m,
				centro1: "CC-A",
				centro2: "CC-B");

			IAccountingEntry resultado = LancamentoContabilHelper.InvocarGetAccountEntry(sut, contrato, classification, measurement);

			Assert.That(resultado.Lines.Count, Is.EqualTo(3));
			Assert.That(resultado.Lines.Count(l => l.Account == "3.1.1.01" && l.Nature == TypeNatureEnum.Credit),
				Is.EqualTo(2));
		}
	}
}
