/*
 * NUnit tests for how Contract objects are checked, priced and saved. Each test gets a contract
 * from GetSetupContract or CreateContract, changes one field, line, discount or setting, and then
 * asserts one of three things: that Add, GetByKey or a property setter throws, that a value is
 * derived correctly, or that a saved contract reads back unchanged. Tests that expect Add or
 * Update to succeed usually save an automatic approval pattern for ApprovalPlaceEnum.Contract
 * first, through Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico. The classification tests also
 * change the stored Setting before calling Add.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.UnitMeasures;
using ContractOne.Infra;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;
using Obberel.Framework;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ContractOneTesteNUnit.ContratosTestes
{
    [TestFixture]
    public class ContractTestAdd : ContractTestBase
    {
        [Test]
        public void Deve_Permitir_Informar_Parceiro_Diferente_Do_Contrato_Na_Medicao()
        {
            var contract = GetSetupContract();
            // Turning AllowChangePartner on lets a measurement name a partner other than the
            // contract's, and the test checks that the flag keeps that value.
            contract.AllowChangePartner = true;
            Assert.True(contract.AllowChangePartner);
            Assert.False(!contract.AllowChangePartner);
        }

        [Test]
        public void NaoPodeExistirContratoSemUmaClassificacao()
        {
            var contract = GetSetupContract();
            // A ClassificationId of zero counts as unset, so Add rejects it with its own exception
            // type.
            contract.ClassificationId = 0;
            Assert.Throws<NotClassificationSettedException>(() => contract.Add());
        }

        [Test]
        public void NaoPodeExistirContratoSemUmaDataDeInicio()
        {
            var contract = GetSetupContract();
            // DateTime.MinValue stands for an unset start date, and Add rejects it before any
            // saving.
            contract.DateStart = DateTime.MinValue;
            Assert.Throws<NotDateStartSettedException>(() => contract.Add());

        }

        [Test]
        public void NaoPodeExistirContratoSemUmaDataDeFim()
        {
            var contract = GetSetupContract();
            // DateTime.MinValue on DateEnd is rejected the same way as on DateStart, but with a
            // different exception type.
            contract.DateEnd = DateTime.MinValue;
            Assert.Throws<NotDateEndSettedException>(() => contract.Add());

        }


        [Test]
        public void Nao_Pode_Existir_Contrato_Sem_Utilizacao()
        {
            // An approval pattern is saved first, so the second Add below can succeed once the
            // usage is filled in.
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contract = GetSetupContract();
            contract.Lines.First().UsageId = 0;

            // In NUnit's Assert.Throws(Type, ...), the string is the failure message shown when
            // the assertion fails. It does not check the exception's text, and the exception type
            // must match exactly.
            Assert.Throws(typeof(System.ArgumentException), () => contract.Add(), "O campo utilização é obirgatório");

            contract.Lines.First().UsageId = 1;
            // The same contract object is added again after the first Add failed, which shows the
            // failed attempt left it usable.
            Assert.DoesNotThrow(() => contract.Add(), "O campo utilização é obirgatório");

        }


        [Test]
        public void Data_de_Conclusa_e_Obrigatoria()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contract = GetSetupContract();

            // Writing null straight to the column's Value clears the conclusion date without going
            // through the DateConclusion property. Add is then expected to throw exactly
            // System.Exception.
            contract.Collumns[Contract.FieldsName.DateConclusion].Value = null;
            Assert.Throws(typeof(Exception), () => contract.Add(), "Informe a data de conclusão.");

            // Setting the date again through the property is enough for Add to pass.
            contract.DateConclusion = DateTime.Now;
            Assert.DoesNotThrow(() => contract.Add());

        }


        [Test]
        public void NaoPodeExistirContratoSemUmParceiro()
        {
            var contract = GetSetupContract();
            contract.CardCode = string.Empty;
            // An empty CardCode is caught by GetByKey here, not by Add.
            Assert.Throws<NotPartnerSettedException>(() => contract.GetByKey());
        }

        [Test]
        public void NaoPodeExistirContratoSemNumeroAlternativoDefinido()
        {
            var contract = GetSetupContract();
            // The alternate-number check is run on a Provider contract, and GetByKey raises it
            // when the number is empty.
            contract.ContractTypeEnum = ContractTypeEnum.Provider;
            contract.AlternateNumber = string.Empty;
            Assert.Throws<NotAlternateNumberSettedException>(() => contract.GetByKey());
        }

        [Test]
        public void NaoPodeExistirContratoSemLinhas()
        {
            var contract = GetSetupContract();
            // An empty line collection leaves nothing to save, so Add throws
            // NotAnyValidLineException.
            contract.Lines = new System.Collections.ObjectModel.ObservableCollection<ContractLine>();
            Assert.Throws<NotAnyValidLineException>(() => contract.Add());
        }

        [Test]
        public void NaoPodeExistirContratoSemLinhasValidas()
        {
            var contract = GetSetupContract();
            // The lines are still present but all marked Removed. Add still finds no valid line,
            // so Removed lines do not count.
            contract.Lines.ToList().ForEach(c => c.StateRecord = eState.Removed);
            Assert.Throws<NotAnyValidLineException>(() => contract.Add());
        }

        [Test]
        public void AoAlterarAQuantidadeOTotalDeveSerOPrecoUnitarioVezesAQuantidade()
        {
            var c = GetSetupContract();

            // Setting PriceUnit and then Quantity recomputes LineTotal: 10 × 30 = 300.
            var line = c.Lines.First();
            line.PriceUnit = 10.0M;
            line.Quantity = 30M;

            Assert.AreEqual(300.0M, line.LineTotal);
        }

        [Test]
        public void QuantidadeNaoPodeSerNegativa()
        {
            //Arrange
            var x = GetSetupContract();

            //Action
            var line = x.Lines.First();
            // The check is in the Quantity setter, so -30 throws at assignment, before Add is ever
            // called.
            Assert.Throws<LessOrEqualZeroException>(() => line.Quantity = -30M);
        }

        [Test]
        public void AoAlterarOPrecoUnitarioOTotalDeveSerOPrecoUnitarioVezesAQuantidade()
        {
            //Arrange
            var c = GetSetupContract();

            //Action
            var line = c.Lines.First();
            // The order is reversed from the test above: Quantity first, then PriceUnit. The total
            // still follows, 30 × 5 = 150.
            line.Quantity = 30;
            line.PriceUnit = 5.0M;

            //Assert
            Assert.AreEqual(150, line.LineTotal);
        }

        [Test]
        public void A_medicao_Inicial_Nao_pode_Ser_Maior_Que_Valor_Total_Da_Lina_Do_Contrato()
        {
            //Arrange
            var contract = GetSetupContract();

            //Action
            var line = contract.Lines.First();
            // A negative unit price is accepted on the line, and the rejection only comes when Add
            // runs, as an ArgumentException.
            line.PriceUnit = -30M;

            //Assert
            Assert.Throws(typeof(System.ArgumentException), () => contract.Add(), "A Medição Inicial não pode ser maior que o valor total da linha.");


        }

        [Test]
        public void AoAlterarOTotalOPrecoUnitarioDeveSerOTotalDivididoPelaQuantidade()
        {
            var c = GetSetupContract();

            var line = c.Lines.First();
            // Setting LineTotal works backwards to the price: with Quantity 2, a total of 1000
            // gives PriceUnit 1000 / 2 = 500.
            line.Quantity = 2M;
            line.LineTotal = 1000.0M;

            Assert.AreEqual(500.0M, line.PriceUnit);
        }

        [Test]
        public void OTotalDoContratoDeveSerASomaDasLinhasValidas()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contract = GetSetupContract();
            // The expected total is taken from the lines in memory before Add, leaving out Removed
            // lines. DocTotal is then read after GetByKey reloads the contract.
            var expected = contract.Lines
                .Where(c => c.StateRecord != eState.Removed)
                .Sum(c => c.LineTotal);
            
            contract.Add();
            contract.GetByKey();
            Assert.AreEqual(expected, contract.DocTotal);
        }

        [Test]
        public void OTotalDoContratoDeveSerASomaDasLinhasValidasQuandoOValorDaLinhaForAlterado()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();

            var contract = GetSetupContract();
            // The contract is saved and reloaded first, so the change below is made to a stored
            // line and goes through Update, not Add.
            contract.Add();
            contract.GetByKey();

            // Setting the first line's total to 100 must change the stored DocTotal once Update
            // has run and the contract is reloaded.
            contract.Lines.First().LineTotal = 100M;
            contract.Update();
            contract.GetByKey();

            // The expected sum is taken after GetByKey, from the reloaded lines, so it uses the
            // values that were actually saved.
            var expected = contract.Lines
                .Where(c => c.StateRecord != eState.Removed)
                .Sum(c => c.LineTotal);

            Assert.AreEqual(expected, contract.DocTotal);
        }

        [Test]
        public void OTotalDoContratoDeveSerASomaDasLinhasValidasQuandoAQuantidadeDaLinhaForAlterada()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();

            var contract = GetSetupContract();
            contract.Add();

            var line = contract.Lines.First();
            // Raising the quantity by 3 changes that line's total through PriceUnit × Quantity.
            // DocTotal must follow it after Update.
            line.Quantity += 3M;
            contract.Update();
            contract.GetByKey();

            var expected = contract.Lines
                .Where(c => c.StateRecord != eState.Removed)
                .Sum(c => c.LineTotal);

            Assert.AreEqual(expected, contract.DocTotal);
        }

        [Test]
        public void OTotalDoContratoDeveSerASomaDasLinhasValidasQuandoOPrecoUnitarioDaLinhaForAlterado()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();

            var contract = GetSetupContract();
            contract.Add();

            var line = contract.Lines.First();
            // The unit price changes to 13.5, and DocTotal must again equal the sum of the
            // reloaded non-Removed lines.
            line.PriceUnit = 13.5M;
            contract.Update();
            contract.GetByKey();

            var expected = contract.Lines
                .Where(c => c.StateRecord != eState.Removed)
                .Sum(c => c.LineTotal);

            Assert.AreEqual(expected, contract.DocTotal);
        }

        [Test]
        public void CaucaoDeveSerUmValorPercentualMaiorQue0()
        {
            var x = GetSetupContract();
            var line = x.Lines.First();
            Assert.Throws<NotValidPercentException>(() => line.Guarantee = -10M);
        }

        [Test]
        public void CaucaoDeveSerUmValorPercentualMenorOuIgualA100()
        {
            var x = GetSetupContract();
            var line = x.Lines.First();
            // 101 is over the percentage limit and is rejected by the line's Guarantee setter.
            Assert.Throws<NotValidPercentException>(() => line.Guarantee = 101M);
        }

        [Test]
        public void DadosNoBancoDeDadosDeveSerIgualAoDadosQuePassamosNosObjetosDeContrato()
        {
            //Arrange
            var usersApproval = ModelosAprovacoes.Cria_Usuario_Aprovador("manager");
            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequência 1", usersApproval);
            var seqs = new List<ApprovalPatternSeq> { seq };
            ApprovalPatternSeq.PutInSequenceAndModifyState(seqs);
            var range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0, 0, seqs);
            var ranges = new List<ApprovalPatternRange> { range };
            var approval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, false, ranges);
            approval.Add();

            var contract = GetSetupContract();
            contract.Add();
           
            //Action
            var entity = DBContractOne.GetByKey<Contract>(contract.Id, "Contrato"); //Traz os dados do banco

            //Assert
            Assert.AreEqual(contract.AlternateNumber, entity.AlternateNumber);
            Assert.AreEqual(contract.CardCode, entity.CardCode);
            Assert.AreEqual(contract.CardName, entity.CardName);
            Assert.AreEqual(contract.ClassificationId, entity.ClassificationId);
            Assert.AreEqual(contract.Comments, entity.Comments);
            Assert.AreEqual(contract.ContractStatusEnum, entity.ContractStatusEnum);
            Assert.AreEqual(contract.ContractStatusId, entity.ContractStatusId);
            Assert.AreEqual(contract.ContractTypeEnum, entity.ContractTypeEnum);
            Assert.AreEqual(contract.ContractTypeId, entity.ContractTypeId);
            Assert.AreEqual(contract.DateConclusion, entity.DateConclusion);
            // Dates are compared as invariant-culture strings. That format has no fraction of a
            // second, so precision lost in storage does not fail the test.
            Assert.AreEqual(contract.DateEnd.ToString(CultureInfo.InvariantCulture), entity.DateEnd.ToString(CultureInfo.InvariantCulture));
            Assert.AreEqual(contract.DateStart.ToString(CultureInfo.InvariantCulture), entity.DateStart.ToString(CultureInfo.InvariantCulture));
            Assert.AreEqual(contract.DocTotal, entity.DocTotal);
            Assert.AreEqual(contract.EngineerId, entity.EngineerId);
            // A nonzero EngineerId confirms the value was really stored, and not only equal to an
            // unset default on both sides.
            Assert.IsTrue(entity.EngineerId != 0);
            Assert.AreEqual(contract.TableName, entity.TableName);
            // A contract loaded from the database reports eState.Added as its StateRecord.
            Assert.AreEqual(eState.Added, entity.StateRecord);


            Assert.AreEqual(contract.Lines.Count, entity.Lines.Count);
            var line = contract.Lines.First();
            var lineEntity = entity.Lines.First();
            Assert.AreEqual(eState.Added, entity.StateRecord);
            // Each saved line points back to its contract through ContractId, which must equal the
            // Id the database returned.
            Assert.AreEqual(entity.Id, lineEntity.ContractId);
            Assert.AreEqual(line.Guarantee, lineEntity.Guarantee);
            Assert.AreEqual(line.ItemCode, lineEntity.ItemCode);
            Assert.AreEqual(line.ItemName, lineEntity.ItemName);
            Assert.AreEqual(line.Liberated, lineEntity.Liberated);
            Assert.AreEqual(line.LineNum, lineEntity.LineNum);
            Assert.AreEqual(line.LineTotal, lineEntity.LineTotal);
            Assert.AreEqual(line.MeasureUnitId, lineEntity.MeasureUnitId);
            Assert.AreEqual(line.PriceUnit, lineEntity.PriceUnit);
            Assert.AreEqual(line.Quantity, lineEntity.Quantity);
            Assert.AreEqual(line.Notes, lineEntity.Notes);
            Assert.AreEqual(line.MeasurementByEnum, lineEntity.MeasurementByEnum);

            // Discounts and documents are checked by count and by first entry only, so
            // GetSetupContract must give at least one of each.
            Assert.AreEqual(contract.Discounts.Count, entity.Discounts.Count);
            var discount = contract.Discounts.First();
            var discountEntity = entity.Discounts.First();
            Assert.AreEqual(discount.DiscValue, discountEntity.DiscValue);
            Assert.AreEqual(discount.TypeValueEnum, discountEntity.TypeValueEnum);
            Assert.AreEqual(discount.TypeValueId, discountEntity.TypeValueId);
            Assert.AreEqual(discount.Description, discountEntity.Description);


            Assert.AreEqual(contract.Documents.Count, entity.Documents.Count);
            var doc = contract.Documents.First();
            var docEntity = entity.Documents.First();
            Assert.AreEqual(doc.Description, docEntity.Description);
            Assert.AreEqual(doc.NeedAttach, docEntity.NeedAttach);
        }

        [Test]
        public void UnidadeNaLinhaDoContratoDeveSerObrigatorio()
        {
            var contract = GetSetupContract();
            // An empty unit symbol on a line makes Add throw ArgumentException.
            contract.Lines.First().MeasureUnitId = string.Empty;
            Assert.Throws(typeof(System.ArgumentException), () => contract.Add(), "Unidade de Medida é obrigatório.");

        }

        [Test]
        public void Deve_Ser_Preenchido_O_Tipo_De_Medicao()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();

            var contract = GetSetupContract();
            // A MeasurementById of 0 is rejected. A new contract is built next, so the second Add
            // does not reuse the contract that failed.
            contract.Lines.First().MeasurementById = 0;
            Assert.Throws(typeof(ArgumentException), () => contract.Add(), "Tipo de Medição é obrigatório");

            contract = GetSetupContract();
            // Setting MeasurementByEnum to ByQuantity is enough for that fresh contract to be
            // added.
            contract.Lines.First().MeasurementByEnum = MeasurementByEnum.ByQuantity;
            Assert.DoesNotThrow(() => contract.Add());
        }

        [Test]
        public void CaucaoDoContratoDeveAlterarOsValoresDaLinnha()
        {
            var contract = GetSetupContract();
            // Every line's guarantee is cleared to 0 first, so that 20 can only come from the
            // contract-level setter below.
            contract.Lines.ToList().ForEach(c => c.Guarantee = 0);

            // Setting the contract's Guarantee pushes the value onto its lines, and every line is
            // then expected to hold 20.
            contract.Guarantee = 20;

            Assert.IsTrue(contract.Lines.ToList().TrueForAll(c => c.Guarantee == 20));
            Assert.IsTrue(contract.Lines.ToList().TrueForAll(c => c.Guarantee == 20));
        }

        [Test]
        public void Ao_Inserir_Um_Contrato_Nao_Deve_Permitir_Informar_Parcelas_Para_Desconto_Diferente_Do_Tipo_Valor()
        {
            var discount = DBContractOne.CreateObject<ContractDiscountLine>();
            var contrato = GetSetupContract();
            // The discount taken from the setup contract is made a Percentage and given an
            // installment, a total and a due date. It is then put back as the only discount, so
            // Add must reject installments on this discount type.
            discount = contrato.Discounts.First();
            discount.TypeValueEnum = TypeValueEnum.Percentage;
            discount.InstallmentId = 1;
            discount.DiscTotal = 5;
            discount.DueDate = DateTime.Now.AddDays(1);
            contrato.Discounts.Clear();
            contrato.Discounts.Add(discount);

            Assert.Throws(typeof(System.Exception), () => contrato.Add(), "Este tipo de desconto não permite informar parcelas.");

        }

        [Test]
        public void Ao_Inserir_Um_Contrato_O_valor_Total_De_Desconto_Nao_Deve_Ser_Maior_Que_O_Saldo_Do_Contrato()
        {
            // Assert.Inconclusive ends the test right away, with an inconclusive result instead of
            // pass or fail.
            Assert.Inconclusive("Não foi possivel Realizar os teste");
        }


        [Test]
        public void NaoDeveAlterarLinhaComCaucaoAlterado()
        {
            var contract = GetSetupContract();
            // The existing lines start at 0. The added line carries its own guarantee of 10.
            contract.Lines.ToList().ForEach(c => c.Guarantee = 0);
            var lines = contract.Lines;
            var line = new ContractLine
            {
                ItemCode = "1",
                ItemName = "Qualquer Item",
                LineNum = 0,
                Quantity = 2,
                PriceUnit = 10.0M,
                MeasureUnitId = Units.First().Symbol,
                Guarantee = 10,
                Notes = "Teste de Obs"

            };
            // After the contract's Guarantee is set to 20, the first line (0 before) is expected
            // to hold 20, while the added line keeps its 10.
            lines.Add(line);
            contract.Guarantee = 20;

            Assert.AreEqual(20.0M, contract.Lines.First().Guarantee);
            Assert.AreEqual(10M, contract.Lines.Last().Guarantee);


        }

        [Test]
        public void NaoDevePermitirPercentualInvalido()
        {
            var contract = GetSetupContract();
            // The contract-level setter has the same percentage check as a line: -1 and 101 both
            // throw.
            Assert.Throws<NotValidPercentException>(() => contract.Guarantee = -1);
            Assert.Throws<NotValidPercentException>(() => contract.Guarantee = 101);
        }

        [Test]
        public void Valor_Padrao_Para_Tipo_De_Medicao_Dev_Ser_Por_Quantidade()
        {
            // A line created with new and no settings must default to ByQuantity measurement.
            var line = new ContractLine();
            Assert.AreEqual(MeasurementByEnum.ByQuantity, line.MeasurementByEnum);
        }

        /// <summary>
        /// Creates the automatic approval pattern for contracts and saves it, so that a later Add
        /// in the same test does not fail for lack of approval. Call it before the contract is
        /// added.
        /// </summary>
        public void Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico()
        {
            var approval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approval.Add();
        }

        #region Validação dos dados do contrato

        [Test]
        public void Deve_Permitir_Adicionar_Contrato_de_Cliente_Com_Linha_Parcelada_e_Com_Preco_Unitario_Zero()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = GetSetupContract();
            // Each line is set to Recurrence with NoRecurrence, zero price and one installment.
            // RefreshInstallments is called last, and the tests at 550 onward skip it and find
            // GetInstallments empty.
            contrato.Lines.ToList().ForEach(c =>
            {
                c.MeasurementByEnum = MeasurementByEnum.ByQuantity;
                c.BillingTypeEnum = BillingTypeEnum.Recurrence;
                c.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
                c.PriceUnit = 0;
                c.InstallmentsTotal = 1;
                c.RefreshInstallments();
            });


            // Discounts and documents are marked Removed so that only the zero-priced lines decide
            // whether Add passes.
            contrato.Discounts.ToList().ForEach(c => c.StateRecord = eState.Removed);
            contrato.Documents.ToList().ForEach(c => c.StateRecord = eState.Removed);

            Assert.IsTrue(contrato.Lines.All(c => c.PriceUnit == 0));
            Assert.DoesNotThrow(() => contrato.Add());
        }

        [Test]
        public void Dve_Permitir_Adicionar_Contrato_de_Cliente_Com_Item_Medicao_Sem_Preco()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            // CreateContract gives a contract with at least one line of each billing kind
            // (measurement, contract and line value), since each First call below must find one.
            var contrato = CreateContract(ContractTypeEnum.Customer);
            // For a customer, zero-priced measurement lines are allowed: only those lines are
            // zeroed, and Add must succeed.
            contrato.Lines.Where(c => c.IsBillingByMeasurement()).ToList().ForEach(c => c.PriceUnit = 0);

            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByMeasurement()).PriceUnit == 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByContract()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByLineValue()).PriceUnit > 0);
            Assert.DoesNotThrow(() => contrato.Add());
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Cliente_Com_Item_Recorrente_Sem_Preco()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = CreateContract(ContractTypeEnum.Customer);
            // Zeroing the line-value (recurrent) lines of a customer contract makes Add throw
            // LessOrEqualZeroException.
            contrato.Lines.Where(c => c.IsBillingByLineValue()).ToList().ForEach(c => c.PriceUnit = 0);

            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByMeasurement()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByContract()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByLineValue()).PriceUnit == 0);
            Assert.Throws<LessOrEqualZeroException>(() => contrato.Add());
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Fornecedor_Com_Item_Medicao_Sem_Preco()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = CreateContract(ContractTypeEnum.Provider);
            // For a provider, zeroing only the measurement lines still lets Add succeed.
            contrato.Lines.Where(c => c.IsBillingByMeasurement()).ToList().ForEach(c => c.PriceUnit = 0);

            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByMeasurement()).PriceUnit == 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByContract()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByLineValue()).PriceUnit > 0);
            Assert.DoesNotThrow(() => contrato.Add());
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Fornecedor_Com_Item_Parcelado_Sem_Preco()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = CreateContract(ContractTypeEnum.Provider);
            // Zeroing the provider's contract-billed (installment) lines is rejected with
            // LessOrEqualZeroException.
            contrato.Lines.Where(c => c.IsBillingByContract()).ToList().ForEach(c => c.PriceUnit = 0);

            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByMeasurement()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByContract()).PriceUnit == 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByLineValue()).PriceUnit > 0);
            Assert.Throws<LessOrEqualZeroException>(() => contrato.Add());
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Fornecedor_Com_Item_Recorrente_Sem_Preco()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = CreateContract(ContractTypeEnum.Provider);
            // Provider lines billed by line value with a zero price are rejected the same way.
            contrato.Lines.Where(c => c.IsBillingByLineValue()).ToList().ForEach(c => c.PriceUnit = 0);

            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByMeasurement()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByContract()).PriceUnit > 0);
            Assert.IsTrue(contrato.Lines.First(c => c.IsBillingByLineValue()).PriceUnit == 0);
            Assert.Throws<LessOrEqualZeroException>(() => contrato.Add());
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Cliente_Com_Item_Parcelado_Sem_Parcelas()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = GetSetupContract();
            contrato.Lines.ToList().ForEach(c =>
            {
                c.MeasurementByEnum = MeasurementByEnum.ByQuantity;
                c.BillingTypeEnum = BillingTypeEnum.Recurrence;
                c.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            });
            
            // The lines are set to installment billing without calling RefreshInstallments, so the
            // chosen line has no installments and Add is expected to throw.
            var line = contrato.Lines.First(c => c.IsBillingByContract());
            var installments = line.GetInstallments();
            Assert.IsTrue(installments.Count == 0);
            // The failure message is built from the line's ItemName. As NUnit's message argument,
            // it is shown only if the assertion fails.
            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Parcelas não definidas para tipo de faturamento selecionado no item {line.ItemName}");

        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Cliente_Com_Item_Rercorrente_Sem_Parcelas()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = GetSetupContract();
            contrato.Lines.ToList().ForEach(c =>
            {
                c.MeasurementByEnum = MeasurementByEnum.ByValue;
                c.BillingTypeEnum = BillingTypeEnum.MeasuredInstallment;
                c.BillingTypeEnum = BillingTypeEnum.Recurrent;
                c.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            });

            // The lines are now billed as Recurrent by value. With no installments on the
            // line-value line, Add must throw exactly System.Exception.
            var line = contrato.Lines.First(c => c.IsBillingByLineValue());
            var installments = line.GetInstallments();
            Assert.IsTrue(installments.Count == 0);
            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Parcelas não definidas para tipo de faturamento selecionado no item {line.ItemName}");

        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Fornecedor_Com_Item_Parcelado_Sem_Parcelas()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = GetSetupContract();
            // The same setup as the customer case, with the contract type changed to Provider
            // before the lines are changed.
            contrato.ContractTypeEnum = ContractTypeEnum.Provider;
            contrato.Lines.ToList().ForEach(c =>
            {
                c.MeasurementByEnum = MeasurementByEnum.ByQuantity;
                c.BillingTypeEnum = BillingTypeEnum.Recurrence;
                c.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            });

            var line = contrato.Lines.First(c => c.IsBillingByContract());
            var installments = line.GetInstallments();
            Assert.IsTrue(installments.Count == 0);
            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Parcelas não definidas para tipo de faturamento selecionado no item {line.ItemName}");
        }

        [Test]
        public void Nao_Dve_Permitir_Adicionar_Contrato_de_Fornecedor_Com_Item_Rercorrente_Sem_Parcelas()
        {
            Cria_e_Adiciona_Modelo_de_Aprovacao_Automatico();
            var contrato = GetSetupContract();
            contrato.ContractTypeEnum = ContractTypeEnum.Provider;
            contrato.Lines.ToList().ForEach(c =>
            {
                c.MeasurementByEnum = MeasurementByEnum.ByValue;
                c.BillingTypeEnum = BillingTypeEnum.MeasuredInstallment;
                c.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            });

            // For the provider, the lines use MeasuredInstallment by value. The line-value line
            // has no installments, and Add throws.
            var line = contrato.Lines.First(c => c.IsBillingByLineValue());
            var installments = line.GetInstallments();
            Assert.IsTrue(installments.Count == 0);
            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Parcelas não definidas para tipo de faturamento selecionado no item {line.ItemName}");
        }

        [Test]
        public void Nao_Deve_permitir_criar_contrato_de_cliente_com_garantia_de_preco()
        {

            var contrato = GetSetupContract();
            contrato.ContractTypeEnum = ContractTypeEnum.Customer;
            contrato.Lines.ToList().ForEach(c =>
            {
                c.BillingTypeEnum = BillingTypeEnum.Measurement;
                c.MeasurementByEnum = MeasurementByEnum.ByQuantity;
                // Each line is given the price-guarantee process on a Customer contract, a
                // combination Add refuses.
                c.LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee;
            });

            Assert.Throws(typeof(Exception), () => contrato.Add(), "Processo de preço garantido é possível apenas para contrato de fornecedor");

        }

        [Test]
        public void Nao_Deve_criar_contrato_se_nao_tiver_permissao_por_classificacao_e_for_restrito_por_classificacao()
        {

            // Restriction by classification is turned on and saved with Update. No
            // ClassificationUser is added, so Add throws.
            var setting = Setting.GetSetting();
            setting.RestrictContractByClassification = true;
            setting.Update();
            var contrato = GetSetupContract();
            var classification = ClassificationsBuys.First();

            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Usuário não tem permissão para criar contratos com a classificação [{classification.Name}]");

        }

        [Test]
        public void Nao_Deve_criar_contrato_se_usuario_nao_tiver_permissao_por_classificacao_e_for_restrito_por_classificacao()
        {

            var contrato = GetSetupContract();
            var classification = ClassificationsBuys.First();

            var setting = Setting.GetSetting();
            setting.RestrictContractByClassification = true;
            setting.Update();

            // A permission row for the contract's classification is saved for user code
            // usuario_teste, and Add still throws.
            var user = DBContractOne.CreateObject<ClassificationUser>();
            user.ClassificationId = contrato.ClassificationId;
            user.UserCode = "usuario_teste";
            user.Add();

            Assert.Throws(typeof(Exception), () => contrato.Add(), $"Usuário não tem permissão para criar contratos com a classificação [{classification.Name}]");
        }

        [Test]
        public void Deve_criar_contrato_se_usuario_tiver_permissao_por_classificacao_e_for_restrito_por_classificacao()
        {

            var contrato = GetSetupContract();
            var classification = ClassificationsBuys.First();

            var setting = Setting.GetSetting();
            setting.RestrictContractByClassification = true;
            setting.Update();

            var user = DBContractOne.CreateObject<ClassificationUser>();
            user.ClassificationId = contrato.ClassificationId;
            // The only difference from the test above is the user code. With manager holding the
            // classification, Add succeeds, so the check depends on which user code holds the
            // permission.
            user.UserCode = "manager";
            user.Add();

            Assert.DoesNotThrow(() => contrato.Add(), $"Usuário não tem permissão para criar contratos com a classificação [{classification.Name}]");

        }

        #endregion
    }

}
