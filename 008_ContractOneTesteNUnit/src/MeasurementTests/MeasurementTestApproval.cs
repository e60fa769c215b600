/*
 * NUnit tests for measurement approval: automatic approval when no approval model exists, pending
 * approval, correction, rejection, multi-level approval, value intervals and the field rules of
 * MeasurementApproval. Most tests follow the same path: set up approvers, sequences and a model
 * through ModelosAprovacoes; build a contract with AddContractAndReleaseLine; build a measurement
 * with GetSetupMeasurement; call Add; then reload with GetByKey before checking StatusEnum. The
 * static helpers at the end create and save sequences and run Approve or CorrectionRequest on a
 * measurement's approval row. CreateApprovalSequences stores its two sequences in instance fields
 * that the fixture instance keeps between tests.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOneTesteNUnit.ApprovalTests;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementTestApproval : MeasurementTestBase
{
    /// <summary>
    /// Resolved once in the constructor; the only test that uses it is the one that resubmits a
    /// measurement after correction.
    /// </summary>
    private IMeasurementService _measurementService;
    /// <summary>
    /// Set only by CreateApprovalSequences; they stay null until that helper has run in the current
    /// fixture instance.
    /// </summary>
    private ApprovalSequence seqMeasurent1;
    private ApprovalSequence seqMeasurent2;

    public MeasurementTestApproval() : base()
    {
        // NUnit creates one fixture instance by default, so this resolution runs once and the
        // service is shared by every test in the class.
        _measurementService = Resolve<IMeasurementService>();
    }

    [Test]
    public void Deve_Aprovar_Medicao_Automaticamente_Quando_Nao_Tiver_Modelo_de_Aprovacao()
    {
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);

        // No approval model is created in this test, so Add is expected to leave the measurement
        // Approved straight away.
        measurement.Add();
        // Reloads from the database so the assertion reads the status that was saved, not the
        // in-memory value that existed before Add.
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Medicao_Para_Aprovacao()
    {
        // Creates a single approver "manager" with its sequence, interval and model for
        // ApprovalPlaceEnum.Measurement; this must happen before Add so the new measurement finds
        // a model and becomes pending.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);

        measurement.Add();
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, measurement.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Medicao_Para_Correcao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();
        // Sends the document back for correction as "manager" on sequence 1 with reason "teste";
        // the reload that follows picks up the PendingCorrection status.
        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", measurement.Id, ApprovalPlaceEnum.Measurement,
            1, "teste");
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.PendingCorrection, measurement.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Medicao_Pendente_De_Correcao_Para_Aprovacao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();
        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", measurement.Id, ApprovalPlaceEnum.Measurement,
            1, "teste");
        measurement.GetByKey();
        // Saving a measurement that is pending correction through the service is expected to put
        // it back into PendingApproved, as the reload and assertion below show.
        _measurementService.UpdateMeasurement(measurement);
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, measurement.StatusEnum);
    }

    [Test]
    public void Deve_Reprovar_Medicao_Pendente_De_Aprovacao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();
        // Rejects as "manager" on sequence 1; the test then expects the measurement status to
        // still read PendingApproved after the reload.
        ModelosAprovacoes.Enviar_Documento_Para_Reprovacao("manager", measurement.Id, ApprovalPlaceEnum.Measurement,
            1);
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, measurement.StatusEnum);
    }

    [Test]
    public void Deve_Aprovar_Medicao_Quando_Aprovar_Com_Ultimo_Nivel_e_Parametro_Aprovar_Sequencias_Inferiores_Estiver_Marcado()
    {
        // The boolean selects whether approving a later sequence also approves the earlier ones;
        // true here, with users usuarioA, usuarioB and manager in that order.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, true, "usuarioA", "usuarioB", "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();

        // Looks up manager's sequence so the approval below targets its Id rather than a fixed
        // number.
        var seqManager = ModelosAprovacoes.Pega_Sequencia_De_Aprovacao_Pelo_Usuario("manager");

        //Usuario manager aprova, como esta marcado para aprovar as seqways inferiores a sequencia dele 
        //o seu status deve ser aprovado.
        ModelosAprovacoes.Aprovar_Documento("manager", measurement.Id, ApprovalPlaceEnum.Measurement,
            seqManager.Id);
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);
    }
    
    [Test]
    public void Nao_Deve_Aprovar_Aditivo_Quando_Aprovar_Com_Ultimo_Nivel_e_Parametro_Aprovar_Sequencias_Inferiores_Nao_Estiver_Marcado()
    {
        // Same setup as the previous test but with the flag false, so manager's approval alone is
        // expected to leave the measurement pending.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao
            (ApprovalPlaceEnum.Measurement, false, "usuarioA", "usuarioB", "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();

        var seqManager = ModelosAprovacoes.Pega_Sequencia_De_Aprovacao_Pelo_Usuario("manager");

        //Usuario manager aprova, como esta marcado para nao aprovar as seqways inferiores a sequencia dele 
        //o seu status NAO deve ser aprovado.
        ModelosAprovacoes.Aprovar_Documento("manager", measurement.Id, ApprovalPlaceEnum.Measurement,
            seqManager.Id);
        measurement.GetByKey();

        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, measurement.StatusEnum);
    }
    
    [Test]
    public void Deve_Permitir_Salvar_Os_Dados_De_Aprovacao()
    {
        // Only checks that the factory can build a MeasurementApproval instance.
        var measurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        Assert.IsNotNull(measurementApproval);
    }

    [Test]
    public void Deve_Existir_O_Campo_De_Medicao_Sequencia()
    {
        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();

        // Each line checks by name that the persisted column list has one field the approval row
        // needs; Any returns false on an empty list, so a missing column fails the test.
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "MeasurementId"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "ApprovalSequenceId"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "UserName"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "StatusId"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "DateAdd"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "DateUpdate"));
        Assert.IsTrue(lMeasurementApproval.Collumns.Any(c => c.Name == "Reason"));
    }

    [Test]
    public void Nao_Deve_Permitir_Aprovacao_Sem_Contrato()
    {
        var lApprovalSequence =
            DBContractOne.CreateObject<ApprovalSequence>();
        // The sequence gets an Id but the approval is never given a MeasurementId, so validation
        // in Add and Update is expected to reject it.
        lApprovalSequence.Id = 1;

        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementApproval.FillBySequence(lApprovalSequence);

        // NUnit's Throws<Exception> matches the exact Exception type, not subclasses; the string
        // is the failure message NUnit shows and is not compared with the thrown message.
        Assert.Throws<Exception>(() => lMeasurementApproval.Add(), @"Código do Contrato é obrigatório.");
        Assert.Throws<Exception>(() => lMeasurementApproval.Update(), @"Código do Contrato é obrigatório.");
    }

    [Test]
    public void Nao_Deve_Permitir_Aprovacao_Sem_Id_Da_Sequencia()
    {
        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        // The opposite case of the previous test: MeasurementId is set but FillBySequence is never
        // called, so the sequence Id is missing.
        lMeasurementApproval.MeasurementId = 1;

        Assert.Throws<Exception>(() => lMeasurementApproval.Add(), @"Código da Sequência de aprovação é obrigatório.");
        Assert.Throws<Exception>(() => lMeasurementApproval.Update(), @"Código da Sequência de aprovação é obrigatório.");
    }

    [Test]
    public void Aprovao_Deve_Ser_Carregada_Apatir_De_Uma_Sequencia_De_Aprovacao()
    {
        var lApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
        // The Id is set by hand after creation, so FillBySequence must copy this value (2) into
        // ApprovalSequenceId for the assertion to hold.
        lApprovalSequence.Id = 2;

        var lMeasurementAprovacao = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementAprovacao.FillBySequence(lApprovalSequence);

        Assert.AreEqual(lMeasurementAprovacao.ApprovalSequenceId, lApprovalSequence.Id);
    }

    [Test]
    public void Data_De_Adicao_Deve_Ser_A_Data_Da_Adicao()
    {
        var lApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
        lApprovalSequence.Id = 2;

        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementApproval.FillBySequence(lApprovalSequence);
        // MeasurementId 10 together with sequence Id 2 satisfies both required fields, so Add is
        // expected to succeed.
        lMeasurementApproval.MeasurementId = 10;

        Assert.DoesNotThrow(() =>
            lMeasurementApproval.Add()
        );
        // Compares dates only, so the time part that Add sets on DateAdd does not matter.
        Assert.True(lMeasurementApproval.DateAdd.Date.Equals(DateTime.Today.Date));
    }

    [Test]
    public void Data_De_Atualizao_Deve_Ser_A_Data_Da_Atualizacao_Do_Registro()
    {
        var lApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
        lApprovalSequence.Id = 2;

        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementApproval.FillBySequence(lApprovalSequence);
        lMeasurementApproval.MeasurementId = 10;

        Assert.DoesNotThrow(() =>
            lMeasurementApproval.Add()
        );
        Assert.True(lMeasurementApproval.DateAdd.Date.Equals(DateTime.Today.Date));
        // Before any Update, DateUpdate is expected to still hold DateTime.MinValue; only the
        // Update below should set it to today.
        Assert.True(lMeasurementApproval.DateUpdate.Date.Equals(DateTime.MinValue.Date));
        Assert.DoesNotThrow(() =>
            lMeasurementApproval.Update()
        );
        Assert.True(lMeasurementApproval.DateUpdate.Date.Equals(DateTime.Today.Date));
    }

    [Test]
    public void Adicionar_Uma_Aprovacao_Deve_Ficar_Com_Status_Pendente_Aprovacao()
    {
        var lApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
        lApprovalSequence.Id = 2;

        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementApproval.FillBySequence(lApprovalSequence);
        lMeasurementApproval.MeasurementId = 10;

        Assert.DoesNotThrow(() =>
            lMeasurementApproval.Add()
        );
        // A freshly added approval row is expected to start as PendingApproved with no extra
        // calls.
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, lMeasurementApproval.StatusEnum);
    }

    [Test]
    public void Deve_Ser_Salvo_A_Sequencia_Aprovacao_Na_Aprovacao_Medicao()
    {
        var lApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
        lApprovalSequence.Id = 2;

        var lMeasurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
        lMeasurementApproval.FillBySequence(lApprovalSequence);
        lMeasurementApproval.MeasurementId = 10;

        Assert.DoesNotThrow(()
                =>
                lMeasurementApproval.Add()
        );
        // After Add, SeqId is expected to be 1 for this row.
        Assert.AreEqual(1, lMeasurementApproval.SeqId);
    }

    [Test]
    public void UmaNovaMedicaoDeveSempreSerAdicionadoComoPendenteDeAprovacao()
    {
        // The approval model exists before Add, so the newly added measurement must start as
        // PendingApproved instead of being approved automatically.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");
        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);
        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );
        measurement.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.PendingApproved, measurement.StatusEnum);
    }

    [Test]
    public void Somente_Usuario_Do_Departamento_Podem_Aprovar_Ou_Reprovar()
    {
        var lContract = AddContractAndReleaseLine();
        // Two approvers are set up, manager and aprovador2; the users used below are neither of
        // them.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager", "aprovador2");
        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );

        measurement.GetByKey();
        // Marks every attached document as received on the loaded object, so a missing document is
        // not what makes the calls below throw.
        measurement.Documents.ForEach(c => c.Received = true);

        // "naoaprovador" is not among the configured approvers, so approval is expected to throw.
        Assert.Throws<Exception>(() =>
            ModelosAprovacoes.Aprova_Medicao("naoaprovador", measurement.Id, 1), @"Usuário não tem privilégios para aprovar.");

        // Rejection by "teste", also not an approver, is expected to throw in the same way.
        Assert.Throws<Exception>(() =>
            ModelosAprovacoes.Reprova_Medicao("teste", measurement.Id, 1), @"Usuário não tem privilégios para reprovar.");
    }

    private void CreateApprovalSequences()
    {
        // Holds both sequences so that PutInSequence and SaveLines can handle them together.
        var lListApprovationAvence = new List<ApprovalSequence>();

        // manager's sequence is added first and aprovador4's second; this list order is the order
        // PutInSequence receives.
        seqMeasurent1 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"), ApprovalPlaceEnum.Measurement);

        lListApprovationAvence.Add(seqMeasurent1);

        seqMeasurent2 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("aprovador4"), ApprovalPlaceEnum.Measurement);

        lListApprovationAvence.Add(seqMeasurent2);

        // Runs before SaveLines so that whatever it sets on the list items is what gets saved.
        ApprovalSequence.PutInSequence(lListApprovationAvence);

        DBContractOne.SaveLines(lListApprovationAvence);
    }

    [Test]
    public void Somente_Deve_Aprovar_Uma_medicao_Quando_Todos_Os_niveis_Forem_Aprovados()
    {
        var lContract = AddContractAndReleaseLine();
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager", "aprovador3");

        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );

        measurement.GetByKey();
        measurement.Documents.ForEach(c => c.Received = true);

        // The third argument is 1 for manager and 2 for aprovador3, matching the order the users
        // were passed in at creation.
        ModelosAprovacoes.Aprova_Medicao("manager", measurement.Id, 1);

        // No reload happens after the first approval, so this compares the status on the object
        // loaded before the call.
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.PendingApproved);

        ModelosAprovacoes.Aprova_Medicao("aprovador3", measurement.Id, 2);
        measurement.GetByKey();

        // Only after the second level and a reload is the measurement expected to read Approved.
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.Approved);
    }

    [Test]
    public void Aprovar_O_Ultimo_Nivel_Deve_Aprovar_O_Status_Da_Medicao()
    {
        var lContract = AddContractAndReleaseLine();

        // Creates and saves two sequences directly, without the ModelosAprovacoes model setup that
        // the other multi-level tests use.
        CreateApprovalSequences();

        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );
        measurement.GetByKey();
        measurement.Documents.ForEach(c => c.Received = true);
        measurement.GetByKey();

        // Reads every MeasurementApproval row stored for this measurement, filtered by the
        // MeasurementId field name.
        var approvationDB =
            DBContractOne.GetAll<MeasurementApproval>(new KeyValuePair<string, object>(
                MeasurementApproval.FieldsName.MeasurementId, measurement.Id));

        Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);
        // List.TrueForAll returns true on an empty list, so this line also holds when no approval
        // rows exist for the measurement.
        Assert.IsTrue(approvationDB.TrueForAll(c => c.StatusEnum == MeasurementStatusEnum.Approved));
    }

    [Test]
    public void Deve_Aprovar_Faltando_Documentos_Se_O_Usuario_Tiver_Privilegios()
    {
        //Cria modelo automatico para que seja a sirtuacao automatica que o teste ache
        var modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Measurement);
        // Saves the automatic model before the manager model is created below, so both exist when
        // the measurement is added.
        modelo.Add();

        // This contract variant comes with documents, and the documents are never marked received
        // in this test; the manager's approval is still expected to succeed.
        var lContract = AddContractAndReleaseLineWithDocs();
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");

        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );

        ModelosAprovacoes.Aprova_Medicao("manager", measurement.Id, 1);
        measurement.GetByKey();
        Assert.AreEqual(MeasurementStatusEnum.Approved, measurement.StatusEnum);
    }

    [Test]
    public void Ao_Adicionar_Medicao_Deve_Verificar_O_Saldo_da_Linha()
    {
        var lContract = AddContractAndReleaseLine();
        // Creates and saves a single measurement sequence for user "maanger".
        Cria_Sequencia_De_Aprovacao_De_Medicao("maanger");
        var measurement = GetSetupMeasurement(lContract);
        var linhaDaMedicao = measurement.Lines.First();
        // Switches the line to measure by value so the assignment below is checked against the
        // line's balance in money.
        linhaDaMedicao.MeasurementByEnum = MeasurementByEnum.ByValue;

        // Assigning 4 is expected to throw NotEnoughBalanceLineException from the property setter
        // itself, before Add is ever called.
        Assert.Throws<NotEnoughBalanceLineException>(() =>
            linhaDaMedicao.MeasurementValue = 4, @"Não há saldo suficiente na linha");

        measurement.Documents.ForEach(c => c.Received = true);
        // Add is expected to throw the base Exception type; the interpolated text with item code
        // and name is only NUnit's failure message.
        Assert.Throws<Exception>(() =>
                measurement.Add(),
            $@"Não há saldo suficiente para o item [{linhaDaMedicao.ItemCode}-{linhaDaMedicao.ItemName}].");
    }

    [Test]
    public void Quando_Nao_Houve_Modelo_De_Aprovacao_Deve_Aprovar_Automaticamente()
    {
        var lContract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            => measurement.Add());
        // Assert.Pass ends the test at once with success; it adds nothing once Add has not thrown.
        Assert.Pass();
    }
    
    [Test]
    public void Deve_Fechar_Contrato_De_Fornecedor_Quanto_Saldo_For_Finalizado()
    {
        var lContract = AddContractAndReleaseLine();
        // A supplier contract set to close at zero balance is saved by Update before the
        // measurement is built from it.
        lContract.ContractTypeEnum = ContractTypeEnum.Supplier;
        lContract.CloseWhenBalanceIsZero = true;
        lContract.Update();

        var measurement = GetSetupMeasurement(lContract);

        Assert.DoesNotThrow(()
            =>  measurement.Add());
        
        measurement.GetByKey();
        measurement.Documents.ForEach(c => c.Received = true);
        lContract.GetByKey();
        // The contract is reloaded after Add so the status check sees the Closed state saved when
        // its balance ran out.
        Assert.AreEqual(lContract.ContractStatusEnum, ContractStatusEnum.Closed);
    }

    [Test]
    public void Depois_De_Aprovado_Deve_Remover_Linhas_Sem_Medições()
    {
        // Assert.Inconclusive ends the test with a result that is neither pass nor fail.
        Assert.Inconclusive(@"Deve ser desenvolvido, foi adicionado isso para poder lembrar de desenvolver");
    }

    [Test]
    public void Deve_Calcular_Todas_as_Medições_Aprovadas_e_OU_Pagas()
    {
        var lcontract = AddContractAndReleaseLine();
        // Clears the contract's discount list; no Update follows, so the change exists only on
        // this object when it is passed to GetSetupMeasurement.
        lcontract.Discounts.Clear();
        // Builds the measurement by percent with 10 as the amount, instead of the defaults that
        // the other tests use.
        var measurement = GetSetupMeasurement(lcontract, MeasurementByEnum.ByPercent, 10);
        
        //medicao esta em criacao aqui, se tentar usar o medutil.GetAllByStatus
        //ela nao ira buscar esse informação entao tem que aprovar
        Assert.DoesNotThrow(()
            =>  measurement.Add());
        lcontract.GetByKey();
        
        Assert.AreEqual(18, lcontract.Balance); //valor medição de 18 percentual 20 == 10% de 200 que é o valor da linha
        
        lcontract.GetByKey();//forçando banco para ler campo calculado pq esta no contract. 
        // Reads the total of measured values for the contract; the assertions below expect it to
        // be nonzero, equal to the measurement's DocTotal and equal to the contract's
        // MeasurementTotal field.
        var db_withCalc = Measurement.GetSumMeasurementedBy(lcontract.Id);
        
        Assert.AreNotEqual(0, db_withCalc);
        Assert.AreEqual(measurement.DocTotal, db_withCalc);
        Assert.AreEqual(db_withCalc, lcontract.MeasurementTotal);
    }
    
    [Test]
    public void Aprovar_Medicao_Automatico()
    {
        var lcontract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(lcontract);
        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );
        measurement.GetByKey();
        // No model was created, so after Add and a reload the status is expected to be Approved.
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.Approved);
    }

    [Test]
    public void Aprovar_Medicao_Por_Sequencia_De_Usuario()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager", "aprovador2");
        var lcontract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(lcontract);
        Assert.DoesNotThrow(()
            =>
            measurement.Add()
        );
        measurement.GetByKey();
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.PendingApproved);
        ModelosAprovacoes.Aprova_Medicao("manager", measurement.Id, 1);
        // No reload comes before this check, so it still sees the PendingApproved status loaded at
        // the earlier GetByKey.
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.PendingApproved);
        ModelosAprovacoes.Aprova_Medicao("aprovador2", measurement.Id, 2);
        measurement.GetByKey();
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.Approved);
    }

    [Test]
    public void Aprovar_Medicao_Por_Intervalo_De_Valores()
    {
        // Interval 1 to 21 is configured for manager; 22 lies outside it, so a measurement whose
        // total is 22 has no matching interval.
        decimal limiteInferiorIntervalo = 1m;
        decimal limiteSuperiorIntervalo = 21m;
        decimal valorForaIntervalo = 22m;
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, limiteInferiorIntervalo, limiteSuperiorIntervalo, "manager");
        
        var lcontract = AddContractAndReleaseLine();
        
        var measurement = GetSetupMeasurement(lcontract);

        measurement
            .Lines
            .ToList()
            .ForEach(c => c.MeasurementValue = valorForaIntervalo); // total fica 22.
        
        // The first measurement, with total 22, is expected to fail on Add because no interval
        // covers it.
        Assert.Throws<Exception>(() =>
            measurement.Add(), $@"Não existe intervalo de valores para Total: {measurement.DocTotal}");
        
        // The contract is reloaded and a new measurement is built with its default values, which
        // are expected to fall inside the 1–21 interval.
        lcontract.GetByKey();
        measurement = GetSetupMeasurement(lcontract);
        
        Assert.DoesNotThrow(()
                => measurement.Add(),
            $@"Não existe intervalo de valores para Total: {measurement.DocTotal}"
        );
        
        measurement.GetByKey();
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.PendingApproved);
        // With a single approver, approving sequence 1 is enough to move the measurement to
        // Approved.
        ModelosAprovacoes.Aprova_Medicao("manager", measurement.Id, 1);
        measurement.GetByKey();
        Assert.AreEqual(measurement.StatusEnum, MeasurementStatusEnum.Approved);
    }

    #region SETUP

    internal static ApprovalSequence Criar_Sequencia_de_Aprovacao(
        List<ApprovalSequenceUser> pApprovers = null, ApprovalPlaceEnum pApprovalPlaceEnum = ApprovalPlaceEnum.Measurement)
    {
        // Replaces a null list with an empty one, so the delegate below always receives a list;
        // the first argument is fixed at 1.
        pApprovers ??= new List<ApprovalSequenceUser>();
        return ApprovationTest.Criar_Sequencia_de_Aprovacao(1,pApprovalPlaceEnum, pApprovers );
    }

    /// <summary>
    /// Forwards the user names to ApprovationTest and returns its list of ApprovalSequenceUser.
    /// </summary>
    public static List<ApprovalSequenceUser> Criar_Usuario_Aprovador(params string[] pNome_do_Usuario)
    {
        return ApprovationTest.Criar_Usuario_Aprovador(pNome_do_Usuario);
    }

    public static MeasurementApproval Pegar_Sequencia_Aproval_da_Medicao(Measurement pMeasurement,
        ApprovalSequence pApprovalSequence)
    {
        // Single throws when the measurement has no approval row, or more than one, for the
        // sequence Id; callers must have added the measurement after the sequence was saved.
        return pMeasurement.GetApprovalSequences()
            .Single(c => c.ApprovalSequenceId == pApprovalSequence.Id);
    }
    #endregion
    
    /// <summary>
    /// Creates a manager sequence, adds a measurement on the contract and approves it; the sequence
    /// must be saved before Add, because Aprova_Medicao then looks for an approval row tied to that
    /// sequence's Id.
    /// </summary>
    public void Cria_Medicao_E_Aprova(Contract contract)
    {
        var approvalSequence = Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
        
        var measurement = GetSetupMeasurement(contract);
        measurement.Add();

        Aprova_Medicao(measurement, approvalSequence);
    }

    /// <summary>
    /// Builds one measurement sequence for the given user, passes it through PutInSequence, saves
    /// it and returns it so callers can match approval rows by its Id.
    /// </summary>
    public static ApprovalSequence Cria_Sequencia_De_Aprovacao_De_Medicao(string userName)
    {
        var lListApprovationAvence = new List<ApprovalSequence>();

        var lApprovers = Criar_Usuario_Aprovador(userName);
        var seqMeasurent1 = Criar_Sequencia_de_Aprovacao(lApprovers, ApprovalPlaceEnum.Measurement);
        lListApprovationAvence.Add(seqMeasurent1);

        ApprovalSequence.PutInSequence(lListApprovationAvence);

        DBContractOne.SaveLines(lListApprovationAvence);
        return seqMeasurent1;
    }

    /// <summary>
    /// Reloads the measurement, marks its documents received, finds the approval row for the
    /// sequence and approves it as a fixed user. The user code is always "manager" with Department
    /// 2, whatever user the sequence was created for.
    /// </summary>
    public static void Aprova_Medicao(Measurement measurement, ApprovalSequence approvalSequence)
    {
        measurement.GetByKey();
        measurement.Documents.ForEach(c => c.Received = true);

        var lApproval = Pegar_Sequencia_Aproval_da_Medicao(measurement, approvalSequence);

        var user = new Obberel.DI.B1.Users.User { USER_CODE = "manager", Department = 2 };
        measurement.Approve(user, lApproval);
    }

    /// <summary>
    /// Works like Aprova_Medicao but calls CorrectionRequest; the user code can be chosen through
    /// usuarioAprovador, and the department stays 2.
    /// </summary>
    public static void Envia_Para_Correcao(Measurement measurement, ApprovalSequence approvalSequence,
        string usuarioAprovador = "manager")
    {
        measurement.GetByKey();
        measurement.Documents.ForEach(c => c.Received = true);

        var lApproval = Pegar_Sequencia_Aproval_da_Medicao(measurement, approvalSequence);

        var user = new Obberel.DI.B1.Users.User { USER_CODE = usuarioAprovador, Department = 2 };
        measurement.CorrectionRequest(user, lApproval);
    }

    [Test]
    public void Somente_medicao_Pendente_De_Aprovação_pode_ser_Aprovada()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, "manager");

        var contract = AddContractAndReleaseLine();
        var measurement = GetSetupMeasurement(contract);

        Assert.DoesNotThrow(()
            => measurement.Add());

        measurement.GetByKey();
        // After Add and a reload the measurement must first be pending, so the cancellation below
        // starts from a known state.
        Assert.IsTrue(measurement.IsPendingApproval());

        measurement.StatusEnum = MeasurementStatusEnum.Canceled;
        // Marks the object as modified before Update, so the Canceled status set on the line above
        // is included in what Update saves.
        measurement.SetModifyState();
        measurement.Update();

        Assert.IsTrue(measurement.IsCanceled());

        // Approving a measurement that is no longer pending is expected to throw the base
        // Exception; the string is only NUnit's failure message.
        Assert.Throws<Exception>(() =>
            ModelosAprovacoes.Aprova_Medicao("manager", measurement.Id, 1), 
            @"Medição não pode ser aprovada, somente medições pendentes de aprovação podem ser aprovadas.");
    }
}
