/*
 * NUnit tests that build approval patterns, value ranges, sequences and approver users through the
 * ModelosAprovacoes factory helpers. Each test then calls Add or Remove and asserts whether it
 * throws. The validation rules are therefore checked only through these entry points. Every test
 * builds its objects bottom-up: users go into a sequence, sequences into a range, and ranges into
 * a pattern. Assert.Throws<Exception> passes only when the thrown object is exactly
 * System.Exception, not a subclass. Each string argument is NUnit's failure message, not a check
 * on the exception's text.
 */
using ContractOneTesteNUnit.ContratosTestes;
using ContractOneTesteNUnit.Mocks;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOneTesteNUnit.Setup;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOneTesteNUnit.ApprovalTests
{
    /// <summary>
    /// GetSetupContract, used in the removal test, comes from ContractTestBase because it is called
    /// unqualified inside an instance method.
    /// </summary>
    public class ApprovationContractTest : ContractTestBase
    {

        [Test]
        public void Nao_Deve_Permitir_Adicionar_Modelo_De_Aprovacao_Com_Mesma_Data_De_Vigencia()
        {

            // Both patterns come from the same factory call with the same place and no date
            // override, so the second one differs from the first only in being added after it.
            var pattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);


            // The first Add must succeed, because it creates the existing record that the second
            // Add is expected to collide with.
            pattern.Add();

            var novomodelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);

            // The lambda delays novomodelo.Add() until NUnit runs it. A subclass of Exception
            // would fail this assertion just as a missing throw would.
            Assert.Throws<Exception>(() => novomodelo.Add(), "Já existe vigência com esta data");
        }

        [Test]
        public void Nao_Deve_Permitir_Adicionar_Modelo_De_Aprovacao_Com_A_Data_De_Vigencia_Menor_Que_atual()
        {

            var pattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);


            pattern.Add();

            var novomodelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);

            // Setting the date after creation moves it to one day before the current moment. This
            // places it before the date of the pattern that was already added.
            novomodelo.EffectiveDate = DateTime.Now.AddDays(-1);


            Assert.Throws<Exception>(() => novomodelo.Add(), "Vegência não deve ser menor que a última vigência informada");
        }

        [Test]
        public void Nao_Deve_Permitir_Intervalo_De_Valores_Sem_Sequencia_Quando_Tipo_De_Intervalo_For_Sequencia()
        {

            var Ranges = new List<ApprovalPatternRange>();

            // The range is flagged true, typed BySeq, spans 0 to 0 and gets an empty sequence
            // list. The missing sequences are the only thing the test varies.
            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               0,
                                                                               0,
                                                                               new List<ApprovalPatternSeq>());

            Ranges.Add(Range);

            // The pattern is built with flags false and true around this single range. Add is
            // expected to reject it because the range has no sequence.
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);



            Assert.Throws<Exception>(() => approvalPattern.Add(), "Deve haver ao menos uma sequência para cada intervalo de valores");

        }

        [Test]
        public void O_Valor_Inicial_Da_Segunda_Sequencia_Do_Intevalo_Dever_Ser_Subsequente_Ao_Valor_final_Da_Primeira_Sequencia()
        {


            var Ranges = new List<ApprovalPatternRange>();

            var Sequences = new List<ApprovalPatternSeq>();

            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manger");



            // This one sequence carries the "manger" approver and is shared by every range in this
            // test.
            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", users,false, 1);

            Sequences.Add(seq);


            // The ranges are 1–2 and 2–3, so the second starts exactly at the first's end rather
            // than after it.
            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               2,
                                                                               Sequences);

            // Range2 receives the same Sequences list instance as Range, so both ranges hold the
            // same sequence object.
            var Range2 = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               2,
                                                                               3,
                                                                               Sequences);

            Ranges.Add(Range);
            Ranges.Add(Range2);

            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);



            // The message interpolates Range.EndValue = 2 and Range2.EndValue + 0.01M = 3.01, so
            // on failure it reads "...ao2 deve ser3.01".
            Assert.Throws<Exception>(() => approvalPattern.Add(), $"O valor inicial do intervalo subsequente ao{Range.EndValue} deve ser{(Range2.EndValue) + 0.01M}");


        }

        [Test]
        public void O_Valor_Inicial_Deve_existe_Apenas_Uma_Vez()
        {


            var Ranges = new List<ApprovalPatternRange>();

            var Sequences = new List<ApprovalPatternSeq>();

            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manger");



            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", users,false, 1);

            Sequences.Add(seq);


            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               2,
                                                                               Sequences);

            // Both ranges start at 1 (1–2 and 1–3), so the start value appears twice while the end
            // values 2 and 3 differ.
            var Range2 = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               3,
                                                                               Sequences);

            Ranges.Add(Range);
            Ranges.Add(Range2);


            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);



            // On failure the message shows Range.EndValue, which is 2 here.
            Assert.Throws<Exception>(() => approvalPattern.Add(), $"O valor inicial {Range.EndValue} está duplicado, deve existir somente uma vez");


        }
        [Test]
        public void O_Valor_Final_Deve_existe_Apenas_Uma_Vez()
        {


            var Ranges = new List<ApprovalPatternRange>();

            var Sequences = new List<ApprovalPatternSeq>();

            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manger");



            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", users,false, 1);

            Sequences.Add(seq);


            // The ranges are 1–3.07 and 3.07–3.09. The end values 3.07 and 3.09 are distinct, and
            // 3.07 is both the first range's end and the second range's start.
            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               3.07M,
                                                                               Sequences);

            var Range2 = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(false,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               3.07M,
                                                                               3.09M,
                                                                               Sequences);

            Ranges.Add(Range);
            Ranges.Add(Range2);


            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);



            // The interpolated value is Range.EndValue, 3.07.
            Assert.Throws<Exception>(() => approvalPattern.Add(), $"O valor inicial {Range.EndValue} está duplicado, deve existir somente uma vez");


        }

        [Test]
        public void Nao_Deve_Remover_Um_Modelo_De_Aprovacao_Se_estiver_Viculado_A_Um_Documento()
        {

            var Ranges = new List<ApprovalPatternRange>();

            var Sequences = new List<ApprovalPatternSeq>();

            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manger");



            // This overload leaves out the trailing arguments passed in the earlier tests, so the
            // factory's defaults apply.
            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", users);

            Sequences.Add(seq);

            // The sequence list is passed to PutInSequenceAndModifyState before the range is
            // built, so this pattern's Add is expected to succeed.
            ApprovalPatternSeq.PutInSequenceAndModifyState(Sequences);


            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               0,
                                                                               0,
                                                                               Sequences);

            Ranges.Add(Range);


            // Both flags are false here, unlike the false, true used by the tests that expect Add
            // to fail.
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, false, Ranges);


            Assert.DoesNotThrow(() => approvalPattern.Add());

            var contract = GetSetupContract();

            // The contract is added only after the pattern, so it is in place by the time Remove
            // is attempted below.
            Assert.DoesNotThrow(() => contract.Add());

            // GetByKey is called on the pattern after both adds and before its state is changed.
            approvalPattern.GetByKey();

            // StateRecord is set to Removed before Remove is called; the test sets it explicitly
            // instead of leaving it to Remove.
            approvalPattern.StateRecord = eState.Removed;

            // The removal is expected to throw while the contract added above exists.
            Assert.Throws<Exception>(() => approvalPattern.Remove(), "Já existe processo com esta vigência");


        }

        [Test]
        public void Nao_Deve_Permitir_Sequencia_Sem_Aprovador()
        {

            var sequences = new List<ApprovalPatternSeq>();

            var Ranges = new List<ApprovalPatternRange>();

            // The sequence gets an explicitly empty approver list, which is the case Add must
            // reject.
            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", new List<ApprovalPatternSeqUser>());


            sequences.Add(seq);



            var Range = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               0,
                                                                               0,
                                                                               sequences);

            Ranges.Add(Range);


            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);


            // On failure the message appends seq.Name, so it ends with "Descrição : Sequencia1".
            Assert.Throws<Exception>(() => approvalPattern.Add(), "Deve haver ao menos um usuário aprovador.\nDescrição : " + seq.Name);


        }

        [Test]
        public void Nao_Deve_Haver_Mais_De_Um_Intervalor_Quando_For_Selecionado_Qualquer_Valor()

        {

            var sequences = new List<ApprovalPatternSeq>();

            var Ranges = new List<ApprovalPatternRange>();

            // This sequence has an approver and is ordered, so only the range rule can make Add
            // throw.
            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manger");

            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Sequencia1", users);


            sequences.Add(seq);

            ApprovalPatternSeq.PutInSequenceAndModifyState(sequences);



            // Both ranges pass true as the first argument and span the same 1–2. This makes two
            // ranges exist under that flag, which the asserted rule forbids.
            var Range1 = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               2,
                                                                               sequences);
            var Range2 = ModelosAprovacoes.Cria_Intervalo_De_Modelo_De_Aprovacao(true,
                                                                               ApprovalRangeTypeEnum.BySeq,
                                                                               1,
                                                                               2,
                                                                               sequences);

            Ranges.Add(Range1);
            Ranges.Add(Range2);


            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);


            Assert.Throws<Exception>(() => approvalPattern.Add(), "Não pode haver mais de um intervalor quando for selecionado qualquer valor.");

        }

        [Test]
        public void Deve_Haver_Ao_Menos_Um_Intervalor_De_Valor()
        {


            var Ranges = new List<ApprovalPatternRange>();


            // The factory receives an empty Ranges list, while HasSeq is switched on afterwards.
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, true, Ranges);

            approvalPattern.HasSeq = true;

            // Clearing the pattern's own Ranges makes it empty regardless of what the factory
            // stored. An empty range list with HasSeq true is the case Add must reject.
            approvalPattern.Ranges.Clear();


            Assert.Throws<Exception>(() => approvalPattern.Add(), "Deve haver ao menos um intervalo de valor.");



        }

        [Test]
        public void Nao_Deve_Ter_Um_Mesmo_Aprovador_Para_Mais_De_Uma_Sequencia()
        {

            // Both approver users share the name "manager", so one sequence holds a duplicate
            // approver.
            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manager", "manager");

            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Nível 1", users, false);



            // Add is called on the sequence itself, not on a pattern, so the duplicate check is
            // exercised without any range or pattern.
            Assert.Throws<Exception>(() => seq.Add(), "O usuário: manager está em mais de uma sequência de aprovação");

        }

        [Test]
        public void Usuario_Deve_Ser_Unico_Para_Cada_Sequencia()
        {

            // The setup is the same as in the previous test: two users named "manager" in one
            // sequence called "Nível 1".
            var users = ModelosAprovacoes.Cria_Usuario_Aprovador("manager", "manager");

            var seq = ModelosAprovacoes.Cria_Sequencia_de_Modelo_de_Aprovacao("Nível 1", users, false);

            // The failure message is built from seq.Name, so it reads "O usuário: Nível 1 está em
            // mais de uma sequência de aprovação".
            Assert.Throws<Exception>(() => seq.Add(), "O usuário: " + seq.Name + " está em mais de uma sequência de aprovação");

        }

    }

}
