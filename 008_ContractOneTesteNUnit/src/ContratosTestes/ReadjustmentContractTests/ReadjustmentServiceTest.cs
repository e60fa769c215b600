/*
 * Exercises the contract readjustment service against contracts and financial indexes created by
 * the inherited helpers. The service's results are checked at several levels: the compounded index
 * percentage, the adjusted values derived from it, the pre-filled readjustment lines for parceled,
 * recurrent and measurement billing, and the additives and installment changes saved by
 * AddAndSaveAdditives. Most database tests follow the same order: create a contract, create and
 * Add a financial index anchored on a line's date, then fetch the readjustment lines. The index
 * must be saved before the lines are fetched for the lines to carry the expected percentage. The
 * recurring figure 12.476 equals (1.05 × 1.04 × 1.03 − 1) × 100, and each amount is a base value
 * times 1.12476.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.Framework;

namespace ContractOneTesteNUnit.ContratosTestes.ReadjustmentContractTests
{
    [TestFixture]
    public class ReadjustmentServiceTest : ReadjustmentTestHelper
    {
        /// <summary>
        /// NUnit builds one fixture instance and runs every test in the class on it, so this single
        /// service object is shared by all tests; each test gets its state from the database
        /// through the helper methods instead.
        /// </summary>
        private readonly IReadjustmentService _readjustmentService = new ReadjustmentService();

        /// <summary>
        /// With a single quotation the expected percentage is zero, even though the quotation is
        /// 10.
        /// </summary>
        [Test]
        public void Percentual_Deve_Ser_Zero_Quando_Tiver_Apenas_Uma_Cotacao()
        {
            var cotacao1 = Cria_Cotacao(DateTime.Now, 10);

            var cotacoes = new List<FinancialIndexQuotation> { cotacao1 };

            var percentual = _readjustmentService.GetReadjustmentPercentage(cotacoes);

            Assert.AreEqual(0, percentual);
        }

        /// <summary>
        /// The two quotations compound rather than add: 1.05 × 1.04 = 1.092, so the expected
        /// percentage is 9.2 and not 9.
        /// </summary>
        [Test]
        public void Percentual_Deve_Considerar_Valor_Da_Primeira_Cotacao()
        {
            var cotacao1 = Cria_Cotacao(DateTime.Now, 5);

            var cotacao2 = Cria_Cotacao(DateTime.Now, 4);

            var cotacoes = new List<FinancialIndexQuotation> { cotacao1, cotacao2 };

            var percentual = _readjustmentService.GetReadjustmentPercentage(cotacoes);

            Assert.AreEqual(9.2, percentual);
        }

        /// <summary>
        /// Three quotations compound the same way: 1.05 × 1.04 × 1.03 = 1.12476, giving 12.476.
        /// This is the percentage the database-backed tests below expect from their index helpers.
        /// </summary>
        [Test]
        public void Percentual_Deve_Considerar_Acumulado()
        {
            var cotacao1 = Cria_Cotacao(DateTime.Now, 5);

            var cotacao2 = Cria_Cotacao(DateTime.Now, 4);

            var cotacao3 = Cria_Cotacao(DateTime.Now, 3);

            var cotacoes = new List<FinancialIndexQuotation> { cotacao1, cotacao2, cotacao3 };

            var percentual = _readjustmentService.GetReadjustmentPercentage(cotacoes);

            Assert.AreEqual(12.476, percentual);
        }

        /// <summary>
        /// The adjusted value is the base plus its percentage: 200 × (1 + 12.476 / 100) = 224.952.
        /// </summary>
        [Test]
        public void Deve_Retornar_Valor_Reajustado()
        {
            const int valor = 200;
            const decimal percentual = (decimal)12.476;

            var valorReajustado = _readjustmentService.CalcReadjustmentValue(valor, percentual);

            Assert.AreEqual((decimal)224.952, valorReajustado);
        }

        /// <summary>
        /// Only one quotation is given, so no percentage matters here. The count of 3 depends only
        /// on the lines Cria_Contrato creates and on SetFields returning each of them after filling
        /// its fields.
        /// </summary>
        [Test]
        public void Deve_Retornar_Linhas_Para_Reajuste()
        {
            Cria_Contrato();

            var cotacoes = Cria_Cotacao(DateTime.Now, 10);

            var indice_Financeiro = Cria_Indice_Financeiro(new[] { cotacoes });

            indice_Financeiro.Add();

            var linhas = Pega_Linhas_Para_Reajuste();

            var linhasRetornadas = _readjustmentService.SetFields(linhas);

            Assert.AreEqual(3, linhasRetornadas.Count);
        }

        /// <summary>
        /// The index is anchored on the parceled line's birthday date, and the fields are read from
        /// the line list the helper returns after the index is saved.
        /// </summary>
        [Test]
        public void Deve_Preencher_Campos_De_Reajuste_Quando_Faturamento_For_Parcelado()
        {
            var contrato = Cria_Contrato();

            var linhaContratoParcelada = contrato.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhaRetorna = Pega_Linhas_Parceladas().FirstOrDefault();

            (decimal percentualSugerido, decimal reajusteSugerido, decimal percentualDeReajuste, decimal valorDeReajuste, int novoTotalDeParcelas, DateTime novaDataDeAnivsersario) = (linhaRetorna.SuggestedPercentage, linhaRetorna.SuggestedReadJustment, linhaRetorna.ReadjustmentPercent, linhaRetorna.ReadjustmentValue, linhaRetorna.NewInstallmentTotal, linhaRetorna.NewBirthdayDate);

            // The suggested amount 224.952 is 200 × 1.12476. The 200 is the sum of the
            // installments due after the birthday date, the figure checked by the
            // SumDocTotalOfInstallments test below, and not the whole line.
            Assert.AreEqual((decimal)12.476, percentualSugerido);
            Assert.AreEqual((decimal)224.952, reajusteSugerido);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            Assert.AreEqual((decimal)224.952, valorDeReajuste);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            // For a parceled line no new installment count is expected, and the next birthday is
            // exactly one year after the current one.
            Assert.AreEqual(0, novoTotalDeParcelas);
            Assert.AreEqual(birthday.AddYears(1), novaDataDeAnivsersario);
        }

        /// <summary>
        /// For a recurrent line the index is anchored on DueDateBase rather than on the birthday
        /// date.
        /// </summary>
        [Test]
        public void Deve_Preencher_Campos_De_Reajuste_Quando_Faturamento_For_Recorrente()
        {
            var contrato = Cria_Contrato();

            var linhaContratoRecorrente = contrato.Lines.First(c => c.IsBillingByLineValue());

            var birthday = linhaContratoRecorrente.BirthdayDate.To<DateTime>();

            var qtdParcelas = linhaContratoRecorrente.InstallmentsTotal;

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaContratoRecorrente.DueDateBase);

            indice_Financeiro.Add();

            var linhaRetorna = Pega_Linhas_Recorrentes().FirstOrDefault();

            (decimal percentualSugerido, decimal reajusteSugerido, decimal percentualDeReajuste, decimal valorDeReajuste, int novoTotalDeParcelas, DateTime novaDataDeAnivsersario) = (linhaRetorna.SuggestedPercentage, linhaRetorna.SuggestedReadJustment, linhaRetorna.ReadjustmentPercent, linhaRetorna.ReadjustmentValue, linhaRetorna.NewInstallmentTotal, linhaRetorna.NewBirthdayDate);

            // The adjustment applies to one installment value: 100 × 1.12476 = 112.476.
            Assert.AreEqual((decimal)12.476, percentualSugerido);
            Assert.AreEqual((decimal)112.476, reajusteSugerido);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            Assert.AreEqual((decimal)112.476, valorDeReajuste);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            // The new installment count is expected to be 4, and the new birthday moves forward by
            // the line's current InstallmentsTotal in months.
            Assert.AreEqual(4, novoTotalDeParcelas);
            Assert.AreEqual(birthday.AddMonths(qtdParcelas), novaDataDeAnivsersario);
        }

        /// <summary>
        /// For a measurement line the index is also anchored on DueDateBase.
        /// </summary>
        [Test]
        public void Deve_Preencher_Campos_De_Reajuste_Quando_Faturamento_For_Medicao()
        {
            var contrato = Cria_Contrato();

            var linhaContratoMedicao = contrato.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaContratoMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhaRetorna = Pega_Linhas_Medicao().FirstOrDefault();

            (decimal percentualSugerido, decimal reajusteSugerido, decimal percentualDeReajuste, decimal valorDeReajuste, int novoTotalDeParcelas, DateTime novaDataDeAnivsersario) = (linhaRetorna.SuggestedPercentage, linhaRetorna.SuggestedReadJustment, linhaRetorna.ReadjustmentPercent, linhaRetorna.ReadjustmentValue, linhaRetorna.NewInstallmentTotal, linhaRetorna.NewBirthdayDate);

            // The measurement adjustment applies to the whole line: 400 × 1.12476 = 449.904.
            Assert.AreEqual((decimal)12.476, percentualSugerido);
            Assert.AreEqual((decimal)449.904, reajusteSugerido);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            Assert.AreEqual((decimal)449.904, valorDeReajuste);
            Assert.AreEqual((decimal)12.476, percentualDeReajuste);
            Assert.AreEqual(0, novoTotalDeParcelas);
            // The new birthday of a measurement line is expected to fall on the current day, so
            // only the date parts are compared.
            Assert.AreEqual(DateTime.Now.Date, novaDataDeAnivsersario.To<DateTime>().Date);
        }

        /// <summary>
        /// The parceled line has four installments of 100. Only two of them are counted from the
        /// birthday date onward, so the expected sum is 200 and not 400.
        /// </summary>
        [Test]
        public void Deve_Pegar_a_Soma_Das_Parcelas_Com_Data_De_Vencimento_Maior_Que_Data_Passada()
        {
            var contrato = Cria_Contrato();

            var linhaContratoParcelada = contrato.Lines.First(c => c.IsBillingByContract());

            var somaTotal = _readjustmentService.SumDocTotalOfInstallments(linhaContratoParcelada.Id, linhaContratoParcelada.BirthdayDate.To<DateTime>());

            Assert.AreEqual(100, linhaContratoParcelada.GetInstallments().First().DocTotal);
            Assert.AreEqual(4, linhaContratoParcelada.InstallmentsTotal);
            Assert.AreEqual(200, somaTotal);
        }

        /// <summary>
        /// Saving the filled parceled lines creates a readjustment additive that can then be looked
        /// up by contract id.
        /// </summary>
        [Test]
        public void Deve_Criar_Aditivo_De_Reajuste_Derivado_De_Linha_Com_Faturamento_Parcelado()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            var aditivoRetornado = Pega_Aditivo_Pelo_Codigo_do_Contrato(contratoAdd.Id);

            var linha = aditivoRetornado.Lines.First();

            Assert.AreEqual(ContractAdditiveTypeEnum.Readjust, aditivoRetornado.TypeEnum);
            // The new total balance keeps the 200 already outside the readjustment and adds the
            // adjusted 224.952, giving 424.952. The line total is only the increase, 424.952 − 400
            // = 24.952. The unit price is the new balance over the four installments, 424.952 / 4
            // = 106.238.
            Assert.AreEqual((decimal)106.238, linha.AdditivePriceUnit);
            Assert.AreEqual((decimal)424.952, linha.AdditiveNewTotalBalance);
            Assert.AreEqual((decimal)24.952, linha.AdditiveLineTotal);
        }

        /// <summary>
        /// Beyond the additive, saving also rewrites the contract line and its installments.
        /// </summary>
        [Test]
        public void Deve_Reajustar_Valor_Da_Linha_Parcelada_Do_Contrato_e_Das_Parcelas()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            // The line object was loaded before the save, so it is reloaded from storage to see
            // the saved balance.
            linhaContratoParcelada.GetByKey();

            var parcelas = linhaContratoParcelada.GetInstallments();

            var primeiraParcela = parcelas[0];

            var segundaParcela = parcelas[1];

            var terceiraIParcela = parcelas[2];

            var quartaParcelda = parcelas[3];

            // The first two installments keep their 100. The remaining two share the adjusted
            // 224.952, which is 112.476 each before rounding.
            Assert.AreEqual((decimal)424.952, linhaContratoParcelada.LineTotalBalance);
            Assert.AreEqual(100, primeiraParcela.DocTotal);
            Assert.AreEqual(100, segundaParcela.DocTotal);
            // The values are rounded to two places before comparing. The expected 112.48 and
            // 112.47 add up to 224.95, so the two installments are expected to differ in their
            // last cent.
            Assert.AreEqual((decimal)112.48, Math.Round(terceiraIParcela.DocTotal, 2));
            Assert.AreEqual((decimal)112.47, Math.Round(quartaParcelda.DocTotal, 2));
        }

        /// <summary>
        /// The measurement additive follows the same pattern as the parceled one, but over the
        /// whole line.
        /// </summary>
        [Test]
        public void Deve_CricarAditivo_De_Reajuste_Derivado_De_Linha_Com_Faturamento_Por_Medicao()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            var aditivoRetornado = Pega_Aditivo_Pelo_Codigo_do_Contrato(contratoAdd.Id);

            var linhaAditivoRetornado = aditivoRetornado.Lines.First();

            Assert.AreEqual(ContractAdditiveTypeEnum.Readjust, aditivoRetornado.TypeEnum);
            // The unit price 112.476 is 100 × 1.12476. The new total balance is four units,
            // 449.904, and the additive line total is the increase over 400, which is 49.904.
            Assert.AreEqual((decimal)112.476, linhaAditivoRetornado.AdditivePriceUnit);
            Assert.AreEqual((decimal)449.904, linhaAditivoRetornado.AdditiveNewTotalBalance);
            Assert.AreEqual((decimal)49.904, linhaAditivoRetornado.AdditiveLineTotal);
        }

        /// <summary>
        /// Reloading the measurement line after the save shows its balance replaced by the adjusted
        /// 449.904.
        /// </summary>
        [Test]
        public void Deve_Reajustar_Valor_Da_Linha_Por_Medicao_Do_Contrato()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            linhaEmMedicao.GetByKey();

            Assert.AreEqual((decimal)449.904, linhaEmMedicao.LineTotalBalance);
        }

        /// <summary>
        /// For a recurrent line the additive carries quantities and prices instead of the Additive*
        /// fields, which are all expected to be zero.
        /// </summary>
        [Test]
        public void Deve_CricarAditivo_De_Servico_Derivado_De_Linha_Com_Faturamento_Recorrente()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByLineValue());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Recorrentes();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            var aditivoRetornado = Pega_Aditivo_Pelo_Codigo_do_Contrato(contratoAdd.Id);

            var linhaAditivoRetornado = aditivoRetornado.Lines.First();

            Assert.AreEqual(ContractAdditiveTypeEnum.Readjust, aditivoRetornado.TypeEnum);
            Assert.AreEqual(0, linhaAditivoRetornado.AdditivePriceUnit);
            Assert.AreEqual(0, linhaAditivoRetornado.AdditiveNewTotalBalance);
            Assert.AreEqual(0, linhaAditivoRetornado.AdditiveLineTotal);
            // Four installments at 112.476 give a line total of 449.904. A quantity balance of 16
            // gives 16 × 112.476 = 1799.616. The additive line is expected to be monthly
            // recurrence with Measurement billing.
            Assert.AreEqual(4, linhaAditivoRetornado.Quantity);
            Assert.AreEqual((decimal)112.476, linhaAditivoRetornado.PriceUnit);
            Assert.AreEqual((decimal)449.904, linhaAditivoRetornado.LineTotal);
            Assert.AreEqual(16, linhaAditivoRetornado.QuantityBalance);
            Assert.AreEqual((decimal)1799.616, linhaAditivoRetornado.LineTotalBalance);
            Assert.AreEqual(4, linhaAditivoRetornado.InstallmentsTotal);
            Assert.AreEqual(BillingTypeEnum.Measurement, linhaAditivoRetornado.BillingTypeEnum);
            Assert.AreEqual(RecurrenceTypeEnum.Monthly, linhaAditivoRetornado.RecurrenceTypeEnum);
        }

        /// <summary>
        /// Besides the additive, saving a recurrent readjustment is expected to append a new
        /// recurrent line to the contract.
        /// </summary>
        [Test]
        public void Deve_Inserir_Nova_Linha_Recorrente_No_Contrato()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByLineValue());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Recorrentes();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            // The contract is reloaded so that its Lines include the newly inserted line.
            contratoAdd.GetByKey();

            // Last picks the newest matching line, since the original recurrent line is still
            // present.
            var novaLinha = contratoAdd.Lines.Last(c => c.IsBillingByLineValue());

            var novasParcealas = novaLinha.GetInstallments();

            var primerParcela = novasParcealas[0];

            var segundaParcela = novasParcealas[1];

            var terceiraIParcela = novasParcealas[2];

            var quartaParcelda = novasParcealas[3];

            // Each of the four new installments is expected to hold 449.904, matching the
            // additive's LineTotal. The new line's balance equals the additive's 1799.616.
            Assert.AreEqual(BillingTypeEnum.Measurement, novaLinha.BillingTypeEnum);
            Assert.AreEqual((decimal)1799.616, novaLinha.LineTotalBalance);
            Assert.AreEqual((decimal)449.904, primerParcela.DocTotal);
            Assert.AreEqual((decimal)449.904, segundaParcela.DocTotal);
            Assert.AreEqual((decimal)449.904, terceiraIParcela.DocTotal);
            Assert.AreEqual((decimal)449.904, quartaParcelda.DocTotal);
        }

        /// <summary>
        /// Every installment's due date is moved to now before the readjustment lines are fetched,
        /// so, per the test name, none is due after the birthday date.
        /// </summary>
        [Test]
        public void Deve_Gerar_Excecao_Quando_Nao_Tiver_Parcela_Com_Data_de_Vencimento_Superior_a_Data_De_Aniversario()
        {
            var contratoAdd = Cria_Contrato();

            var linhasParceladas = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhasParceladas.BirthdayDate.To<DateTime>();

            var parcelas = linhasParceladas.GetInstallments();

            foreach (var parcela in parcelas)
            {
                parcela.DueDate = DateTime.Now;
                parcela.Update();
            }

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas();

            // NUnit's Assert.Throws<Exception> passes only when the thrown type is exactly
            // Exception, so a derived exception type would fail this test.
            Assert.Throws<Exception>(() => _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams()));
        }

        /// <summary>
        /// Closing every installment leaves none open for the readjustment to update.
        /// </summary>
        [Test]
        public void Deve_Gerar_Excecao_Quando_Nao_Tiver_Parcela_Com_Status_Em_Aberto()
        {
            var contratoAdd = Cria_Contrato();

            var linhasParceladas = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhasParceladas.BirthdayDate.To<DateTime>();

            var parcelas = linhasParceladas.GetInstallments();

            foreach (var parcela in parcelas)
            {
                parcela.InstallmentStatusEnum = InstallmentStatusEnum.Closed;
                parcela.Update();
            }

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas();

            Assert.Throws<Exception>(() => _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams()));
        }

        /// <summary>
        /// The readjustment percentage is set to a non-zero 10, so the zero quantity balance is the
        /// condition this test isolates.
        /// </summary>
        [Test]
        public void Nao_Deve_Criar_Reajuste_Se_Saldo_Quantidade_For_Zero()
        {
            Cria_Contrato();

            var linhasParceladas = Pega_Linhas_Parceladas().FirstOrDefault();

            linhasParceladas.QuantityBalance = 0;

            linhasParceladas.ReadjustmentPercent = 10;

            var linhas = new List<ReadjustmentContractLine> { linhasParceladas };

            // In Assert.Throws the string argument is the message NUnit reports when the assertion
            // fails, not a check on the exception's message.
            Assert.Throws<Exception>(() => _readjustmentService.AddAndSaveAdditives(linhas, GetDiffParams()), "Não há saldo (quantidade) para o Contrato [1]\nItem: [1] - [Qualquer Item]");
        }

        /// <summary>
        /// The line is built in memory with only an item code and name, and the installment list is
        /// empty, so the validation has nothing open to find.
        /// </summary>
        [Test]
        public void Deve_Retornar_Excecao_Se_Nao_Tiver_Parcela_Em_Aberto_Para_Aditivo_De_Reajuste()
        {
            var linhaParcelada = DBContractOne.CreateObject<ContractLine>();

            linhaParcelada.ItemCode = "1";

            linhaParcelada.ItemName = "Qualquer Item";

            var parcelas = new List<Installment>();

            Assert.Throws<Exception>(() => _readjustmentService.ValidInstallmentsFromReadjustment(linhaParcelada, parcelas, false, null),
                $"Não existe parcela para reajuste com status em aberto para ao item [1] - [Qualquer Item]");
        }

        /// <summary>
        /// Each recurrence maps to a month multiplier: Monthly 1, Bimonthly 2, Quarterly 3,
        /// Semester 6, Yearly 12.
        /// </summary>
        [Test]
        [TestCase(4, RecurrenceTypeEnum.Monthly, 1)]
        [TestCase(4, RecurrenceTypeEnum.Bimonthly, 2)]
        [TestCase(4, RecurrenceTypeEnum.Quarterly, 3)]
        [TestCase(4, RecurrenceTypeEnum.Semester, 6)]
        [TestCase(4, RecurrenceTypeEnum.Yearly, 12)]
        public void Deve_Retornar_A_Proxima_Data(int periodo, RecurrenceTypeEnum recorrencia, int multiplicador)
        {
            var hoje = DateTime.Now;

            // The expected date is the period times the multiplier in months, for example 4
            // Quarterly periods gives today plus 12 months.
            var proxData = hoje.AddMonths(periodo * multiplicador);

            var proxDataRetornada = _readjustmentService.GetNextDate(hoje, recorrencia, periodo);

            Assert.AreEqual(proxData, proxDataRetornada);
        }

        /// <summary>
        /// The span is three recurrence periods for every case, for example 3 × 6 = 18 months for
        /// Semester.
        /// </summary>
        [Test]
        [TestCase(3, RecurrenceTypeEnum.Monthly, 1)]
        [TestCase(3, RecurrenceTypeEnum.Bimonthly, 2)]
        [TestCase(3, RecurrenceTypeEnum.Quarterly, 3)]
        [TestCase(3, RecurrenceTypeEnum.Semester, 6)]
        [TestCase(3, RecurrenceTypeEnum.Yearly, 12)]
        public void Deve_Retornar_Quantidade_De_Parcelas_Em_Determinado_Intervalo_De_Datas(int qtdMeses, RecurrenceTypeEnum recorrencia, int multiplicador)
        {
            var hoje = DateTime.Now;

            var proxData = DateTime.Now.AddMonths(qtdMeses * multiplicador);

            var qtd = _readjustmentService.CalcQtdInstallments(hoje, proxData, recorrencia);

            // Three periods are expected to yield four installments, so both the start date and
            // the end date count.
            Assert.AreEqual(4, qtd);
        }

        /// <summary>
        /// Only the line object reaches the service; a percentage of zero must be rejected.
        /// </summary>
        [Test]
        public void Valida_Se_Percentual_De_Reajuste_E_Zero()
        {
            var tabela = new DataTable();

            tabela.Columns.Add("ReadjustmentPercent", typeof(decimal));

            var registro = tabela.NewRow();

            registro["ReadjustmentPercent"] = 0d;

            var linhaParaReajuste = new ReadjustmentContractLine { ReadjustmentPercent = 0 };

            Assert.Throws<Exception>(() => _readjustmentService.ValidReadjustmentPercent(linhaParaReajuste));
        }

        /// <summary>
        /// The setter is called twice with different counts, and only the second count must remain.
        /// This shows each call recomputes from NewDueDateBase instead of adding to the previous
        /// result.
        /// </summary>
        [Test]
        [TestCase(4)]
        [TestCase(12)]
        [TestCase(3)]
        public void Deve_Alterar_a_Nova_Quantidade_De_Parcela_Recorrente(int quantidadeDeParcelas)
        {
            Cria_Contrato();

            var linhaRetorna = Pega_Linhas_Recorrentes().FirstOrDefault();

            var novaData = linhaRetorna.NewDueDateBase.To<DateTime>().AddMonths(quantidadeDeParcelas).FirstHour();

            _readjustmentService.SetQtdOfInstallmentRecurrent(linhaRetorna, quantidadeDeParcelas - 2);

            _readjustmentService.SetQtdOfInstallmentRecurrent(linhaRetorna, quantidadeDeParcelas);

            Assert.AreEqual(quantidadeDeParcelas, linhaRetorna.NewInstallmentTotal);
            // For 12 the expected birthday is NewDueDateBase plus 12 months, normalised with
            // FirstHour.
            Assert.AreEqual(novaData, linhaRetorna.NewBirthdayDate);
        }

        /// <summary>
        /// The list overload should behave like the single-line setter for each recurrent line in
        /// the list.
        /// </summary>
        [Test]
        [TestCase(4)]
        [TestCase(12)]
        [TestCase(3)]
        public void Deve_Alterar_a_Nova_Quantidade_De_Parcelas_Recorrentes(int quantidadeDeParcelas)
        {
            Cria_Contrato();

            var linhaRetorna = Pega_Linhas_Recorrentes().FirstOrDefault();

            var novaData = linhaRetorna.NewDueDateBase.AddMonths(quantidadeDeParcelas).FirstHour();

            _readjustmentService.SetQtdOfInstallmentsRecurrents(new List<ReadjustmentContractLine> { linhaRetorna }, quantidadeDeParcelas - 2);

            _readjustmentService.SetQtdOfInstallmentsRecurrents(new List<ReadjustmentContractLine> { linhaRetorna }, quantidadeDeParcelas);

            Assert.AreEqual(quantidadeDeParcelas, linhaRetorna.NewInstallmentTotal);
            Assert.AreEqual(novaData, linhaRetorna.NewBirthdayDate);
        }

        /// <summary>
        /// The list setter is expected to leave parceled lines alone, so their count and base date
        /// stay unchanged after passing 4.
        /// </summary>
        [Test]
        public void Nao_Deve_Alterar_a_Nova_Quantidade_De_Parcelas_de_Faturamento_Parcelado()
        {
            Cria_Contrato();

            var linhaRetorna = Pega_Linhas_Parceladas().FirstOrDefault();

            int novaQtdAcutal = linhaRetorna.NewInstallmentTotal;

            var novaData = linhaRetorna.NewDueDateBase;

            _readjustmentService.SetQtdOfInstallmentsRecurrents(new List<ReadjustmentContractLine> { linhaRetorna }, 4);

            Assert.AreEqual(novaQtdAcutal, linhaRetorna.NewInstallmentTotal);
            Assert.AreEqual(novaData, linhaRetorna.NewDueDateBase);
        }

        /// <summary>
        /// A measurement line is likewise skipped; its new installment count stays 0.
        /// </summary>
        [Test]
        public void Nao_Deve_Alterar_a_Nova_Quantidade_De_Parcelas_de_Faturamento_Medicao()
        {
            Cria_Contrato();

            var linhaRetorna = Pega_Linhas_Medicao().FirstOrDefault();

            var novaData = linhaRetorna.NewDueDateBase;

            _readjustmentService.SetQtdOfInstallmentsRecurrents(new List<ReadjustmentContractLine> { linhaRetorna }, 4);

            Assert.AreEqual(0, linhaRetorna.NewInstallmentTotal);
            Assert.AreEqual(novaData, linhaRetorna.NewDueDateBase);
        }

        /// <summary>
        /// An approval model for contract additives is created first, so the additive saved below
        /// is expected to wait for approval instead of being approved right away.
        /// </summary>
        [Test]
        public void Nao_Deve_Reajustar_Contrato_Se_Existir_Aditivo_Pendente_De_Aprovacao()
        {
            ModelosDeAprovacoes.ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.ContractAdditive, new[] { "manager" });

            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao();

            // Saving itself must succeed; the pending state blocks only a later readjustment.
            Assert.DoesNotThrow(() => _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams()));

            // With the additive still awaiting approval, the pending check on the same lines must
            // throw.
            Assert.Throws<Exception>(() => _readjustmentService.CheckForAdditiveApprovalPending(linhasPreenchidas));
        }

        /// <summary>
        /// Here the saved additive is forced into PendingCorrection and updated, and that status
        /// must also block a new readjustment.
        /// </summary>
        [Test]
        public void Nao_Deve_Reajustar_Contrato_Se_Existir_Aditivo_Pendente_De_Correcao()
        {
            ModelosDeAprovacoes.ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.ContractAdditive, new[] { "manager" });

            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            var aditivoRetorado = Pega_Aditivo_Pelo_Codigo_do_Contrato(contratoAdd.Id);

            aditivoRetorado.StatusEnum = ContractStatusEnum.PendingCorrection;

            aditivoRetorado.Update();

            Assert.Throws<Exception>(() => _readjustmentService.CheckForAdditiveApprovalPending(linhasPreenchidas));
        }

        /// <summary>
        /// The three installments cover each excluded case: the first is closed, the second is open
        /// but has total 0, and only the third is open with a positive total.
        /// </summary>
        [Test]
        public void Deve_Pegar_Apenas_Parcelas_Em_Aberto_E_Com_Total_Maior_Que_Zero()
        {
            var parcela1 = DBContractOne.CreateObject<Installment>();

            var parcela2 = DBContractOne.CreateObject<Installment>();

            var parcela3 = DBContractOne.CreateObject<Installment>();

            var parcelas = new List<Installment>();

            parcela1.Sequence = 1;

            parcela1.ItemName = "Parcela 1";

            parcela1.InstallmentStatusEnum = InstallmentStatusEnum.Closed;

            parcela1.DocTotal = 100;

            parcelas.Add(parcela1);

            parcela2.Sequence = 2;

            parcela2.ItemName = "Parcela 2";

            parcela2.InstallmentStatusEnum = InstallmentStatusEnum.Open;

            parcela2.DocTotal = 0;

            parcelas.Add(parcela2);

            parcela3.Sequence = 3;

            parcela3.ItemName = "Parcela 3";

            parcela3.InstallmentStatusEnum = InstallmentStatusEnum.Open;

            parcela3.DocTotal = 100;

            parcelas.Add(parcela3);

            // Only the first returned installment is compared, so the test confirms that the third
            // installment comes first. It does not check that the list holds nothing else.
            var parcealasRetornadas = _readjustmentService.GetInstallmentsToUpdate(parcelas).FirstOrDefault();

            Assert.AreEqual(parcela3, parcealasRetornadas);
        }

        /// <summary>
        /// The index is anchored on the measurement line's date, but the recurrent lines are the
        /// ones readjusted.
        /// </summary>
        [Test]
        public void Nao_Deve_Reajustar_Contrato_Com_Item_Recorrente_se_Ja_Tiver_Sido_Reajustado()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Recorrentes();

            _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams());

            var aditivoRetorado = Pega_Aditivo_Pelo_Codigo_do_Contrato(contratoAdd.Id);

            var linha = linhasPreenchidas.FirstOrDefault();

            // No approval model is created in this test, so the saved additive is expected to be
            // Approved at once.
            Assert.AreEqual(ContractStatusEnum.Approved, aditivoRetorado.StatusEnum);

            // Saving the same recurrent lines a second time must throw, because the item has
            // already been readjusted.
            Assert.Throws<Exception>(() => _readjustmentService.AddAndSaveAdditives(linhasPreenchidas, GetDiffParams()),
                $"Item [{linha.ItemCode}] - [{linha.ItemName}] com faturamento recorrente referente ao contrato [{linha.ContractId}] já foi reajustado.\n" +
                $"Liste novamente os itens para reajuste!");
        }

        /// <summary>
        /// The first argument is the new value and the second the old one. The result is the change
        /// as a percentage of the old value: (80 − 100) / 100 × 100 = −20.
        /// </summary>
        [Test]
        public void Deve_Retornar_o_Percentual_de_Reajuste()
        {
            decimal percentAumento = _readjustmentService.CalcPercentApplied(200, 100);

            decimal percentMetade = _readjustmentService.CalcPercentApplied(150, 100);

            decimal percentIgual = _readjustmentService.CalcPercentApplied(100, 100);

            decimal percentDiminuicao = _readjustmentService.CalcPercentApplied(80, 100);

            decimal percentMetadeReduzido = _readjustmentService.CalcPercentApplied(50, 100);

            Assert.AreEqual(percentAumento, 100);

            Assert.AreEqual(percentMetade, 50);

            Assert.AreEqual(percentIgual, 0);

            Assert.AreEqual(percentDiminuicao, -20);

            Assert.AreEqual(percentMetadeReduzido, -50);
        }

        /// <summary>
        /// Raising the percentage by 10 points should recompute the value from the same base of
        /// 200.
        /// </summary>
        [Test]
        public void Deve_Alterar_Valor_Do_Reajuste_Ao_Alterar_Percentual_De_Linha_Parcelada()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas().FirstOrDefault();

            var valorReajusteAntesDaAlteracao = linhasPreenchidas.ReadjustmentValue;

            linhasPreenchidas.ReadjustmentPercent += 10;

            _readjustmentService.ChangeReadjustmentValue(linhasPreenchidas);

            Assert.AreEqual(valorReajusteAntesDaAlteracao, 224.952M);

            // 200 × (1 + 22.476 / 100) = 244.952, which is 20 more than before, because 10 points
            // of 200 is 20.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentValue, 244.952M);
        }

        /// <summary>
        /// The same recomputation for a measurement line uses its whole base of 400.
        /// </summary>
        [Test]
        public void Deve_Alterar_Valor_Do_Reajuste_Ao_Alterar_Percentual_De_Linha_Por_Medicao()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao().FirstOrDefault();

            var valorReajusteAntesDaAlteracao = linhasPreenchidas.ReadjustmentValue;

            linhasPreenchidas.ReadjustmentPercent += 10;

            _readjustmentService.ChangeReadjustmentValue(linhasPreenchidas);

            Assert.AreEqual(valorReajusteAntesDaAlteracao, 449.904M);

            // 400 × 1.22476 = 489.904, which is 40 above the original 449.904.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentValue, 489.904M);
        }

        /// <summary>
        /// A recurrent line recomputes from its single installment value of 100.
        /// </summary>
        [Test]
        public void Deve_Alterar_Valor_Do_Reajuste_Ao_Alterar_Percentual_De_Linha_Recorrente()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByLineValue());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Recorrentes().FirstOrDefault();

            var valorReajusteAntesDaAlteracao = linhasPreenchidas.ReadjustmentValue;

            linhasPreenchidas.ReadjustmentPercent += 10;

            _readjustmentService.ChangeReadjustmentValue(linhasPreenchidas);

            Assert.AreEqual(valorReajusteAntesDaAlteracao, 112.476M);

            // 100 × 1.22476 = 122.476, which is 10 above the original 112.476.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentValue, 122.476M);
        }

        /// <summary>
        /// This is the reverse direction: the value is edited and the percentage is derived again
        /// from the same base.
        /// </summary>
        [Test]
        public void Deve_Alterar_o_Percentual_de_Reajuste_Ao_Alterar_o_Valor_Do_Reajuste_Parcelado()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Parceladas().FirstOrDefault();

            var valorPercentAntesDaAlteracao = linhasPreenchidas.ReadjustmentPercent;

            linhasPreenchidas.ReadjustmentValue += 10;

            _readjustmentService.ChangeReadjustmentePercentage(linhasPreenchidas);

            Assert.AreEqual(valorPercentAntesDaAlteracao, 12.476M);

            // The new value is 234.952, and 234.952 / 200 − 1 = 17.476%, so adding 10 to the value
            // moves the percentage by 5 points.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentPercent, 17.476M);
        }

        /// <summary>
        /// For a measurement line the same extra 10 is spread over the base of 400.
        /// </summary>
        [Test]
        public void Deve_Alterar_o_Percentual_de_Reajuste_Ao_Alterar_o_Valor_Do_Reajuste_Medicao()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Medicao().FirstOrDefault();

            var valorPercentAntesDaAlteracao = linhasPreenchidas.ReadjustmentPercent;

            linhasPreenchidas.ReadjustmentValue += 10;

            _readjustmentService.ChangeReadjustmentePercentage(linhasPreenchidas);

            Assert.AreEqual(valorPercentAntesDaAlteracao, 12.476M);

            // 459.904 / 400 − 1 = 14.976%, which is 2.5 points above 12.476.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentPercent, 14.976M);
        }

        /// <summary>
        /// The recurrent base is 100, so each unit of value is one percentage point.
        /// </summary>
        [Test]
        public void Deve_Alterar_o_Percentual_de_Reajuste_Ao_Alterar_o_Valor_Do_Reajuste_Recorrente()
        {
            var contratoAdd = Cria_Contrato();

            var linhaEmMedicao = contratoAdd.Lines.First(c => c.IsBillingByMeasurement());

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes(linhaEmMedicao.DueDateBase);

            indice_Financeiro.Add();

            var linhasPreenchidas = Pega_Linhas_Recorrentes().FirstOrDefault();

            var valorPercentAntesDaAlteracao = linhasPreenchidas.ReadjustmentPercent;

            linhasPreenchidas.ReadjustmentValue += 10;

            _readjustmentService.ChangeReadjustmentePercentage(linhasPreenchidas);

            Assert.AreEqual(valorPercentAntesDaAlteracao, 12.476M);

            // 122.476 / 100 − 1 = 22.476%.
            Assert.AreEqual(linhasPreenchidas.ReadjustmentPercent, 22.476M);
        }

        /// <summary>
        /// A freshly filled parceled line passes the percentage check, and the same line fails once
        /// its percentage is cleared to zero.
        /// </summary>
        [Test]
        public void Deve_Validar_Se_Foi_Informado_o_Valor_Percentual()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhaDeReajusteParcelado = Pega_Linhas_Parceladas().FirstOrDefault();

            Assert.DoesNotThrow(() => _readjustmentService.ValidReadjustmentPercent(linhaDeReajusteParcelado));

            linhaDeReajusteParcelado.ReadjustmentPercent = 0;

            Assert.Throws<Exception>(() => _readjustmentService.ValidReadjustmentPercent(linhaDeReajusteParcelado), "Informe o valor percentual.");
        }

        /// <summary>
        /// The installments are zeroed after the readjustment line was already fetched. The test
        /// therefore expects ChangeReadjustmentValue to consult the stored installments rather than
        /// only the values held on the line.
        /// </summary>
        [Test]
        public void Deve_Gerar_Excecao_Se_Valor_Para_Reajuste_for_Zero()
        {
            var contratoAdd = Cria_Contrato();

            var linhaContratoParcelada = contratoAdd.Lines.First(c => c.IsBillingByContract());

            var birthday = linhaContratoParcelada.BirthdayDate.To<DateTime>();

            var indice_Financeiro = Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(birthday);

            indice_Financeiro.Add();

            var linhaDeReajusteParcelado = Pega_Linhas_Parceladas().FirstOrDefault();

            var parcelas = linhaContratoParcelada.GetInstallments();

            foreach (var parc in parcelas)
            {
                parc.DocTotal = 0;

                parc.Update();
            }

            Assert.Throws<Exception>(() => _readjustmentService.ChangeReadjustmentValue(linhaDeReajusteParcelado),
                $"Não existe parcela para reajuste com saldo maior que 0(Zero) para o item [{linhaContratoParcelada.ItemCode}] - [{linhaContratoParcelada.ItemName}]");
        }
    }
}
