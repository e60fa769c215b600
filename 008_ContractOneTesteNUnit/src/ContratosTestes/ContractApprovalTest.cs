/*
 * Tests how contract approvals are stored and moved through their statuses. The first group builds
 * ContractApprovalSequence objects through DBContractOne.CreateObject and checks their columns,
 * required fields, the copy from an ApprovalSequence, and the dates and status set by Add and
 * Update. The second group uses ModelosAprovacoes helpers to save an approval pattern, adds a
 * contract from GetSetupContract, and fetches it again with GetByKey. It then approves or rejects
 * per user and level and asserts the contract status or approval flow that results. The static
 * helpers pass their work on to ApprovationTest so other fixtures can build the same sequences.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOneTesteNUnit.ApprovalTests;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOneTesteNUnit.ContratosTestes
{
    /// <summary>
    /// The category lets a runner select or skip these tests as a group.
    /// </summary>
    [TestFixture(Category = "Contrato")]
    public class ContractApprovalTest : ContractTestBase
    {
        [Test]
        public void Deve_Permitir_Armazenar_Dados_Da_Aprovacao_Do_Contrato()
        {
            // Checks only that the factory returns an instance, not that anything is saved.
            var c_ApprovalApprovation = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            Assert.IsNotNull(c_ApprovalApprovation);
        }

        [Test]
        public void Deve_Existir_O_Campo_De_Contrato_Sequencia()
        {
            var c_ApprovalFlow = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            // Column names are compared with ordinal, case-sensitive equality, so renaming any of
            // these columns fails the test.
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "ContractId"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "ApprovalSequenceId"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "UserName"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "StatusId"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "DateAdd"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "DateUpdate"));
            Assert.IsTrue(c_ApprovalFlow.Collumns.Any(c => c.Name == "Reason"));
        }

        [Test]
        public void Nao_Deve_Permitir_Aprovacao_Sem_Contrato()
        {
            var c_ApprovalSequence = DBContractOne.CreateObject<ApprovalSequence>();
            // The sequence gets an Id but ContractId is never set, so the only missing requirement
            // is the contract code.
            c_ApprovalSequence.Id = 1;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);
            // NUnit's Assert.Throws<Exception> passes only when exactly System.Exception is
            // thrown, not a subclass. The string is the assertion's failure message, not a check
            // on the exception text.
            Assert.Throws<Exception>(() => c_Approval.Add(), "Código do Contrato é obrigatório.");
            Assert.Throws<Exception>(() => c_Approval.Update(), "Código do Contrato é obrigatório.");
        }

        [Test]
        public void Nao_Deve_Permitir_Aprovacao_Sem_Id_Da_Sequencia()
        {
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            // FillBySequence is never called here, so ApprovalSequenceId keeps its default while
            // ContractId is set. Both Add and Update are expected to throw.
            c_Approval.ContractId = 1;
            Assert.Throws<Exception>(() => c_Approval.Add(), "Código da Sequência de aprovação é obrigatório.");
            Assert.Throws<Exception>(() => c_Approval.Update(), "Código da Sequência de aprovação é obrigatório.");
        }

        [Test]
        public void Aprovao_Deve_Ser_Carregada_Apatir_De_Uma_Sequencia_De_Aprovacao()
        {
            var c_ApprovalSequence = Criar_Sequencia_de_Aprovacao(null,
                 ApprovalPlaceEnum.Contract);
            // The Id is overwritten after the helper builds the sequence, so the assertion shows
            // FillBySequence reads Id at call time: 2 here.
            c_ApprovalSequence.Id = 2;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);

            Assert.AreEqual(c_Approval.ApprovalSequenceId, c_ApprovalSequence.Id);
        }

        [Test]
        public void Data_De_Adicao_Deve_Ser_Igual_a_Data_Da_Atual()
        {
            var c_ApprovalSequence = DBContractOne.CreateObject<ApprovalSequence>();
            c_ApprovalSequence.Id = 2;
            // SeqId is set by hand because this sequence comes straight from the factory rather
            // than from the helper.
            c_ApprovalSequence.SeqId = 1;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);
            c_Approval.ContractId = 10;
            Assert.DoesNotThrow(() => c_Approval.Add());
            // Only the date part is compared, so the time of day stored in DateAdd does not
            // matter.
            Assert.IsTrue(c_Approval.DateAdd.Date.Equals(DateTime.Today.Date));
        }

        [Test]
        public void Data_De_Atualizao_Deve_Ser_A_Data_Da_Atualizacao_Do_Registro()
        {
            var c_ApprovalSequence = Criar_Sequencia_de_Aprovacao(null,
                 ApprovalPlaceEnum.Contract);
            c_ApprovalSequence.Id = 2;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);
            c_Approval.ContractId = 10;
            Assert.DoesNotThrow(() => c_Approval.Add());
            Assert.IsTrue(c_Approval.DateAdd.Date.Equals(DateTime.Today.Date));
            // After Add alone, DateUpdate is expected to still hold DateTime.MinValue; only the
            // later Update call should move it to today.
            Assert.IsTrue(c_Approval.DateUpdate.Date.Equals(DateTime.MinValue.Date));
            Assert.DoesNotThrow(() => c_Approval.Update());
            Assert.IsTrue(c_Approval.DateUpdate.Date.Equals(DateTime.Today.Date));
        }

        public static ApprovalSequence Criar_Sequencia_de_Aprovacao(List<ApprovalSequenceUser> pApprovers = null,
            ApprovalPlaceEnum pApprovalPlaceEnum = ApprovalPlaceEnum.Contract)
        {

            // A null or omitted approver list becomes an empty list, so ApprovationTest always
            // receives a list instance.
            if (pApprovers == null) pApprovers = new List<ApprovalSequenceUser>();
            // Passes a fixed first argument of 1.
            // Deve_Ser_Salvo_A_Sequencia_Aprovacao_Na_Aprovacao_Contrato expects SeqId 1 on
            // approvals filled from sequences built here.
            return ApprovationTest.Criar_Sequencia_de_Aprovacao(1, pApprovalPlaceEnum, pApprovers);
        }

        public static List<ApprovalSequenceUser> Criar_Usuario_Aprovador(params string[] pNome_do_Usuario)
        {
            // Forwards the params array unchanged, so a call with no names passes an empty array.
            return ApprovationTest.Criar_Usuario_Aprovador(pNome_do_Usuario);
        }

        [Test]
        public void Adicionar_Uma_Aprovacao_Deve_Ficar_Com_Status_Pendente_Aprovacao()
        {
            var c_ApprovalSequence = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"),
                 ApprovalPlaceEnum.Contract);
            c_ApprovalSequence.Id = 1;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);
            c_Approval.ContractId = 10;
            Assert.DoesNotThrow(() => c_Approval.Add());
            // With a single approver named "manager", a newly added approval is expected to start
            // as PendingApproval.
            Assert.AreEqual(ContractStatusEnum.PendingApproval, c_Approval.StatusEnum);
        }

        [Test]
        public void Deve_Ser_Salvo_A_Sequencia_Aprovacao_Na_Aprovacao_Contrato()
        {
            var c_ApprovalSequence = Criar_Sequencia_de_Aprovacao(null,
                ApprovalPlaceEnum.Contract);
            c_ApprovalSequence.Id = 1;
            var c_Approval = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractApprovalSequence>();
            c_Approval.FillBySequence(c_ApprovalSequence);
            c_Approval.ContractId = 10;
            Assert.DoesNotThrow(() => c_Approval.Add());
            // SeqId is never set on c_Approval directly, so the 1 must come from the helper-built
            // sequence through FillBySequence.
            Assert.AreEqual(1, c_Approval.SeqId);
        }

        [Test]
        public void Um_Novo_Contrato_Deve_Sempre_Ser_Adicionado_Como_Pendente_De_Aprovacao_Caso_Nao_Seja_Automatico()
        {
            // Saves a non-automatic pattern with "manager" as approver before the contract is
            // added, so Add finds an approval pattern for the Contract place.
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "manager" });
            var c_Contract = GetSetupContract();
            Assert.DoesNotThrow(() => c_Contract.Add());
            // The contract is fetched again by key before the status check, so the assertion reads
            // what Add stored.
            c_Contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.PendingApproval, c_Contract.ContractStatusEnum);
        }

        [Test]
        public void Deve_Gravar_Os_Niveis_De_Aprovacao_Do_Contrato_Quando_O_Mesmo_Existir_e_Nao_For_Automatico()
        {

            // Two levels are built, each with one approver: "aprovador1" for level 1 and "manager"
            // for level 2.
            var c_ApprovalSeqs = new List<ApprovalPatternSeq>();
            var c_ApprovalPatternSeqUsers = ModelosAprovacoes.Cria_Usuario_Aprovador(new[] { "aprovador1" });

            var c_ApprovalPatternSeq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Nível de Aprovação 1", c_ApprovalPatternSeqUsers, false);
            c_ApprovalSeqs.Add(c_ApprovalPatternSeq);

            var c_ManagerApprovalPatternSeqUsers = ModelosAprovacoes.Cria_Usuario_Aprovador(new[] { "manager" }); 
            var c_ManagerPatternSeq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Nível de Aprovação 2", c_ManagerApprovalPatternSeqUsers, false);
            c_ApprovalSeqs.Add(c_ManagerPatternSeq);

            // Runs on the level list before it is attached to a range, so whatever order and state
            // it sets is what the range and pattern receive.
            ApprovalPatternSeq.PutInSequenceAndModifyState(c_ApprovalSeqs);

            List<ApprovalPatternRange> c_ApprovalRanges = new List<ApprovalPatternRange>();
            // A BySeq range with both bounds at 0.0 holds the two levels; the pattern for the
            // Contract place is built from it and saved.
            var c_ApprovalRange = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0.0M, 0.0M, c_ApprovalSeqs);
            c_ApprovalRanges.Add(c_ApprovalRange);

            var c_ApprovalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, false, c_ApprovalRanges);
            c_ApprovalPattern.Add();

            // The lookup uses the range Id read after c_ApprovalPattern.Add and runs before the
            // contract is added, so the count of 2 reflects the two saved pattern levels.
            var c_ManagerAndUserApprovalPatterSeq = DBContractOne.GetAll<ApprovalPatternSeq>(new KeyValuePair<string, object>(ApprovalPatternSeq.FieldsName.RangeId, c_ApprovalRange.Id));
            var c_Contract = GetSetupContract();

            Assert.DoesNotThrow(() => c_Contract.Add());
            c_Contract.GetByKey();
            Assert.AreEqual(2, c_ManagerAndUserApprovalPatterSeq.Count);
        }

        [Test]
        public void Somente_Usuario_Com_Privilegios_Podem_Aprovar_Ou_Reprovar()
        {
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "aprovador1", "manager" });
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());
            contract.GetByKey();
            // "qualquer" is not one of the configured approvers, so approving and rejecting level
            // 1 are both expected to throw.
            Assert.Throws<Exception>(() => ModelosAprovacoes.Aprova_Contrato("qualquer", contract.Id, 1), $"Usuário não tem privilégios para aprovar/reprovar documento com código {contract.Id}");
            Assert.Throws<Exception>(() => ModelosAprovacoes.Disaprova_Contrato("qualquer", contract.Id, 1), $"Usuário não tem privilégios para aprovar/reprovar documento com código {contract.Id}");
        }

        public static ContractApprovalSequence Pegar_Sequencia_Aproval_do_Contrato(Contract pContract,
            ApprovalSequence pApprovalSequence)
        {
            // Single throws when no approval sequence or more than one matches the given sequence
            // Id.
            return pContract.GetContractApprovalSequences().Single(c => c.ApprovalSequenceId == pApprovalSequence.Id);
        }

        [Test]
        public void Deve_Alterar_O_Status_Do_Fluxo_De_Aprovacao_Para_Aprovado_E_Salvar_O_Usuario()
        {
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "manager" });
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            // Level 1 is approved by "manager", the only approver configured for this contract.
            ModelosAprovacoes.Aprova_Contrato("manager", contract.Id, 1);
            List<ApprovalFlow> c_ApprovalFlows =
                ModelosAprovacoes.Pega_Fluxo_De_Aprovacao_Pela_Sequencia(contract.Id, ApprovalPlaceEnum.Contract, 1);

            // Single requires exactly one flow for this contract, place and level 1.
            ApprovalFlow c_ApprovalFlow = c_ApprovalFlows.Single();
            Assert.AreEqual(ApprovalFlowStatusEnum.Approve, c_ApprovalFlow.StatusEnum);
            Assert.AreEqual("manager", c_ApprovalFlow.UserName);
        }

        [Test]
        public void Reprovar_Sequencia_Deve_Salvar_Usuario_Alterar_O_Status_Do_Contrato_E_Da_Sequancia_De_Aprovacao_Do_Contrato_Independente_Do_Nivel()
        {
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "manager" });
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            // Rejecting level 1 is expected to cancel the whole contract, not just mark the level.
            ModelosAprovacoes.Disaprova_Contrato("manager", contract.Id, 1);

            // The contract is fetched again after rejection because the in-memory object does not
            // reflect status written by Disaprova_Contrato.
            contract.GetByKey();
            var c_ApprovalFlow = ModelosAprovacoes.Pega_Fluxo_De_Aprovacao_Pela_Sequencia(contract.Id, ApprovalPlaceEnum.Contract, 1).Single();
            Assert.AreEqual(ApprovalFlowStatusEnum.Disaprove, c_ApprovalFlow.StatusEnum);
            Assert.AreEqual(ContractStatusEnum.Canceled, contract.ContractStatusEnum);
            Assert.AreEqual("manager", c_ApprovalFlow.UserName);
        }


        [Test]
        public void Aprovar_O_Ultimo_Nivel_Deve_Atualizar_O_Status_Do_Contrato()
        {
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "aprovador1", "manager" });
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            // Approving level 1 of two leaves the contract PendingApproval. Only the approval of
            // level 2 by "manager" should move it to Approved, so the order of these calls
            // matters.
            ModelosAprovacoes.Aprova_Contrato("aprovador1", contract.Id, 1);

            contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.PendingApproval, contract.ContractStatusEnum);

            ModelosAprovacoes.Aprova_Contrato("manager", contract.Id, 2);
            contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.Approved, contract.ContractStatusEnum);
        }

        [Test]
        public void Deve_Exibir_Mensagem_Quando_Ativar_Contrato_Sem_Aprovar_Antes()
        {
            ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "manager" });
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            // The contract is still pending approval, so Active, passed as a method group, is
            // expected to throw.
            Assert.Throws<Exception>(contract.Active, "Contrato está ativo.");
        }

        [Test]
        public void Deve_Permitir_Ativar_Contrato_Quando_Nao_Houver_Aprovacoes()
        {

            // An automatic pattern for the Contract place lets the added contract be activated
            // without any approval call.
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approvalPattern.Add();
            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            contract.Active();

            contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.Active, contract.ContractStatusEnum);
            
        }

        [Test]
        public void Deve_Poder_Aprovar_Contrato_Automaticamente()
        {
            // With an automatic pattern saved first, the contract is expected to be Approved right
            // after Add, with no Aprova_Contrato call.
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approvalPattern.Add();

            var contract = GetSetupContract();
            Assert.DoesNotThrow(() => contract.Add());

            contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.Approved, contract.ContractStatusEnum);

            
        }

        [Test]
        public void Deve_Aprovar_Sequencia_Superior_Se_Estiver_configurado_Aprova_Sequencia_Superior()
        { 
            // The helper is called with true and approvers "manager" and "aprovador2". Approving
            // only level 2 as "aprovador2" is then expected to make the contract Approved,
            // although level 1 is never approved.
            ModelosAprovacoes.Criar_Usuario_Sequencia_De_Aprovacao_Niveis_Inferiores(true, new[] { "manager", "aprovador2" });
            var c_Contract = GetSetupContract();
            Assert.DoesNotThrow(() => c_Contract.Add());
            c_Contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.PendingApproval, c_Contract.ContractStatusEnum);

            ModelosAprovacoes.Aprova_Contrato("aprovador2", c_Contract.Id, 2);
            c_Contract.GetByKey();
            Assert.AreEqual(ContractStatusEnum.Approved, c_Contract.ContractStatusEnum);

        }



        }
}
