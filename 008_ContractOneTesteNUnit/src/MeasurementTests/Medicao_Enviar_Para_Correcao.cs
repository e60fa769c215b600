/*
 * NUnit tests for sending a measurement back for correction through the approval flow. Each test
 * creates approval users and a measurement approval model, builds a released contract, saves a
 * measurement from it, and checks the status after actions taken by the named user at approval
 * sequence 1. The expected path runs from PendingApproved to PendingCorrection via
 * Envia_Documento_Para_Correcao, and back to PendingApproved via IMeasurementService.Corrected.
 * Approved or disapproved measurements must refuse correction.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture(Category = "Medição")]
public class Medicao_Enviar_Para_Correcao : MeasurementTestBase
{
    /// <summary>
    /// Resolved again before every test in Setup; only the Corrected test uses it.
    /// </summary>
    IMeasurementService _measurementService;

    [SetUp]
    public void Setup()
    {
        _measurementService = Resolve<IMeasurementService>();
    }
    [Test]
    public void Posso_Enviar_Um_medicao_Pendente_de_Aprovacao_Para_Ser_Corrigido()
    {
        // Both "manager" and "approver" are created, but only "manager" acts in this test.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager", "approver");

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        // "manager" requests the correction at approval sequence 1 with reason "teste"; this user
        // and sequence must match the ones set up above.
        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "teste");

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingCorrection, medicao.StatusEnum);
    }

    [Test]
    public void Somente_medicao_Pendente_De_Aprovacao_Pode_Ser_Enviado_Para_Ser_Corrigido()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager");

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        ModelosAprovacoes.Aprova_Medicao("manager", medicao.Id);

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.Approved, medicao.StatusEnum);

        // The second argument is the message NUnit reports if nothing is thrown; it is not
        // compared with the exception's own message.
        Assert.Throws<Exception>(() => ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "teste"),
            "Medição não pode ser enviado para correção, somente medições pendentes de aprovação pode ser enviado para correção.");
    }

    [Test]
    public void Posso_Enviar_Um_medicao_Pendente_De_Correcao_Para_Um_Nova_Aprovacao_Por_Todos_Os_Usuarios()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager");

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "teste");

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingCorrection, medicao.StatusEnum);

        // Corrected is the only step between the two reloads, so the return to PendingApproved
        // comes from that call.
        _measurementService.Corrected(medicao.Id);

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);
    }

    [Test]
    public void Somente_uma_medicao_Pendente_De_Correcao_pode_ser_Enviada_Para_Nova_Aprovacao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager");

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        // Disapproval moves the measurement out of the pending state, so the correction request
        // that follows must throw.
        ModelosAprovacoes.Reprova_Medicao("manager", medicao.Id);

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.Disapproved, medicao.StatusEnum);

        Assert.Throws<Exception>(() => ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "teste"),
            $"Fluxo não está pendente de aprovação para documento Nº [{medicao.Id}]");
    }

    [Test]
    public void Quando_Eu_Enviar_Um_medicao_Para_Correcao_Devo_Especificar_O_Que_Deve_Ser_Corrigido()
    {
        var approvers = new List<ApprovalSequence>();

        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "manager");

        ApprovalSequence.PutInSequence(approvers);

        // Persistir:
        DBContractOne.SaveLines(approvers);

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        Assert.DoesNotThrow(() => ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "Teste 123"),
            "Deve ser especificado o que deve ser corrigido no campo observações.");

        // Reads the approval flow entries for sequence 1 and takes the first one; because of the
        // null-forgiving operator, a missing entry fails the test with a NullReferenceException
        // rather than an assertion.
        var flowApprove = ModelosAprovacoes.Pega_Fluxo_De_Aprovacao_Pela_Sequencia(medicao.Id, ApprovalPlaceEnum.Measurement, 1);
        string Obs = flowApprove.FirstOrDefault()!.Reason;

        // The reason given when sending for correction is expected to be stored on the flow entry.
        Assert.AreEqual("Teste 123", Obs);
    }

    [Test]
    public void Posso_Editar_Um_medicao_Pendente_de_Correcao()
    {
        // The user name "menager" is used exactly as written, both here and in the correction
        // call, so the two must stay identical.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Measurement, "menager", "approver");

        var savedContract = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(savedContract);
        Assert.DoesNotThrow(() => medicao.Add());

        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, medicao.StatusEnum);

        ModelosAprovacoes.Envia_Documento_Para_Correcao("menager", medicao.Id, ApprovalPlaceEnum.Measurement, 1, "teste");

        // Reloads the measurement after it was sent for correction, then checks editability.
        medicao.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingCorrection, medicao.StatusEnum);
        // Checked after the status assertion, so editability is verified while the measurement is
        // in the PendingCorrection state.
        Assert.IsTrue(medicao.IsEditbale());
    }
}
