/*
 * NUnit tests for the approval rules of ContractOne entities: approval sequences and their
 * approver users, pattern ranges with their sequences and users, approval flows and approval
 * patterns. Entities are mostly obtained through Factory.DBContractOne.CreateObject, filled in
 * directly or by the builder methods further down, then driven through Add, Update, GetByKey or a
 * static helper and checked with assertions. The builders nest: the range builder adds one pattern
 * sequence per user name, and each pattern sequence gets a one-item user list whose SequenceId
 * matches its SeqId. Several tests call Add and then GetByKey and Update on the same object, so
 * one validation rule is checked on both the insert and the update path. Failures are asserted
 * with Assert.Throws<System.Exception>, which in NUnit matches only that exact exception type, and
 * its string argument is only the message shown when the assertion fails, not a check on the
 * exception's text.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using Obberel.DI;
using Obberel.Framework;
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.ApprovalTests
{
    /// <summary>
    /// Derives from TestBase; each test builds its own objects, and the static builders are public
    /// so they can also be called from outside this fixture.
    /// </summary>
    [TestFixture]
    public class ApprovationTest : TestBase
    {
        /// <summary>
        /// Only checks that the factory yields an ApprovalSequence instance.
        /// </summary>
        [Test]
        public void Deve_Existir_Sequencia_Aprovacao() 
        {
            var seq = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            Assert.IsNotNull(seq);
        }

        /// <summary>
        /// A range whose single sequence is marked stateRemoved is passed to IsOnlyOneSeq; the
        /// assertion only requires a non-null result.
        /// </summary>
        [Test]
        public void Deve_Haver_Ao_Menos_Um_Nivel_De_Aprovacao()
        {
            var range = Factory.DBContractOne.CreateObject<ApprovalPatternRange>();
            range.Sequences.Add(new ApprovalPatternSeq { StateRecord = eState.stateRemoved });
            Assert.IsNotNull(range.IsOnlyOneSeq());
        }

        /// <summary>
        /// The approver, the sequence and the range are all marked stateRemoved before Remove is
        /// called, so the range is removed together with removed children; IsOnlyOneSeq is then
        /// queried on that range.
        /// </summary>
        [Test]
        public void Remover_Um_Nivel_De_Aprovacao()
        {
            var seq = Factory.DBContractOne.CreateObject<ApprovalPatternSeq>();
            seq.Approvers.Add(new ApprovalPatternSeqUser{StateRecord = eState.stateRemoved});
            seq.StateRecord = eState.stateRemoved;

            var range = Factory.DBContractOne.CreateObject<ApprovalPatternRange>();
            range.Sequences.Add(seq);
            range.StateRecord = eState.stateRemoved;
            range.Remove();

            Assert.IsNotNull(range.IsOnlyOneSeq());
        }

        /// <summary>
        /// A freshly created range has no query fields set beforehand, and SetFieldsIfHasQuery must
        /// still leave ApprovalByQuery true.
        /// </summary>
        [Test]
        public void Definir_Campos_Se_Tiver_Uma_Consulta()
        {
            var range = Factory.DBContractOne.CreateObject<ApprovalPatternRange>();
            range.SetFieldsIfHasQuery();

            Assert.True(range.ApprovalByQuery);
        }

        /// <summary>
        /// Looks the columns up by name, so renaming PlaceId or SeqId breaks this test.
        /// </summary>
        [Test]
        public void No_Cabecalho_da_Aprovacao_Deve_Ter_Sequencia_e_Local() 
        {
            var approver = Factory.DBContractOne.CreateObject<ApprovalSequence>();

            Assert.IsTrue(approver.Collumns.Any(c => c.Name == "PlaceId"));
            Assert.IsTrue(approver.Collumns.Any(c => c.Name == "SeqId"));
        }

        /// <summary>
        /// SeqId 0 counts as missing: Add and Update both throw with it and succeed once it is 1.
        /// </summary>
        [Test]
        public void Sequencia_Deve_Ser_Obrigatorio_Ao_Adicionar() 
        {
            var approver = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.Contract, Criar_Usuario_Aprovador("manager"));
            Assert.Throws<System.Exception>(() => approver.Add(), "Sequência deve ser obrigatório");
            approver.SeqId = 1;
            Assert.DoesNotThrow(() => approver.Add());

            // GetByKey runs after the successful Add and before SeqId is cleared again, so Update
            // is called on the same keyed object that Add accepted.
            approver.GetByKey(); approver.SeqId = 0;
            Assert.Throws<System.Exception>(() => approver.Update(), "Sequência deve ser obrigatório");
            approver.SeqId = 1;
            Assert.DoesNotThrow(() => approver.Update());
        }

        /// <summary>
        /// Builds an unsaved ApprovalSequence from a sequence number, a place and an approver list;
        /// DeveSempreSerSalvoEmSequencia passes the same list object to all five sequences it
        /// builds.
        /// </summary>
        public static ApprovalSequence Criar_Sequencia_de_Aprovacao(int pSequencia, ApprovalPlaceEnum pLocal, List<ApprovalSequenceUser> pAprovadores) 
        {
            var approver = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            approver.SeqId = pSequencia;
            approver.PlaceEnum = pLocal;
            approver.Approvers = pAprovadores;

            return approver;
        }

        /// <summary>
        /// Creates one ApprovalSequenceUser per name, in argument order; duplicate and empty names
        /// are kept as given, which the duplicate-user and empty-name tests rely on, and no
        /// arguments give an empty list.
        /// </summary>
        public static List<ApprovalSequenceUser> Criar_Usuario_Aprovador(params string[] pNome_do_Usuario)
        {
            List<ApprovalSequenceUser> e = new List<ApprovalSequenceUser>();
            foreach (var nome in pNome_do_Usuario)            
                e.Add(new ApprovalSequenceUser { UserName = nome });

            return e;
        }

        /// <summary>
        /// Place ids -1 on Add and 10 on Update are both expected to be rejected; each uses its own
        /// fresh object with SeqId 1, so a missing sequence number is not what makes it throw.
        /// </summary>
        [Test]
        public void Local_Deve_Ser_Contrato_Adiantamento_Ou_Medicao() 
        {
            var approver = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            approver.SeqId = 1;

            approver.PlaceId = -1;
            Assert.Throws<System.Exception>(() => approver.Add(), "Local de Aprovação Inválido.");

            var approverUpdate = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            approverUpdate.SeqId = 1;

            approverUpdate.PlaceId = 10;
            Assert.Throws<System.Exception>(() => approverUpdate.Update(), "Local de Aprovação Inválido.");
        }

        /// <summary>
        /// Builds an unsaved pattern user with the given name and SequenceId; an empty name and a
        /// SequenceId of 0 are passed through unchanged for the validation tests.
        /// </summary>
        public static ApprovalPatternSeqUser Criar_Uma_Sequencia_De_Usuario_Aprovador(int idSeq, string pNome_do_Usuario)
        {
            var user = Factory.DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            user.UserName = pNome_do_Usuario;
            user.SequenceId = idSeq;

            return user;
        }

        /// <summary>
        /// An empty approver list fails Add, and one "manager" is enough for it to pass.
        /// </summary>
        [Test]
        public void Usuario_Aprovador_Deve_Ser_Obrigatorio() 
        {

            var approver = Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Contract, new List<ApprovalSequenceUser>());
            Assert.Throws<System.Exception>(() => approver.Add(), "Deve haver ao menos um usuário aprovador.");

            approver.Approvers.AddRange(Criar_Usuario_Aprovador("manager"));
            Assert.DoesNotThrow(() => approver.Add());

            // Marking every approver stateRemoved makes Update fail, so removed entries do not
            // count toward the minimum; the "manager" appended next brings the live count back to
            // one while the removed entry stays in the list.
            approver.Approvers.ForEach(c => c.StateRecord = eState.stateRemoved);
            Assert.Throws<System.Exception>(() => approver.Update(), "Deve haver ao menos um usuário aprovador.");

            approver.Approvers.AddRange(Criar_Usuario_Aprovador("manager"));
            Assert.DoesNotThrow(() => approver.Update());
        }

        /// <summary>
        /// An approver with an empty UserName must fail on both Add and Update.
        /// </summary>
        [Test]
        public void O_Campo_Usuario_Aprovador_Deve_Ser_Obrigatorio() 
        {
            var approver = Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Contract, new List<ApprovalSequenceUser>());
            approver.Approvers.AddRange(Criar_Usuario_Aprovador(string.Empty));
            Assert.Throws<System.Exception>(() => approver.Add(), "O campo usuário é obrigatório");

            // Approvers is replaced by a fresh one-item list, which is why Single() below finds
            // exactly one approver; Single throws if the list held zero or several.
            approver.Approvers = Criar_Usuario_Aprovador("manager");
            Assert.DoesNotThrow(() => approver.Add());

            approver.Approvers.Single().UserName = string.Empty;
            Assert.Throws<System.Exception>(() => approver.Update(), "O campo usuário é obrigatório");

            approver.Approvers.Single().UserName = "manager";
            Assert.DoesNotThrow(() => approver.Update());
        }

        /// <summary>
        /// PutInSequence numbers from 1 within each PlaceEnum separately, following list order: s1
        /// and s2 (Contract) become 1 and 2, s3 and s4 (GuaranteePayment) become 1 and 2, s5
        /// (DownPayment) becomes 1. All five start at SeqId 0 and share one approver list.
        /// </summary>
        [Test]
        public void DeveSempreSerSalvoEmSequencia()
        {
            var All = new List<ApprovalSequence>();
            var approvers = Criar_Usuario_Aprovador("manager");

            var s1 = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.Contract, approvers);
            All.Add(s1);

            var s2 = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.Contract, approvers);
            All.Add(s2);

            var s3 = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.GuaranteePayment, approvers);
            All.Add(s3);

            var s4 = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.GuaranteePayment, approvers);
            All.Add(s4);

            var s5 = Criar_Sequencia_de_Aprovacao(0, ApprovalPlaceEnum.DownPayment, approvers);
            All.Add(s5);

            ApprovalSequence.PutInSequence(All);
            Assert.AreEqual(1, s1.SeqId);
            Assert.AreEqual(2, s2.SeqId);

            Assert.AreEqual(1, s3.SeqId);
            Assert.AreEqual(2, s4.SeqId);

            Assert.AreEqual(1, s5.SeqId);

            // After SaveLines, each object calls GetByKey and the same numbers are expected again,
            // so the numbering must hold after saving.
            Factory.DBContractOne.SaveLines(All);

            s1.GetByKey(); Assert.AreEqual(1, s1.SeqId);
            s2.GetByKey(); Assert.AreEqual(2, s2.SeqId);

            s3.GetByKey(); Assert.AreEqual(1, s3.SeqId);
            s4.GetByKey(); Assert.AreEqual(2, s4.SeqId);

            s5.GetByKey(); Assert.AreEqual(1, s5.SeqId);
        }

        /// <summary>
        /// Three Contract sequences get 1, 2 and 3; MoveUp on s3 takes it from 3 to 2, so moving up
        /// lowers the number. Only s3 is checked afterwards.
        /// </summary>
        [Test]
        public void Dev_Ser_Possivel_Alterar_A_Sequencia_Para_Um_Nivel_Acima()
        {
            var All = new List<ApprovalSequence>();

            var s1 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s1.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s1);

            var s2 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s2.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s2);

            var s3 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s3.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s3);

            ApprovalSequence.PutInSequence(All);

            Assert.AreEqual(3, s3.SeqId);
            ApprovalSequence.MoveUp(All, s3);
            Assert.AreEqual(2, s3.SeqId);
        }

        /// <summary>
        /// Same setup as above; MoveDown on s1 takes it from 1 to 2, so moving down raises the
        /// number. The check on s3 before the move confirms the numbering runs 1 to 3.
        /// </summary>
        [Test]
        public void Dev_Ser_Possivel_Alterar_A_Sequencia_Para_Um_Nivel_Abaixo()
        {
            var All = new List<ApprovalSequence>();

            var s1 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s1.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s1);

            var s2 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s2.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s2);

            var s3 = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            s3.PlaceEnum = ApprovalPlaceEnum.Contract;
            All.Add(s3);

            ApprovalSequence.PutInSequence(All);

            Assert.AreEqual(3, s3.SeqId);
            ApprovalSequence.MoveDown(All, s1);
            Assert.AreEqual(2, s1.SeqId);
        }

        /// <summary>
        /// Two users both named "manager" in one sequence must fail Add; a new sequence with the
        /// name only once passes.
        /// </summary>
        [Test]
        public void Nao_Deve_Ter_Dois_Usuario_No_Mesmo_Nivel()
        {
            var approvacao = Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Contract, Criar_Usuario_Aprovador("manager", "manager"));
            Assert.Throws<System.Exception>(() => approvacao.Add(), "Usuário deve ser único em cada nível de aprovacação");

            approvacao = Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Contract, Criar_Usuario_Aprovador("manager"));
            Assert.DoesNotThrow(() => approvacao.Add());
        }

        /// <summary>
        /// After Add, UserHasPrivilegies is called with the new sequence's Id, the Contract place
        /// and a user name: each of the two listed approvers gives true, and "qualquer", which is
        /// not in the list, gives false.
        /// </summary>
        [Test]
        public void Somente_Usuario_Com_Privilegios_Podem_Aprovar() 
        {
            var approvacao = Criar_Sequencia_de_Aprovacao(1, ApprovalPlaceEnum.Contract, Criar_Usuario_Aprovador("manager", "beltrano"));
            approvacao.Add();

            Assert.IsTrue(ApprovalSequence.UserHasPrivilegies(approvacao.Id, ApprovalPlaceEnum.Contract, "manager"));
            Assert.IsTrue(ApprovalSequence.UserHasPrivilegies(approvacao.Id, ApprovalPlaceEnum.Contract, "beltrano"));

            Assert.IsFalse(ApprovalSequence.UserHasPrivilegies(approvacao.Id, ApprovalPlaceEnum.Contract, "qualquer"));
        }

        /// <summary>
        /// An empty name makes Add throw and "manager" lets it pass; the object then calls
        /// GetByKey, the name is cleared again and StateRecord is set to stateUpdate before Update,
        /// which is expected to throw.
        /// </summary>
        [Test]
        public void Nao_Deve_Ter_Um_Usuario_Aprovador_Sem_Nome()
        {
            var approver = Criar_Uma_Sequencia_De_Usuario_Aprovador(1, "");
            
            Assert.Throws<System.Exception>(() => approver.Add(), "O campo usuário é obrigatório");

            approver.UserName = "manager";
            Assert.DoesNotThrow(() => approver.Add());

            approver.GetByKey(); approver.UserName = "";
            approver.StateRecord = eState.stateUpdate;
            Assert.Throws<System.Exception>(() => approver.Update(), "O campo de Código da Sequência é obrigatório");
        }

        /// <summary>
        /// SequenceId 0 counts as missing for a pattern user, both on Add and, after GetByKey and
        /// marking stateUpdate, on Update.
        /// </summary>
        [Test]
        public void Nao_Deve_Ter_Um_Usuario_Aprovador_Sem_O_Codigo_Da_Sequencia() 
        {
            var approver = Criar_Uma_Sequencia_De_Usuario_Aprovador(0, "manager");
            Assert.Throws<System.Exception>(() => approver.Add(), "O campo de Código da Sequência é obrigatório");

            approver.SequenceId = 1;
            Assert.DoesNotThrow(() => approver.Add());

            approver.GetByKey();
            // The inserted user row gets a generated Id, whatever rows other tests have added.
            Assert.That(approver.Id, Is.GreaterThan(0));

            approver.SequenceId = 0;
            approver.StateRecord = eState.stateUpdate;
            Assert.Throws<System.Exception>(() => approver.Update(), "O campo de Código da Sequência é obrigatório");
        }

        [Test]
        public void Criar_Uma_Sequencia_De_Usuario_Padrao() 
        {
            var userSeq = new ApprovalPatternSeqUser(new ApprovalPatternSeqUser());

            Assert.Inconclusive();
        }

        /// <summary>
        /// The first call runs MoveDown on an empty list with a detached item, and the test fails
        /// if that throws. S1 (SeqId 1) and S2 (SeqId 2) are then built, and MoveDown on S1 swaps
        /// them: S1 becomes 2 and S2 becomes 1.
        /// </summary>
        [Test]
        public void Subir_Sequenciade_De_Aprovacao()
        {

            ApprovalPatternSeq.MoveDown(new List<ApprovalPatternSeq>(), new ApprovalPatternSeq());

            var All = new List<ApprovalPatternSeq>();
            var S1 = Criar_Uma_Sequencia_Padrao_De_Aprovacao(1, "fulano");
            var S2 = Criar_Uma_Sequencia_Padrao_De_Aprovacao(2, "manager");

            All.Add(S1);
            All.Add(S2);

            Assert.AreEqual(S1.SeqId, 1);
            Assert.AreEqual(S2.SeqId, 2);

            ApprovalPatternSeq.MoveDown(All, S1);

            Assert.AreEqual(S1.SeqId, 2);
            Assert.AreEqual(S2.SeqId, 1);
        }

        /// <summary>
        /// Mirror of the previous test: MoveUp must accept an empty list, and MoveUp on S2 swaps
        /// the two numbers, giving S2 1 and S1 2.
        /// </summary>
        [Test]
        public void Decer_Sequenciade_De_Aprovacao()
        {
            ApprovalPatternSeq.MoveUp(new List<ApprovalPatternSeq>(), new ApprovalPatternSeq());

            var All = new List<ApprovalPatternSeq>();
            var S1 = Criar_Uma_Sequencia_Padrao_De_Aprovacao(1, "fulano");
            var S2 = Criar_Uma_Sequencia_Padrao_De_Aprovacao(2, "manager");

            All.Add(S1);
            All.Add(S2);

            Assert.AreEqual(S1.SeqId, 1);
            Assert.AreEqual(S2.SeqId, 2);

            ApprovalPatternSeq.MoveUp(All, S2);

            Assert.AreEqual(S1.SeqId, 2);
            Assert.AreEqual(S2.SeqId, 1);
        }

        /// <summary>
        /// A flow is added, fetched with GetByKey and updated twice; StateRecord is set to
        /// stateUpdate before each Update, and the second call changes StatusEnum to
        /// CorrectionRequest, which must not read back as Pending.
        /// </summary>
        [Test]
        public void Atualizar_O_Fluxo_De_Aprovação()
        {
            var flow = Criar_Um_fluxo_de_Aprovacao();
            flow.GetByKey();

            flow.StateRecord = eState.stateUpdate;
            flow.Update();

            flow.StateRecord = eState.stateUpdate;
            flow.StatusEnum = ApprovalFlowStatusEnum.CorrectionRequest;
            flow.Update();

            Assert.IsTrue(flow.StatusEnum != ApprovalFlowStatusEnum.Pending);
        }

        /// <summary>
        /// Creates and adds an ApprovalFlow with no fields set, so Add must accept a default flow.
        /// </summary>
        private ApprovalFlow Criar_Um_fluxo_de_Aprovacao()
        {
            var flow = Factory.DBContractOne.CreateObject<ApprovalFlow>();
            flow.Add();

            return flow;
        }

        /// <summary>
        /// PatternId 0 stands for no approval code here; no user names are passed, so the range
        /// also has no sequences.
        /// </summary>
        [Test]
        public void Nao_Deve_Inserir_Uma_Aprovacao_De_Intervalo_De_Valores_Sem_Um_Codigo_De_Aprovacao()
        {
           var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(0, ApprovalRangeTypeEnum.BySeq);
           Assert.Throws<System.Exception>(() => approvacao.Add(), "Código da Aprovação é obrigatório no Intervalo de valores");
        }

        /// <summary>
        /// PatternId 1 with no user names gives a range with an empty Sequences list, and Add must
        /// fail.
        /// </summary>
        [Test]
        public void Deve_Haver_Ao_Menos_Uma_Sequencia_Para_Cada_Intervalo_De_Valores() 
        {
            var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq);
            Assert.Throws<System.Exception>(() => approvacao.Add(), "Deve haver ao menos uma sequência para cada intervalo de valores");
        }

        /// <summary>
        /// The named argument qualquerValor: false is followed positionally by an initial value of
        /// 0, an end value of 0 and one user, so the range is not AnyValue and starts at 0.
        /// </summary>
        [Test]
        public void Ao_Inserir_Modelo_De_Aprovacao_Por_Intevalo_De_Valores_O_Valor_Inical_Nao_Pode_Ser_Menor_Ou_Igual_A_Zero()
        {
            var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: false, 0, 0, "manager");
            Assert.Throws<System.Exception>(() => approvacao.Add(), "Valor inical não pode ser menor que 0.01");
        }

        /// <summary>
        /// Initial and end value are both 1: an end equal to the start must be rejected, not only a
        /// smaller one.
        /// </summary>
        [Test]
        public void Ao_Inserir_Modelo_De_Aprovacao_Por_Intevalo_De_Valores_O_Valor_Final_Nao_Pode_Ser_Maior_Ou_Igual_Ao_Inicial()
        {
            var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: false, 1, 1, "manager");
            Assert.Throws<System.Exception>(() => approvacao.Add(), "Valor final não pode ser menor ou igual ao valor inicial");
        }


        /// <summary>
        /// Values 1 to 2 satisfy the ordering rule of the previous test; the only sequence gets the
        /// empty string both as its Name and as its user's name.
        /// </summary>
        [Test]
        public void Ao_Inserir_Modelo_De_Aprovacao_Por_Intevalo_valores_Deve_Haver_Um_Nome_De_Usuario()
        {
            var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq,qualquerValor: false,1, 2,"");
            Assert.Throws<System.Exception>(() => approvacao.Add(), "Deve haver um nome para a sequência de aprovação");
        }

        /// <summary>
        /// Passing the same name twice creates sequences 1 and 2, each holding a "manager" user, so
        /// one user appears in two sequences of the same range.
        /// </summary>
        [Test]
        public void Nao_Pode_Have_O_Mesmo_Nome_De_Usuario_Sequencia_De_Aprovacao()
        {
            var nome = "manager";
            var approvacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq,qualquerValor: false,1, 2, nome, nome);
            Assert.Throws<System.Exception>(() => approvacao.Add(), string.Concat("O usuário: " , nome, " não pode está em mais de uma sequência de aprovação"));
        }

        /// <summary>
        /// Here both users sit in the same pattern sequence (RangeId 1, SeqId 1), unlike the
        /// previous test, where they were in different sequences.
        /// </summary>
        [Test]
        public void Usuario_Deve_Ser_Unico_Em_Cada_Nivel_De_Aprovacao()
        {
            var nome = "manager";
            var approvacao = Factory.DBContractOne.CreateObject<ApprovalPatternSeq>();
            approvacao.RangeId = 1;
            approvacao.SeqId = 1;
            approvacao.Name = "teste";

            approvacao.Approvers.Add(Criar_Uma_Sequencia_De_Usuario_Aprovador(1, nome));
            approvacao.Approvers.Add(Criar_Uma_Sequencia_De_Usuario_Aprovador(1, nome));

            Assert.Throws<System.Exception>(() => approvacao.Add(), string.Concat("Usuário " , nome , " deve ser único em cada nível de aprovacação."));
        }

        /// <summary>
        /// From here on, each query test sets AnyValue true with values 1 to 2 and one user, turns
        /// on ApprovalByQuery and fills in one field more than the test before it: Description,
        /// then WtmCode, then Query. This one leaves Description unset.
        /// </summary>
        [Test]
        public void Deve_Haver_Uma_Descricao_Na_consulta()
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq,qualquerValor: true,decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            
            Assert.Throws<System.Exception>(() => aprovacao.Add(), "Descrição da consulta não informado");
        }

        /// <summary>
        /// Description is set, but WtmCode is still missing.
        /// </summary>
        [Test]
        public void Deve_Haver_Um_Modelo_De_Autorizacao() 
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq,qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            
            Assert.Throws<System.Exception>(() => aprovacao.Add(), "Modelo de autorização não informado");
        }

        /// <summary>
        /// WtmCode 1 is set, but Query is left empty.
        /// </summary>
        [Test]
        public void Deve_Ser_Informado_Ao_Menos_Uma_Consulta() 
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "Query não informada");
        }

        [Test]
        public void A_Consulta_Dever_Conter_Paramentro_Documento_ID()
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;
            aprovacao.Query = "teste";

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "Query não possui parâmetro @documentId");
        }

        [Test]
        public void A_Consulta_Dever_Ser_Validar() 
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;
            aprovacao.Query = "teste@documentId";

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "Consulta inválida.");
        }

        /// <summary>
        /// A SQL query selecting every column of IV_C1_Contract, expected to fail the two-column
        /// requirement.
        /// </summary>
        [Test]
        public void A_Consulta_Dever_Deve_Possuir_Duas_Colunas()
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;
            aprovacao.Query = "select * from IV_C1_Contract where @documentId = 1";

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "A consulta deve possuir duas colunas.");
        }

        /// <summary>
        /// Two columns, but the first is Comments selected twice, so Add is expected to fail on the
        /// first column not being boolean.
        /// </summary>
        [Test]
        public void A_Consulta_Dever_Deve_Possuir_Duas_Colunas_A_Primeira_Deve_Ser_Do_Tipo_booleano()
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;
            aprovacao.Query = "SELECT T0.Comments, T0.Comments  FROM IV_C1_Contract as T0 WHERE T0.id = @documentId";

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "A primeira coluna deve ser do tipo booleano (deve retornar 0 (zero) para falso, e 1 (um) para verdadeiro).");
        }

        /// <summary>
        /// First column AllowChangePartner, second id, so Add is expected to fail on the second
        /// column not being text.
        /// </summary>
        [Test]
        public void A_Consulta_Dever_Deve_Possuir_Duas_Colunas_A_Segunda_Deve_Ser_Do_Tipo_Texto()
        {
            var nome = "manager";
            var aprovacao = Criar_Um_Momdelo_De_Aprovacao_Padrao(1, ApprovalRangeTypeEnum.BySeq, qualquerValor: true, decimal.One, 2, nome);
            aprovacao.ApprovalByQuery = true;
            aprovacao.Description = "teste";
            aprovacao.WtmCode = 1;
            aprovacao.Query = "SELECT T0.AllowChangePartner, T0.id  FROM IV_C1_Contract as T0 WHERE T0.id = @documentId";

            Assert.Throws<System.Exception>(() => aprovacao.Add(), "A segunda coluna deve ser do tipo texto.");
        }

        /// <summary>
        /// The only approver is marked stateRemoved, so the sequence counts as having none.
        /// </summary>
        [Test]
        public void Deve_Haver_Ao_Menos_Um_Usuario_Aprovador()
        {
            var approvalPatternSeq = Factory.DBContractOne.CreateObject<ApprovalPatternSeq>();
            approvalPatternSeq.RangeId = 1;
            approvalPatternSeq.SeqId = 1;
            approvalPatternSeq.Name = "teste";
            approvalPatternSeq.Approvers.Add(new ApprovalPatternSeqUser { StateRecord = eState.stateRemoved });

            Assert.Throws<System.Exception>(() => approvalPatternSeq.Add(), "Deve haver ao menos um usuário aprovador.");
        }

        /// <summary>
        /// SeqId and the user's SequenceId get the same number, and the user name is also used as
        /// the sequence Name; for example, (2, "manager") gives SeqId 2, Name "manager" and one
        /// user "manager" with SequenceId 2.
        /// </summary>
        private ApprovalPatternSeq Criar_Uma_Sequencia_Padrao_De_Aprovacao(int seqId, string nomeUsuario)
        {
            var seq = Factory.DBContractOne.CreateObject<ApprovalPatternSeq>();
            seq.SeqId = seqId;
            seq.Name = nomeUsuario;
            seq.Approvers = Criar_Lista_De_Sequencia_De_Usuario_Aprovador(seqId, nomeUsuario);

            return seq;
        }
        /// <summary>
        /// Wraps a single pattern user in a new list.
        /// </summary>
        public static List<ApprovalPatternSeqUser> Criar_Lista_De_Sequencia_De_Usuario_Aprovador(int idSeq, string nomeUsuario)
        {
            var all = new List<ApprovalPatternSeqUser>();
            all.Add(Criar_Uma_Sequencia_De_Usuario_Aprovador(idSeq, nomeUsuario));

            return all;
        }

        /// <summary>
        /// The defaults give an AnyValue range from 0.1 to 1. Each name adds a sequence numbered by
        /// its position, so ("manager", "manager") yields sequences with SeqId 1 and 2; with no
        /// names the range has no sequences.
        /// </summary>
        private ApprovalPatternRange Criar_Um_Momdelo_De_Aprovacao_Padrao(int IdAprovacao, ApprovalRangeTypeEnum tipoDeSequencia, bool qualquerValor = true, decimal valorInicial = 0.1m, decimal valorFinal = 1m, params string[] nomeUsuario)
        {
            var aprovacao = Factory.DBContractOne.CreateObject<ApprovalPatternRange>();
            aprovacao.PatternId = IdAprovacao;
            aprovacao.AnyValue = qualquerValor;
            aprovacao.InitialValue = valorInicial;
            aprovacao.EndValue = valorFinal;
            aprovacao.ApprovalRangeTypeEnum = tipoDeSequencia;

            if (nomeUsuario.IsEmpty()) return aprovacao;
            for (int i = 0; i < nomeUsuario.Length; i++)
            {
                aprovacao.Sequences.Add(Criar_Uma_Sequencia_Padrao_De_Aprovacao(i + 1, nomeUsuario[i]));
            }

            return aprovacao;

        }

        /// <summary>
        /// Loads ApprovalPlace 1 and builds a pattern with CreateNewBy for company 1; the pattern
        /// must keep CompanyId 1, take PlaceEnum from the place's ID and be marked IsAuto.
        /// </summary>
        [Test]
        public void Deve_Criar_Modelo_de_Aprovacao_Padrao()
        {
            var place = Factory.DBContractOne.GetByKey<ApprovalPlace>(1, "Local de Aprovação");
            var approval = ApprovalPattern.CreateNewBy(place, 1);
            
            Assert.IsNotNull(approval);
            Assert.AreEqual(approval.CompanyId, 1);
            Assert.AreEqual(approval.PlaceEnum, place.ID);
            Assert.IsTrue(approval.IsAuto);
        }

        /// <summary>
        /// The first default sequence starts at SeqId 1.
        /// </summary>
        [Test]
        public void Deve_Criar_Nivel_de_Aprovacao_Padrao()
        {
            var nivel = ApprovalPattern.CreateFirstDefalutSeq();

            Assert.IsNotNull(nivel);
            Assert.AreEqual(nivel.SeqId, 1);
        }

        /// <summary>
        /// The default range accepts any value, uses BySeq and already holds at least one sequence.
        /// </summary>
        [Test]
        public void Deve_Criar_Intervalo_De_Valores_Padrao()
        {
            var range = ApprovalPattern.CreateNewRange();
            Assert.IsNotNull(range);
            Assert.IsTrue(range.AnyValue);
            Assert.AreEqual(range.ApprovalRangeTypeEnum, ApprovalRangeTypeEnum.BySeq);
            Assert.IsTrue(range.Sequences.Any());
        }

        /// <summary>
        /// IsRequestPurchase must be true for PlaceEnum RequestPurchase; no other place is tested.
        /// </summary>
        [Test]
        public void Verdadeiro_se_for_requisicao_de_compra()
        {
            var aprovacao = Factory.DBContractOne.CreateObject<ApprovalPattern>();
            aprovacao.PlaceEnum = ApprovalPlaceEnum.RequestPurchase;

            Assert.IsTrue(aprovacao.IsRequestPurchase());
        }

        /// <summary>
        /// With AnyValue and ApprovalByQuery both false and both bounds 0, ValidIfNotAnyValue
        /// throws; it is called directly rather than through Add.
        /// </summary>
        [Test]
        public void Deve_Informar_Valor_Inicial_ou_Final_Se_Nao_Intervalo_Nao_For_Qualquer_Valor()
        {
            var intervaloDeValores =
            Factory.DBContractOne.CreateObject<ApprovalPatternRange>();
            intervaloDeValores.AnyValue = false;
            intervaloDeValores.ApprovalByQuery = false;
            intervaloDeValores.InitialValue = 0;
            intervaloDeValores.EndValue = 0;

            Assert.Throws<System.Exception>(() => intervaloDeValores.ValidIfNotAnyValue(), "Ao menos um dos valores referente ao intervalo deve ser preenchido (\"Qualquer Valor?\", \"A partir do Valor\", \"Até o Valor\").");
        }
    }
}
