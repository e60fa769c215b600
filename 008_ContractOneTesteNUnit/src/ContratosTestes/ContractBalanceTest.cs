/*
 * Tests for the contract balance statement (ContractLineBalance rows) and the balance fields on
 * contract lines. They check that the model exposes its columns, that adding a contract creates
 * one Contract-type balance row and sets each line's balance to its quantity and total, and that
 * an approved measurement creates one Measurement-type row with no incoming values. They also
 * check that changing quantity or price recalculates line balances. Each test saves an automatic
 * approval pattern for the relevant place before adding the object, then reads rows back through
 * Factory.DBContractOne. The helpers at the end build measurements from a contract and create
 * approval sequences with named approvers.
 */
using System;
using System.Linq;
using NUnit.Framework;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using System.Collections.Generic;
using Obberel.DI;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Approvals;
using ContractOneTesteNUnit.ApprovalTests;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.ContratosTestes
{
    [TestFixture]
    public class ContractBalanceTest : ContractTestBase
    {
        /// <summary>
        /// Holds the first measurement approval sequence from CreateApprovalSequences, whose
        /// approver is "manager"; seqMeasurent2 holds the second, whose approver is "approver2".
        /// </summary>
        private ApprovalSequence seqMeasurent1;
        private ApprovalSequence seqMeasurent2;

        [Test]
        public void Deve_Ser_Possivel_Armazenar_O_Extrato_Do_Contrato()
        {
            // Checks only that the factory can build the balance model type.
            ContractLineBalance linebalance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            Assert.IsNotNull(linebalance);
        }

        [Test]
        public void Deve_Existir_Campos_Para_Armazenar_O_Extrato_do_Contrato()
        {
            ContractLineBalance model = Factory.DBContractOne.CreateObject<ContractLineBalance>();

            // Each assert looks up one column by its FieldsName constant, so a renamed or removed
            // field fails on its own line.
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.Id));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.BaseId));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.BaseTypeId));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.ContractLineId));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.DateAdd));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.QuantityIn));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.QuantityOut));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.Quantity));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.AmountIn));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.AmountOut));
            Assert.IsTrue(model.Collumns.Any(c => c.Name == ContractLineBalance.FieldsName.Amount));
        }

        [Test]
        public void Ao_Adicionar_O_Contrato_O_Saldo_Da_Linha_Deve_Ser_Igual_A_Linha_Do_Contrato()
        {
            // The automatic approval pattern for the Contract place is saved before the contract
            // is added.
            ApprovalPattern aprovationPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            aprovationPattern.Add();

            ContractOne.DI.Contracts.Contract contract = GetSetupContract();
            contract.Add();



            // Reloading by key makes the asserts check the stored lines rather than the in-memory
            // objects.
            var resultContract = Factory.DBContractOne.GetByKey<ContractOne.DI.Contracts.Contract>(contract.Id, "Contrato");

            foreach (ContractOne.DI.Contracts.ContractLine line in resultContract.Lines)
            {
                Assert.AreEqual(line.QuantityBalance, line.Quantity);
                Assert.AreEqual(line.LineTotalBalance, line.LineTotal);
            }

            // The contract Balance must equal the sum of its line balances, e.g. line balances of
            // 100 and 50 give a Balance of 150.
            Assert.AreEqual(resultContract.Lines.Sum(c => c.LineTotalBalance), resultContract.Balance); 

        }

        [Test]
        public void Ao_Adicionar_O_Contrato_Deve_Adicionar_Uma_Linha_Ao_Saldo_Do_Contrato()
        {
            ApprovalPattern aprovationPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            aprovationPattern.Add();

            ContractOne.DI.Contracts.Contract contract = GetSetupContract();
            contract.Add();

            // Filtering only by BaseId equal to the contract id, exactly one row is expected, and
            // it must point to the contract's first line.
            List<ContractLineBalance> contractLineBalanceList =
                Factory.DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseId, contract.Id));

            Assert.AreEqual(1, contractLineBalanceList.Count);

            Assert.AreEqual(BalanceLineTypeEnum.Contract, contractLineBalanceList[0].BaseTypeEnum);
            Assert.AreEqual(contract.Lines.First().Id, contractLineBalanceList[0].ContractLineId);
            // A Contract-type row records incoming values only, so its outgoing quantity and
            // amount stay at zero.
            Assert.AreEqual(0, contractLineBalanceList[0].QuantityOut);
            Assert.AreEqual(0, contractLineBalanceList[0].AmountOut);

        }

        [Test]
        public void Ao_Aprovar_Medicao_Deve_Adicionar_Uma_Linha_Tipo_De_Medicao_No_Extrato_Contrato()
        {
            // A provider contract is added and its line released by the base-class helper before
            // the measurement approval pattern is saved.
            Contract contract = AddContractAndReleaseLine(ContractTypeEnum.Provider);

            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Measurement);
            approvalPattern.Add();

            Measurement measurement = GetSetupMeasurement(contract);

            // Add runs inside DoesNotThrow, and GetByKey then reloads the measurement, so
            // StatusEnum reflects the stored status after automatic approval.
            Assert.DoesNotThrow(new TestDelegate(() => measurement.Add()));
            measurement.GetByKey();
            Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);

            // Filtering on both BaseId and BaseTypeId keeps rows of other base types that share
            // the same numeric id out of the result.
            List<ContractLineBalance> contractLineBalanceList =
                Factory.DBContractOne.GetAll<ContractLineBalance>(
                new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseId, measurement.Id),
                new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseTypeId, BalanceLineTypeEnum.Measurement)
                );

            Assert.AreEqual(1, contractLineBalanceList.Count);

            Assert.AreEqual(BalanceLineTypeEnum.Measurement, contractLineBalanceList[0].BaseTypeEnum);
            Assert.AreEqual(contract.Lines.First().Id, contractLineBalanceList[0].ContractLineId);
            // A Measurement-type row records outgoing values, so its incoming quantity and amount
            // must be zero.
            Assert.AreEqual(0, contractLineBalanceList[0].QuantityIn);
            Assert.AreEqual(0, contractLineBalanceList[0].AmountIn);
        }


        [Test]
        public void Quanto_A_Medicao_Nao_For_Total_Da_Linha_Deve_Deduzir_O_Valo_Do_Saldo()
        {
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Measurement);
            approvalPattern.Add();



            Contract contract = AddContractAndReleaseLine(ContractTypeEnum.Provider);

            // With the discounts cleared, the final assert can compare against exactly half of the
            // plain LineTotal.
            contract.Discounts.Clear();

            CreateApprovalSequences();
            // Passing 50 sets MeasurementValue to 50 on every line. The last assert expects Amount
            // to be LineTotal / 2, so a LineTotal of 150 must give an Amount of 75.
            Measurement measurement = GetSetupMeasurement(contract, 50);


            Assert.DoesNotThrow(new TestDelegate(() => measurement.Add()));
            measurement.GetByKey();
            Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);

            List<ContractLineBalance> contractLineBalanceList =
                Factory.DBContractOne.GetAll<ContractLineBalance>(
                new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseId, measurement.Id),
                new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseTypeId, BalanceLineTypeEnum.Measurement)
                );

            Assert.AreEqual(1, contractLineBalanceList.Count);

            Assert.AreEqual(BalanceLineTypeEnum.Measurement, contractLineBalanceList[0].BaseTypeEnum);
            Assert.AreEqual(contract.Lines.First().Id, contractLineBalanceList[0].ContractLineId);
            Assert.AreEqual(0, contractLineBalanceList[0].QuantityIn);
            Assert.AreEqual(0, contractLineBalanceList[0].AmountIn);
            Assert.AreEqual(contract.Lines.FirstOrDefault().LineTotal / 2, contractLineBalanceList[0].Amount);
        }

        [Test]
        public void Ao_alterar_a_quantidade_deve_alterar_o_saldo_na_linha_quando_for_nova_linha()
        {
            ApprovalPattern aprovationPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            aprovationPattern.Add();

            ContractOne.DI.Contracts.Contract contract = GetSetupContract();
            ContractOne.DI.Contracts.ContractLine line = contract.Lines.First();
            // The balances are checked before Add: setting quantity 30 and price 5.0 must already
            // give QuantityBalance 30 and LineTotalBalance 30 × 5.0 = 150.
            line.Quantity = 30;
            line.PriceUnit = 5.0M;
            Assert.AreEqual(30M, line.QuantityBalance);
            Assert.AreEqual(150.0M, line.LineTotalBalance);
         
            contract.Add();
            
        }

        [Test]
        public void Ao_alterar_a_quantidade_deve_alterar_o_saldo_na_linha_quando_for_atualizacao_linha()
        {
            ApprovalPattern aprovationPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            aprovationPattern.Add();

            ContractOne.DI.Contracts.Contract contract = GetSetupContract();
            ContractOne.DI.Contracts.ContractLine line = contract.Lines.First();
            line.Quantity = 30;
            line.PriceUnit = 5.0M;

            Assert.DoesNotThrow(new TestDelegate(() => contract.Add()));
            // The reload replaces the in-memory lines, so the line is fetched again below before
            // it is edited.
            contract.GetByKey();

            line = contract.Lines.First();
            // The line is marked as modified before its quantity changes. The reloaded price of
            // 5.0 with quantity 20 must give a LineTotalBalance of 100.
            line.SetModifyState();
            line.Quantity = 20;
            Assert.AreEqual(20M, line.QuantityBalance);
            Assert.AreEqual(100.0M, line.LineTotalBalance);

        }
        
        /// <summary>
        /// Returns the measurement's approval record for the given sequence. Single throws if no
        /// record, or more than one, matches the sequence id.
        /// </summary>
        public MeasurementApproval Pegar_Sequencia_Aproval_da_Medicao(Measurement pMeasurement, ApprovalSequence pApprovalSequence)
        {
            return
                pMeasurement.GetApprovalSequences().Single
                    (c => c.ApprovalSequenceId == pApprovalSequence.Id);
        }
        
         /// <summary>
         /// Creates two Measurement-place sequences with one approver each, keeps them in the
         /// fields, orders them as a group with PutInSequence and saves them in one SaveLines call.
         /// </summary>
         private void CreateApprovalSequences()
        {
            var sequences = new List<ApprovalSequence>();
            
            seqMeasurent1 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"), ApprovalPlaceEnum.Measurement);
            sequences.Add(seqMeasurent1);

            seqMeasurent2 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("approver2"), ApprovalPlaceEnum.Measurement);
            sequences.Add(seqMeasurent2);

            
            // PutInSequence runs on the whole list before saving, so the saved rows carry the
            // result for both sequences.
            ApprovalSequence.PutInSequence(sequences);
            Factory.DBContractOne.SaveLines(sequences);



        }
         /// <summary>
         /// A null approver list becomes an empty list before the call to
         /// ApprovationTest.Criar_Sequencia_de_Aprovacao, which receives 1 as its first argument.
         /// </summary>
         private ApprovalSequence Criar_Sequencia_de_Aprovacao(List<ApprovalSequenceUser> pApprovers = null, ApprovalPlaceEnum pApprovalPlaceEnum = ApprovalPlaceEnum.Measurement)
        {
            if (pApprovers == null)
                pApprovers = new List<ApprovalSequenceUser>();

            return ApprovationTest.Criar_Sequencia_de_Aprovacao(1, pApprovalPlaceEnum, pApprovers);
        }
         /// <summary>
         /// Each name passed builds the approver list through
         /// ApprovationTest.Criar_Usuario_Aprovador; the result is a list even when only one name
         /// is given.
         /// </summary>
         public static List<ApprovalSequenceUser> Criar_Usuario_Aprovador(params string[] pNome_do_Usuario)
        {
            return ApprovationTest.Criar_Usuario_Aprovador(pNome_do_Usuario);
        }

         /// <summary>
         /// Builds a measurement without saving it. The header comes from the contract plus a newly
         /// created Setting, one MeasurementLine is added per contract line, and every line is then
         /// set to by-value measurement using pPercent, which defaults to 100.
         /// </summary>
         internal Measurement GetSetupMeasurement(Contract pContract, decimal pPercent = 100)
         {
             var setting = Factory.DBContractOne.CreateObject<Setting>();
             var measurement = Factory.DBContractOne.CreateObject<Measurement>();
             measurement.FillByContract(pContract, setting);
             foreach (ContractLine contractLine in pContract.Lines)
             {
                 var measurementLine = new MeasurementLine();
                 measurementLine.FillByContractLine(contractLine);
                 measurement.Lines.Add(measurementLine);
             }

             foreach (MeasurementLine line in measurement.Lines)
             {
                 // These assignments run after FillByContractLine, so they override any
                 // measurement type or value that filling may have set.
                 line.MeasurementByEnum = MeasurementByEnum.ByValue;
                 line.MeasurementValue = pPercent;
             }
             return measurement;
         }
    }
}
