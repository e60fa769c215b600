using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.Infra;
using ContractOneTesteNUnit.ApprovalTests;
using ContractOneTesteNUnit.ContractsTest;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests
{
    /// <summary>
    /// Tests for how contract discounts flow into measurements. Each test builds its own approval
    /// model, contract and measurement, so results depend on what the helpers below write to the
    /// database.
    /// </summary>
    [TestFixture]
    public class MeasurementDiscountTest : MeasurementTestBase
    {
        [Test]
        public void Ao_Informar_O_Contrato_Na_Medicao_O_Valor_Do_Desconto_Deve_Ser_O_Saldo_De_Desconto()
        {
            // Arrange -> Cria contrato com desconto
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();
            // Cria aprovacao
            ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Measurement);
            Measurement medicao = Criar_Medicao_Aprovada_Apartir_do_Contrato(contrato);

            decimal totalDescontoContrato = contrato.Discounts.First().DiscBalance;
            decimal totalDescontoMedicao = medicao.Discounts.First().DiscBalance;

            Assert.AreEqual(totalDescontoMedicao, totalDescontoContrato);
        }

        [Test]
        public void Ao_Adicionar_A_Medicao_Deve_Alterar_O_Saldo_De_Desconto_Do_Contrato_Somente_Quando_O_Desconto_For_Do_Tipo_Valor()
        {
            // Cria Contrato com Desconto do tipo Valor
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();
            
            // Cria Usuario Aprovador
            MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
            var pMeasurement = GetSetupMeasurement(contrato);
            pMeasurement.Add();

            // Recupera as informações da medição através do banco de dados, pois os valores de total da medicao estão sendo atualizados quando a medição é cridada
            var medicao = new MeasurementQuerys().GetMeasurementById(pMeasurement.Id);

            // Recupera o contrato do banco de dados para pegar o valor no saldo de desconto atualizado 
            contrato.GetByKey();

            // Assert -> Valida se o total de desconto esta diferente de zero (contrato = R$10)
            Assert.AreNotEqual(0, medicao.DiscTotal);
            // With the contract discount of 10, the assertion ties DiscTotal to 10, as
            // read back from the database.
            Assert.AreEqual(10, medicao.DiscTotal);

            // Valida se o saldo de desconto do contrato eh 0 (gerou uma medicao e atualizou o saldo de desconto para zero)
            decimal saldoDesconto = contrato.Discounts.First().DiscBalance;
            Assert.AreEqual(0, saldoDesconto);
        }

        [Test]
        public void Quando_Adicionar_Contrato_Com_Desconto_Deve_Somar_No_Total_da_Medicao()
        {
            // Arrange -> Cria contrato com desconto
            decimal valorDoDesconto = 10;
            Contract contratoComDesconto = Criar_Contrato_Com_Desconto_Com_Valor();
            Cria_Usuario_e_Sequencia_De_Aprovacao("manager");
            Measurement medicaoZerada = Criar_Medicao_Aprovada_Apartir_do_Contrato(contratoComDesconto);

            // Assert
            // Valida se o valor do contrato realmente é o esperado, antes de qualquer comparação. (Teste Possui DESCONTO)
            decimal desconto = contratoComDesconto.Discounts.Sum(c => c.DiscValue);
            Assert.AreEqual(valorDoDesconto, desconto);

            // Valida se a medicao veio com o mesmo valor do desconto antes de qualquer abatimento. (Medicao Zerada)
            Assert.AreEqual(valorDoDesconto, medicaoZerada.DiscTotal);

            // Valida o total do valor do desconto, da medição zerada
            Assert.AreEqual(contratoComDesconto.Discounts.Sum(c => c.DiscValue), medicaoZerada.DiscTotal);
        }

        [Test]
        public void Deve_Permitir_Informar_O_Valor_Do_Desconto_Na_Medicao()
        {
            // Arrange
            decimal valorDoDesconto = 10;
            Contract contratoPadrao = Criar_Contrato_Com_Desconto_Com_Valor();
            Measurement medicaoZerada = GetSetupMeasurement(contratoPadrao);
            MeasurementDiscount desconto = medicaoZerada.Discounts.First();

            // Valida o total do valor do desconto, da medição zerada
            Assert.AreEqual(valorDoDesconto, desconto.DiscBalance);
            Assert.AreEqual(valorDoDesconto, desconto.DiscTotal);

            // Informa o valor do desconto
            decimal valorAbatimento = 5;
            // Setting the value updates the measurement's DiscTotal in memory at once, while
            // DiscBalance keeps the contract balance.
            desconto.DiscValue = valorAbatimento;

            // Verifica se o valor do desconto foi atualizado
            Assert.AreEqual(valorDoDesconto, desconto.DiscBalance); // O saldo é o mesmo, pois não foi realizado uma atualização no banco de dados ainda 
            Assert.AreEqual(valorAbatimento, desconto.DiscValue);

            // Verifica se o total da medição de acordo com o desconto realizado
            Assert.AreEqual(valorAbatimento, medicaoZerada.DiscTotal);
        }

        [Test]
        public void Nao_Deve_Permitir_Desconto_Maior_Que_O_Saldo_De_Desconto()
        {
            Contract contratoPadrao = Criar_Contrato_Com_Desconto_Com_Valor();
            MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
            Measurement medicaoZerada = GetSetupMeasurement(contratoPadrao);
            
            MeasurementDiscount linhaDescontoMedicao = medicaoZerada.Discounts.First();
            
            // Arrange
            decimal valorAbatimento = 150;
            // 150 is above the contract discount balance of 10 the helper creates, so the setter
            // must throw. The second check repeats this without creating an approval model.
            Assert.Throws<Exception>(() => linhaDescontoMedicao.DiscValue = valorAbatimento, "Valor maior que o saldo não é permitido.");
            
            // Validação armazenando - Mudado o modelo de aprovação
            contratoPadrao = Criar_Contrato_Com_Desconto_Com_Valor_Sem_Modelo_De_Aprovacao(TypeValueEnum.Value, 10);
            medicaoZerada = GetSetupMeasurement(contratoPadrao);
            linhaDescontoMedicao = medicaoZerada.Discounts.First();
            Assert.Throws<Exception>(() => linhaDescontoMedicao.DiscValue = valorAbatimento, "Valor maior que o saldo não é permitido.");

        }

        [Test]
        public void Quando_A_Medicao_For_Aprovada_Deve_Adicionar_Uma_Linha_No_Extrato_Do_Desconto_Do_Contrato_Com_Origem_Medicao() 
        {
            // Cria contrato com desconto do tipo valor
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();
            
            // Cria uma medicao Zerada
            Measurement medicaoZerada = GetSetupMeasurement(contrato);
            // The line filled from the contract is switched to a percentage of 15 before the
            // measurement is added.
            medicaoZerada.Discounts.Single().TypeEnum = TypeValueEnum.Percentage;
            medicaoZerada.Discounts.Single().DiscValue = 15;
            
            // Adiciona essa medicao
            medicaoZerada.Add();

            // Recupera as linhas do extrato de desconto
            var lista = DBContractOne.GetAll<ContractDiscountLineBalance>();

            // GetAll reads every statement line in the database, not only this contract's. The
            // count of 2 therefore holds only while the database contains just what this test
            // created.
            Assert.AreEqual(2, lista.Count);
        }

        [Test]
        public void Quando_Adicionar_Medicao_E_O_Desconto_For_Do_Tipo_Valor_Deve_Atualizar_O_Saldo_De_Desconto_Do_Contrato() 
        {
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();

            Cria_Usuario_e_Sequencia_De_Aprovacao("manager");

            Measurement medicao = GetSetupMeasurement(contrato);
            medicao.Add();

            contrato.GetByKey();
            decimal valorTotalDisponivel = contrato.Discounts.First().DiscBalance;
            // The whole value discount of 10 is taken by the measurement, leaving a stored balance
            // of 0.
            Assert.AreEqual(0, valorTotalDisponivel);
        }

        [Test]
        public void Quando_Criar_Medicao_E_O_Desconto_For_Do_Tipo_Percentual_Deve_Atualizar_O_Saldo_De_Desconto_Do_Contrato() 
        {
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor(TypeValueEnum.Percentage);
            Measurement medicao = GetSetupMeasurement(contrato);
            medicao.Add();
            contrato.GetByKey();
            decimal total = contrato.Discounts.First().DiscBalance;
            // The same full consumption is expected when the contract discount is a percentage.
            Assert.AreEqual(0, total);
        }

        [Test]
        public void Ao_Cancelar_Uma_Medicao_Aprovada_O_Saldo_De_Desconto_Do_Contrato_Deve_Ser_Atualizado()
        {
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();
            Measurement medicao = GetSetupMeasurement(contrato);
            medicao.Discounts.First().DiscValue = 8;
            medicao.Add();
            // The in-memory contract is not reloaded after the measurement is added, so it still
            // shows the original balance of 10. Only the reload below shows the stored balance.
            decimal saldoDesconto = contrato.Discounts.First().DiscBalance;
            Assert.AreEqual(10, saldoDesconto);

            contrato = DBContractOne.GetByKey<Contract>(contrato.Id);
            saldoDesconto = contrato.Discounts.First().DiscBalance;
            // The stored balance drops by the 8 taken by the measurement: 10 - 8 = 2.
            Assert.AreEqual(2, saldoDesconto);
			
			medicao.Cancel(false);

            contrato = DBContractOne.GetByKey<Contract>(contrato.Id);
            saldoDesconto = contrato.Discounts.First().DiscBalance;
            // After the cancel the reloaded balance is back to the full 10.
            Assert.AreEqual(10, saldoDesconto);

        }

        [Test]
        public void Ao_Cancelar_Uma_Medicao_Que_Nao_Foi_Aprovada_O_Saldo_De_Desconto_Do_Contrato_Nao_Deve_Ser_Alterado()
        {
            Contract contrato = Criar_Contrato_Com_Desconto_Com_Valor();
            Cria_Usuario_e_Sequencia_De_Aprovacao("manager");
            Measurement medicao = GetSetupMeasurement(contrato);
            medicao.Discounts.First().DiscValue = 8;
            medicao.Add();

            contrato.GetByKey();
            decimal saldoDesconto = contrato.Discounts.First().DiscBalance;
            // The stored balance after adding the measurement is 10 - 8 = 2. Reloading again with
            // no change in between must give the same value.
            Assert.AreEqual(2, saldoDesconto);

            contrato.GetByKey();
            saldoDesconto = contrato.Discounts.First().DiscBalance;
            Assert.AreEqual(2, saldoDesconto);

            medicao.Cancel(false);

            contrato = DBContractOne.GetByKey<Contract>(contrato.Id);
            saldoDesconto = contrato.Discounts.First().DiscBalance;
            Assert.AreEqual(10, saldoDesconto);

        }

		[Test]
        public void Deve_Adicionar_Na_Medicao_Os_Descontos_Do_Tipo_Parcela_Que_Estejam_Vencidos()
        {
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
			// Criar um extrato que contenha uma parcela vencida e outra não vencida
            DateTime firstDueDate = DateTime.Now;
            firstDueDate = firstDueDate.AddMonths(-2);
            // Dropping the time keeps the due dates on whole days, so the comparison with the
            // current day does not hinge on the hour.
            firstDueDate = firstDueDate.Date;
            // The first due date is two months back and the time of day was dropped. The assertion
            // expects three of the five installment lines to be taken as overdue and two to be
            // left out.
            List<ContractDiscountLine> installments = ContractDiscountInstallment.GetInstallments(5, 200, firstDueDate);
            var contractInstallments = new System.Collections.ObjectModel.ObservableCollection<ContractDiscountLine>();
            foreach(var installment in installments)
                contractInstallments.Add(installment);

            measurement.FillDiscountsBy(contractInstallments);
            
            // Validamos que a linha do extrato que não esta vencida não foi adicionado na medição
            Assert.AreEqual(3, measurement.Discounts.Count);
        }

        [Test]
        public void A_Linha_De_Desconto_Da_Medicao_Deve_Apresentar_O_Numero_Da_Parcela_Que_Ela_Corresponde()
        {
            // Criar um extrato que contenha uma parcela vencida e outra não vencida
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            // Ao criar a medição, devem ser puxados os descontos em parcela que esteja vencidas e inclui-las na medição
            int numeroParcelas = 5;
            int valorDesconto = 200;
            // A fixed past date makes every installment overdue. The first measurement line must
            // then be installment 1, carrying exactly this due date.
            DateTime firstDueDate = new DateTime(2012, 3, 18);
            List<ContractDiscountLine> installments = ContractDiscountInstallment.GetInstallments(numeroParcelas, valorDesconto, firstDueDate);
            var contractInstallments = new System.Collections.ObjectModel.ObservableCollection<ContractDiscountLine>();
            foreach(var installment in installments)
                contractInstallments.Add(installment);

            measurement.FillDiscountsBy(contractInstallments);
            MeasurementDiscount linhaDescontoMedicao = measurement.Discounts.First();

            Assert.That(linhaDescontoMedicao.InstallmentId, Is.EqualTo(1));
            Assert.That(linhaDescontoMedicao.DueDate, Is.EqualTo(firstDueDate));
        }

        [Test]
        public void Deve_Permitir_Adicionar_Um_Novo_Desconto_Desvinculado_Do_Contrato_Na_Medicao() 
        {
            // Arrange
            decimal valorDesconto = 200;
            
            var approval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approval.Add();
            
            var contrato = GetSetupContract(false, false);
            contrato.Add();
            
            contrato.GetByKey();
            contrato.Active();
            contrato.ReleaseLine(contrato.Lines.First().Id);

            // The contract is created without discounts, so the measurement starts with no
            // discount lines. After the unlinked one is added, exactly one is expected.
            Assert.AreEqual(0, contrato.Discounts.Count);

            // Usuario
            Cria_Usuario_e_Sequencia_De_Aprovacao("manager");
            
            // Cria Medicao Aprovada
            var medicao = Criar_Medicao_Aprovada_Apartir_do_Contrato(contrato);

            // PayTotal is set by hand before the unlinked discount is added.
            medicao.PayTotal = 300;

            // Act
            var novoDesconto = CriarNovoDesconto(valorDesconto);
            medicao.Discounts.Add(novoDesconto);

            // Assert
            // Valida que o desconto foi inserido
            Assert.AreEqual(1, medicao.Discounts.Count);
        }

        [Test]
        public void O_Valor_Do_Desconto_Desvinculado_Deve_Ser_Abatido_Do_Valor_Da_Medicao()
        {
            // Arrange - Cria um contrato com desconto válido.
            decimal valorDesconto = 10;

            var novoDesconto = CriarNovoDesconto(valorDesconto);

            var contratoComDesconto = Criar_Contrato_Com_Desconto_Com_Valor();
            // Cria Usuario aprovador 
            Cria_Usuario_e_Sequencia_De_Aprovacao("manager");

            var medicao = Criar_Medicao_Aprovada_Apartir_do_Contrato(contratoComDesconto);
            // Only the unlinked discount stays on the measurement. The contract itself keeps its
            // own single discount line.
            medicao.Discounts.Clear();
            medicao.Discounts.Add(novoDesconto);

            // Calcula o total da medição em cima do desconto:
            Assert.AreEqual(1, contratoComDesconto.Discounts.Count);
            // The amount to pay is the document total minus the discount total, and PayTotal must
            // match it.
            var valorMedicao = medicao.DocTotal - medicao.DiscTotal;

            // Assert
            Assert.AreEqual(valorMedicao, medicao.PayTotal);
        }

        [Test]
        public void Nao_Deve_Permitir_Informar_Desconto_Desvinculado_Com_Valor_Maior_Que_O_Valor_Da_Medicao() 
        {
            // Arrange - Cria um contrato com desconto válido.
            decimal valorDesconto = 150;
            Contract contratoPadrao = Criar_Contrato_Com_Desconto_Com_Valor();

            var medicaoZerada = GetSetupMeasurement(contratoPadrao);
            medicaoZerada.PayTotal = 100;
            var novoDesconto = new MeasurementDiscount();
            novoDesconto.TypeEnum = TypeValueEnum.Value;
            novoDesconto.DocTotal = 100;
            // The line's DocTotal is 100, so a value of 150 must be rejected by the setter. The 50
            // set next is accepted.
            Assert.Throws<Exception>(() => {novoDesconto.DiscValue = valorDesconto;}, "O valor dos descontos é maior que o saldo da medição.");

            novoDesconto.DiscValue = 50;
            medicaoZerada.Discounts.Add(novoDesconto);
            // Two lines remain: the one filled from the contract and the new unlinked one.
            Assert.AreEqual(2, medicaoZerada.Discounts.Count);
        }

        [Test]
        public void Ao_Informar_Desconto_Desvinculado_O_Total_De_Desconto_Da_Medicao_Deve_Ser_Atualizado()
        {
            // Arrange
            decimal valorDesconto = 150;
            var contratoPadrao = Criar_Contrato_Com_Desconto_Com_Valor();
            
            var medicaoZerada = GetSetupMeasurement(contratoPadrao);
            // Removing the line that came from the contract leaves only the unlinked discount, so
            // DiscTotal must equal its 150 alone.
            medicaoZerada.Discounts.Clear();

            var novoDesconto = new MeasurementDiscount();
            novoDesconto.TypeEnum = TypeValueEnum.Value;
            novoDesconto.DocTotal = 250;
            novoDesconto.DiscValue = valorDesconto;
            medicaoZerada.Discounts.Add(novoDesconto);

            Assert.AreEqual(150, medicaoZerada.DiscTotal);

            // Total de desconto da medição recebe o somatório dos descontos
            var totalDesconto = medicaoZerada.Discounts.Sum(c => c.DiscValue);

            Assert.AreEqual(totalDesconto, medicaoZerada.DiscTotal);
        }

        [Test]
        public void Ao_Informar_Desconto_Desvinculado_O_Total_De_Desconto_Da_Linha_De_Desconto_Deve_Ser_Atualizado()
        {
            // Arrange
            decimal valorDesconto = 150;

            var novoDesconto = new MeasurementDiscount();
            novoDesconto.TypeEnum = TypeValueEnum.Value;
            novoDesconto.DocTotal = 200;
            novoDesconto.DiscValue = valorDesconto;

            // Assert Total de Desconto da linha da medição deve ser igual ao total de desconto da medição, pois é uma linha única.
            Assert.AreEqual(valorDesconto, novoDesconto.DiscTotal);
        }

        [Test]
        public void O_Desconto_Desvinculado_Deve_Ter_Um_Tipo_De_Desconto() 
        {
            // Arrange
            int valorDesconto = 100;
            MeasurementDiscount desconto = new ContractOne.DI.Measurements.MeasurementDiscount();
            desconto.TypeEnum = TypeValueEnum.Percentage;

            // A percentage type on a line not tied to a contract makes the value setter throw.
            Assert.Throws<Exception>(() => {desconto.DiscValue = valorDesconto;}, "Desconto desvinculado ao contrato só pode ser do tipo Valor.");
        }

        [Test]
        public void Grupo_De_Desconto_É_Obrigatório()
        {
            // Arrange
            var contractDiscount = CriarNovoDesconto(10);
            contractDiscount.Description = "Teste";
            contractDiscount.DiscValue = (decimal)10.0;
            // A group id of 0 must make Add throw ArgumentException. Setting it to 1 lets the same
            // object be added.
            contractDiscount.DiscountGroupId = 0;
            contractDiscount.MeasurementId = 1;
            
            // Act && Assert
            Assert.Throws<ArgumentException>(() => contractDiscount.Add(), "O grupo do desconto é obrigatório");
            contractDiscount.DiscountGroupId = 1;
            Assert.DoesNotThrow(() => contractDiscount.Add(), "O grupo do desconto é obrigatório");
        }

        /// <summary>
        /// Cria um desconto do modo Valor
        /// </summary>
        private MeasurementDiscount CriarNovoDesconto(decimal valorDesconto) 
        {
            
            // DocTotal is set before DiscValue because the value setter checks the discount
            // against it. The 1000 leaves room for any value these tests pass in.
            var novoDesconto = new MeasurementDiscount();
            novoDesconto.Description = "Desconto Desvinculado";
            novoDesconto.TypeEnum = TypeValueEnum.Value;
            novoDesconto.DocTotal = 1000;
            novoDesconto.DiscTotal = valorDesconto;
            novoDesconto.DiscValue = valorDesconto;
            novoDesconto.DueDate = DateTime.Now;
            novoDesconto.Manual = false;
            return novoDesconto;
        }

        private Contract Criar_Contrato_Com_Desconto_Com_Valor(TypeValueEnum discType = TypeValueEnum.Value)
        {
            /// Arrange
            // Cria modelo de aprovação automático para o contrato
            // Cria contrato e adiciona desconto no modo "valor".
            var approval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approval.Add();
            var pContract = GetSetupContract(true, false, discType);
            pContract.Add();
            
            // The contract is read back from the database, activated and its lines released before
            // any measurement is built on it. The final GetByKey refreshes the discounts with
            // their stored balances.
            var contract = DBContractOne.GetByKey<Contract>(pContract.Id, "Contrato");
            contract.Active();
            ReleaseAllLines(contract);
            contract.GetByKey();

            return contract;
        }
            
        private Contract Criar_Contrato_Com_Desconto_Com_Valor_Sem_Modelo_De_Aprovacao(TypeValueEnum typeValueEnum, decimal pDiscountValue) 
        {
            // The single discount line is given the requested type and value before the contract
            // is first added, so no approval model is created here.
            var pContract = GetSetupContract(true, false);
            var line = pContract.Discounts.Single();
            line.TypeValueEnum = typeValueEnum;
            line.DiscValue = pDiscountValue;
            pContract.Add();

            var contract = DBContractOne.GetByKey<Contract>(pContract.Id, "Contrato");
            contract.Active();
            ReleaseAllLines(contract);
            contract.GetByKey();

            return contract;
        }

        /// <summary>
        /// Adds a measurement set up from the contract and returns it. Whether it ends up approved
        /// depends on the approval model or sequence the calling test created.
        /// </summary>
        private Measurement Criar_Medicao_Aprovada_Apartir_do_Contrato(Contract contrato) 
        {
            Measurement medicaoZerada = GetSetupMeasurement(contrato);
            medicaoZerada.Add();

            return medicaoZerada;
        }

        /// <summary>
        /// Creates the given users as approvers. It then adds a one-step approval sequence for
        /// measurements using those users.
        /// </summary>
        public void Cria_Usuario_e_Sequencia_De_Aprovacao(params string[] usuarios)
        {
             // Cria os usuarios
            List<ApprovalSequenceUser> usuariosAprovadores = ApprovationTest.Criar_Usuario_Aprovador(usuarios);

            ApprovalSequence aprovalSequenceDaMedicao = ApprovationTest.Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Measurement, usuariosAprovadores);
            aprovalSequenceDaMedicao.Add();
        }
    }
}
