/*
 * NUnit tests for cancelling a measurement. Each test builds a released contract and a measurement
 * through MeasurementTestBase, then checks the status or the line balances after Cancel. Cancel is
 * expected to succeed from pending approval or approved, and to throw from disapproved.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementTestCanceling : MeasurementTestBase
{
    [Test]
    public void Nao_Deve_Permitir_Cancelar_quando_for_Difernte_de_Pendente_de_Aprovacao_ou_Aprovado()
    {
        // A measurement approval sequence for "manager" is created first so that Add leaves the
        // measurement pending approval.
        MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
        var medicao = GetSetupMeasurement(AddContractAndReleaseLine());
        
        medicao.Add();

        Assert.IsTrue(medicao.IsPendingApproval());
        // The status is forced to Disapproved and saved directly, without the approval flow, to
        // reach a state that Cancel must reject.
        medicao.StatusEnum = MeasurementStatusEnum.Disapproved;
        medicao.Update();
        
        Assert.Throws<Exception>(() => medicao.Cancel());
        // Reloading after the rejected Cancel confirms that the stored status stayed Disapproved.
        medicao.GetByKey();
        
        Assert.AreEqual(medicao.StatusEnum, MeasurementStatusEnum.Disapproved);
    }

    [Test]
    public void Deve_Permitir_Cancelar_Quando_for_Pendente_de_Aprovacao()
    {
        MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
        var medicao = GetSetupMeasurement(AddContractAndReleaseLine());

        medicao.Add();

        Assert.IsTrue(medicao.IsPendingApproval());
        medicao.GetByKey();
            
        medicao.Cancel();
            
        medicao.GetByKey();
        
        Assert.IsTrue(medicao.IsCanceled());
    }

    [Test]
    public void Deve_Permitir_Cancelar_Quando_for_Aprovado()
    {
        ModelosDeAprovacoes.ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager");
        
        var medicao = GetSetupMeasurement(AddContractAndReleaseLine());
        
        medicao.Add();

        Assert.IsTrue(medicao.IsPendingApproval());
        // Approval by "manager" is the step that moves the measurement into the measured state
        // checked below.
        ModelosDeAprovacoes.ModelosAprovacoes.Aprova_Medicao("manager", medicao.Id);

        medicao.GetByKey();
        
        Assert.IsTrue(medicao.IsMeasuremed());

        medicao.Cancel();
        
        medicao.GetByKey();
        
        Assert.IsTrue(medicao.IsCanceled());
    }

    [Test]
    public void Cancelar_Medicao_Aprovada_Deve_Atualizar_O_Saldo()
    {
        var medicao = GetSetupMeasurement(AddContractAndReleaseLine());
        var medicaoLine = medicao.Lines.First();
        medicaoLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        medicaoLine.MeasurementValue = 50;
        // Half of the line's balance, captured before Add. The test expects the contract line
        // balance to drop to this value once measured and to return afterwards.
        var medicaoLineValorPedente = medicaoLine.LineTotalBalance / 2;
        
        medicao.Add();
        
        var contractLine = DBContractOne.GetByKey<ContractLine>(medicaoLine.ContractLineId, "Linha");
        
        // No approval model is created in this test, and the stored line balance is expected to be
        // 10 right after Add.
        Assert.AreEqual(10, contractLine.LineTotalBalance);
        Assert.IsTrue(medicao.IsPendingApproval());

        medicao = DBContractOne.GetByKey<Measurement>(medicao.Id, "Medição");
        medicao.Documents.ForEach(c => c.Received = true);
        medicao = DBContractOne.GetByKey<Measurement>(medicao.Id, "Medição");
        
        Assert.IsTrue(medicao.IsMeasuremed());
        contractLine = DBContractOne.GetByKey<ContractLine>(medicaoLine.ContractLineId, "Linha");
        Assert.AreEqual(contractLine.LineTotalBalance, medicaoLineValorPedente);

        medicao.Cancel();
        
        medicao = DBContractOne.GetByKey<Measurement>(medicao.Id, "Medição");
        Assert.IsTrue(medicao.IsCanceled());
        
        contractLine = DBContractOne.GetByKey<ContractLine>(medicaoLine.ContractLineId, "Linha");
        // After cancelling, the line is expected to have three balance records, and its balance is
        // expected to equal medicaoLine.LineTotalBalance again.
        var balances = DBContractOne.GetAll<ContractLineBalance>(
            new KeyValuePair<string, object>(ContractLineBalance.FieldsName.ContractLineId, contractLine.Id));
        
        Assert.IsNotEmpty(balances);
        Assert.AreEqual(balances.Count, 3);
        Assert.AreEqual(contractLine.LineTotalBalance, medicaoLine.LineTotalBalance);
    }
}
