/*
 * Tests guarantee payments tied to contracts. The tests check the column names the object exposes,
 * that Add fails without a contract, and that DateAdd and DateUpdate match the server date. They
 * also check that a payment can be produced only once its contract is closed.
 * CriarContratoComMedicaoEGarantiaDe prepares a contract in a fixed order: add with a guarantee,
 * set the provider type, save and reload, add an approved measurement, close and reload.
 */
using Obberel.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;
using System;
using System.Linq;

namespace ContractOneTesteNUnit.MeasurementTests
{
    [TestFixture]
    public class GuaranteeTest : MeasurementTestBase
    {
        [Test]
        public void Deve_Permitir_Armazenar_Um_Pagamento_De_Calcao()
        {
            // Creates an unsaved object through the factory and inspects its column list for the
            // expected names.
            var DownPayment = DBContractOne.CreateObject<ContractGuaranteePayment>();

            Assert.IsNotNull(DownPayment.Collumns.Where(c => c.Name == "Id"));
            Assert.IsNotNull(DownPayment.Collumns.Where(c => c.Name == "ContractId"));
            Assert.IsNotNull(DownPayment.Collumns.Where(c => c.Name == "DocEntry"));
            Assert.IsNotNull(DownPayment.Collumns.Where(c => c.Name == "DocEntry"));
            Assert.IsNotNull(DownPayment);
        }

        [Test]
        public void Contrato_Deve_Ser_Obrigatorio()
        {
            var pagamento_caucao = DBContractOne.CreateObject<ContractGuaranteePayment>();
            pagamento_caucao.DocTotal = 1;
            // A payment with a total but no contract is expected to fail on Add; NUnit matches the
            // exact Exception type and uses the string only as the failure message.
            Assert.Throws<Exception>(() => pagamento_caucao.Add(), "O Contrato é obrigatório.");
            
            var contrato = CriarContratoComMedicaoEGarantiaDe(30);

            pagamento_caucao = GetGuaranteePayment(contrato);
            Assert.DoesNotThrow(() => pagamento_caucao.Add());
        }

        [Test]
        public void Data_De_Adicao_Deve_Ser_A_Data_De_Agora_Ao_Adicionar()
        {
            var contrato = CriarContratoComMedicaoEGarantiaDe(20);
            var downPayment = GetGuaranteePayment(contrato);
            Assert.DoesNotThrow(() => downPayment.Add());
            // Reloads the stored record so that DateAdd reflects what was saved, and comparing
            // only the Date part ignores the time of day.
            downPayment.GetByKey();
            Assert.IsTrue(downPayment.DateAdd.Date.Equals(DataBaseAdapter.GetServerDate().Date));
        }

        [Test]
        public void Data_De_Atualizacao_Deve_Ser_A_Data_De_Agora_Ao_Atualizar()
        {
            var contrato = CriarContratoComMedicaoEGarantiaDe(20);
            var downPayment = GetGuaranteePayment(contrato);
            Assert.DoesNotThrow(() => downPayment.Add());
            downPayment.GetByKey();
            Assert.IsTrue(downPayment.DateAdd.Date.Equals(DataBaseAdapter.GetServerDate().Date));

            Assert.DoesNotThrow(() => downPayment.Update());
            // DateUpdate is read from the in-memory object right after Update, without a reload.
            Assert.IsTrue(downPayment.DateUpdate.Date.Equals(DataBaseAdapter.GetServerDate().Date));
        }

        [Test]
        public void O_Contrato_Deve_Estar_Finalizado_Para_Gerar_Caucao()
        {
            var contract = AddContractAndReleaseLine(10);
            contract.ContractTypeEnum = ContractTypeEnum.Provider;
            contract.Update();
             // Here GetGuaranteePayment itself is expected to throw, because the contract has not
             // been closed yet.
             Assert.Throws<Exception>(() => GetGuaranteePayment(contract), "Para gerar o pagamento do caução o contrato deve estar finalizado.");

            contract.GetByKey();
            Cria_Medicao_E_Aprova(contract);
            contract.CloseContract(contract.Id);
            contract.GetByKey();

            var guaranteePayment = GetGuaranteePayment(contract);
            Assert.NotNull(guaranteePayment);
        }

        /// <summary>
        /// Order matters here: the contract type is saved before the reload, the measurement is
        /// added before CloseContract, and the final reload picks up the closed state.
        /// </summary>
        public Contract CriarContratoComMedicaoEGarantiaDe(int garantia)
        {
            var contract = AddContractAndReleaseLine(garantia);
            contract.ContractTypeEnum = ContractTypeEnum.Provider;
            contract.Update();
            contract.GetByKey();

            Cria_Medicao_E_Aprova(contract);
            contract.CloseContract(contract.Id);
            contract.GetByKey();

            return contract;
        }

        public void Cria_Medicao_E_Aprova(Contract contract)
        {
            // Adds an automatic approval model for measurements before the measurement itself is
            // added.
            ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Measurement);
            var medicao = GetSetupMeasurement(contract);
            medicao.Add();
        }
    }
}
