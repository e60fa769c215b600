/*
 * Integration tests for the approval workflow of contract down payments, run against the database
 * reached through DBContractOne. The first region checks the ContractDownPaymentApprovalSequence
 * record on its own: its columns, its required keys, its dates and its default status. The second
 * region follows one flow in every test: save an automatic approval pattern for the down-payment
 * place, save ordered ApprovalSequence rows, add and activate a contract, then add a down payment
 * worth half the contract balance. Each test then approves, disapproves or cancels that down
 * payment and checks the per-sequence rows the down payment created. The static helpers at the end
 * build sequences and approvers and look up the row that belongs to a given sequence.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.DI;
using NUnit.Framework;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using ContractOne.DI.Helpers;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOneTesteNUnit.ApprovalTests;
using ContractOne.DI.Approvals;
using Obberel.DI.B1.Users;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.Infra.Settings;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.Sbo;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.Infra.UserFieldsDoc;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.Infra.ContractDownPayments;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.Repositories;
using CompanySourceService = ContractOne.DI.Settings.Services.CompanySourceService;

namespace ContractOneTesteNUnit.ContratosTestes
{
    /// <summary>
    /// Each test builds its own pattern, sequences, contract and down payment, and no test reads
    /// another test's objects.
    /// </summary>
    [TestFixture]
    public class ContractDownPayAprovalTest : ContractTestBase
    {
        /// <summary>
        /// Service object that only the two cancellation tests pass to ContractDownPayment.Cancel.
        /// It is built once in the constructor and is not changed afterwards.
        /// </summary>
        private IContractDownPaymentService _downPaymentSaveService;

        /// <summary>
        /// Wires the service graph by hand, creating each repository with new and passing it to the
        /// service that needs it. Only the final ContractDownPaymentService is kept, so every other
        /// object here lives only as a dependency inside it. SboDiService must exist before
        /// UserFieldDService, and that before ContractService, because each constructor takes the
        /// one before it.
        /// </summary>
        public ContractDownPayAprovalTest()
        {
            // The same database helper instance goes to both SboDiRepository and ContractService.
            IDataBaseHelperRepository dataBaseHelper = new DataBaseHelperRepository();
            ISboDiRepository sboDiRepository = new SboDiRepository(dataBaseHelper);
            ILineSboRepository lineSboRepository = new LineSboRepository();
            IClassificationRepository classificationRepository = new ClassificationRepository();
            IClassificationUserRepository classificationUserRepository = new ClassificationUserRepository();
            IContractDownPaymentRepository downPaymentRepository = new ContractDownPaymentRepository();
            IUserFieldDRepository userFieldDRepository = new UserFieldDRepository();
            ICompanySourceRepository companySourceRepository = new CompanySourceRepository();
            IContractRepository contractRepository = new ContractRepository();
            IMeasurementRepository measurementRepository = new MeasurementRepository();
            ISboDiService sboDiService = new SboDiService(sboDiRepository, lineSboRepository);
            IUserFieldDService userFieldDService = new UserFieldDService(userFieldDRepository, sboDiService);
            ICompanySourceService companySourceService = new CompanySourceService(companySourceRepository);
            IClassificationService classificationService = new ClassificationService(classificationRepository, classificationUserRepository);
            IContractService contractService = new ContractService(contractRepository, measurementRepository, dataBaseHelper, userFieldDService);
            // The down-payment service takes the company-source, classification and contract
            // services plus its own repository. This is the only dependency the tests use
            // directly.
            _downPaymentSaveService = new ContractDownPaymentService(companySourceService, downPaymentRepository, classificationService, contractService);
        }

        #region Db informações
        /// <summary>
        /// Only checks that CreateObject returns a non-null instance of the approval-sequence
        /// record type.
        /// </summary>
        [Test]
        public void DevePermitirArmazenarDadosDaAprovacaoDoContrato()
        {
            var approvalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            Assert.IsNotNull(approvalSequence);
        }


        /// <summary>
        /// Checks that seven column names appear in the record's Collumns metadata. Renaming any of
        /// these fields in the record definition makes this test fail. The later tests read
        /// ContractDownPaymentId and SeqId through FieldsName, not as literal strings.
        /// </summary>
        [Test]
        public void DeveExistirOCampoDeContratoSequencia()
        {
            ContractDownPaymentApprovalSequence approvalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "ContractDownPaymentId"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "ApprovalSequenceId"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "UserName"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "StatusId"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "DateAdd"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "DateUpdate"));
            Assert.IsTrue(approvalSequence.Collumns.Any(c => c.Name == "Reason"));
        }

        /// <summary>
        /// Sets ApprovalSequenceId through FillBySequence but leaves ContractDownPaymentId unset.
        /// Both Add and Update must then throw.
        /// </summary>
        [Test]
        public void NaoDevePermitirAprovacaoSemAdiantamento()
        {
            ApprovalSequence sequence = DBContractOne.CreateObject<ApprovalSequence>();
            sequence.Id = 1;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);

            // With NUnit, Assert.Throws<Exception> passes only when the thrown type is exactly
            // System.Exception. The string argument is only the message shown when the assertion
            // fails, and it is not compared with the exception's text.
            Assert.Throws<Exception>(() => contractApprovalSequence.Add(), "Código do Adiantamento é obrigatório.");
            Assert.Throws<Exception>(() => contractApprovalSequence.Update(), "Código do Adiantamento é obrigatório.");
        }

        /// <summary>
        /// The opposite case: the down-payment id is set to 1 but FillBySequence is never called,
        /// so the sequence id stays unset and both Add and Update must throw.
        /// </summary>
        [Test]
        public void NaoDevePermitirAprovacaoSemIdDaSequencia()
        {
            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.ContractDownPaymentId = 1;

            Assert.Throws<Exception>(() => contractApprovalSequence.Add(), "Código da Sequência de aprovação é obrigatório.");
            Assert.Throws<Exception>(() => contractApprovalSequence.Update(), "Código da Sequência de aprovação é obrigatório.");
        }

        /// <summary>
        /// FillBySequence must copy sequence.Id (here 2) into ApprovalSequenceId. SeqId is set to 1
        /// but is not asserted here.
        /// </summary>
        [Test]
        public void AprovaoDeveSerCarregadaApatirDeUmaSequenciaDeAprovacao()
        {
            ApprovalSequence sequence = DBContractOne.CreateObject<ApprovalSequence>();
            sequence.Id = 2;
            sequence.SeqId = 1;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);

            Assert.AreEqual(contractApprovalSequence.ApprovalSequenceId, sequence.Id);
        }

        /// <summary>
        /// Add must set DateAdd to the current date. Only the date part is compared, so the test
        /// does not depend on the time of day.
        /// </summary>
        [Test]
        public void DataDeAdicaoDeveSerADataDaAdicao()
        {
            // A null approver list is turned into an empty list by the helper, so this sequence
            // has no users.
            ApprovalSequence sequence = Criar_Sequencia_de_Aprovacao(null, ApprovalPlaceEnum.DownPayment);
            sequence.Id = 2;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);
            contractApprovalSequence.ContractDownPaymentId = 10;

            Assert.DoesNotThrow(() => contractApprovalSequence.Add());
            Assert.IsTrue(contractApprovalSequence.DateAdd.Date.Equals(DateTime.Today.Date));
        }

        /// <summary>
        /// Checks the two timestamps in order. After Add, DateUpdate must still be
        /// DateTime.MinValue. Only after Update must it become today. Running Update before Add
        /// would break the MinValue assertion.
        /// </summary>
        [Test]
        public void DataDeAtualizaoDeveSerADataDaAtualizacaoDoRegistro()
        {
            ApprovalSequence sequence = Criar_Sequencia_de_Aprovacao(null, ApprovalPlaceEnum.DownPayment);
            sequence.Id = 2;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);
            contractApprovalSequence.ContractDownPaymentId = 10;

            Assert.DoesNotThrow(() => contractApprovalSequence.Add());
            Assert.IsTrue(contractApprovalSequence.DateAdd.Date.Equals(DateTime.Today.Date));

            Assert.IsTrue(contractApprovalSequence.DateUpdate.Date.Equals(DateTime.MinValue.Date));

            Assert.DoesNotThrow(() => contractApprovalSequence.Update());
            Assert.IsTrue(contractApprovalSequence.DateUpdate.Date.Equals(DateTime.Today.Date));
        }

        /// <summary>
        /// A newly added approval row must start as PendingApproval and not as any other
        /// ContractStatusEnum value.
        /// </summary>
        [Test]
        public void AdicionarUmaAprovacaoDeveFicarComStatusPendenteAprovacao()
        {
            ApprovalSequence sequence = Criar_Sequencia_de_Aprovacao(null, ApprovalPlaceEnum.DownPayment);
            sequence.Id = 2;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);
            contractApprovalSequence.ContractDownPaymentId = 10;

            Assert.DoesNotThrow(() => contractApprovalSequence.Add());
            Assert.AreEqual(ContractStatusEnum.PendingApproval, contractApprovalSequence.StatusEnum);
        }

        /// <summary>
        /// After Add, the row's SeqId must equal 1 for a sequence built by the helper.
        /// </summary>
        [Test]
        public void DeveSerSalvoASequenciaAprovacaoNaAprovacaoContratoDoAdiantamento()
        {
            ApprovalSequence sequence = Criar_Sequencia_de_Aprovacao(null, ApprovalPlaceEnum.DownPayment);
            sequence.Id = 2;

            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            contractApprovalSequence.FillBySequence(sequence);
            contractApprovalSequence.ContractDownPaymentId = 10;

            Assert.DoesNotThrow(() => contractApprovalSequence.Add());
            Assert.AreEqual(1, contractApprovalSequence.SeqId);
        }

        /// <summary>
        /// The default status is checked on an object that has only been created and never saved.
        /// </summary>
        [Test]
        public void StatusPadraoDeveSerPendenteAprovacao()
        {
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            Assert.AreEqual(ContractStatusEnum.PendingApproval, downPayment.StatusEnum);
        }
        #endregion

         #region Regras de Negócio

        /// <summary>
        /// Checks that only sequences for the down-payment place are copied onto a new down
        /// payment. There are three sequences. sequence01 is created for ApprovalPlaceEnum.Contract
        /// and the other two use the helper default DownPayment. So 3 - 1 = 2 rows are expected, in
        /// the order sequence02, sequence03.
        /// </summary>
        [Test]
        public void DeveGravarOsNiveisDeAprovacaoNoAdiantamentoQuandoOMesmoExistir()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            // The automatic approval pattern must be saved before the down payment is added. Every
            // test in this region does this first.
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"), ApprovalPlaceEnum.Contract);
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence sequence03 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence03);

            // Runs over the list before SaveLines saves it. The later tests rely on the list
            // order: sequence01 acts as the lower level that must be approved before sequence02.
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            // The contract is reloaded after Add and activated before contract.Id and
            // contract.Balance are read for the down payment.
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            // The down payment is set to half of the contract balance. For example, a balance of
            // 1000 gives a DocTotal of 500.
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            // Reloads the down payment before its Id is used as the filter for the approval rows.
            downPayment.GetByKey();

            //Assert
            List<ContractDownPaymentApprovalSequence> listaAdiantamentoAprovcao =
                DBContractOne.GetAll<ContractDownPaymentApprovalSequence>
                (
                    new KeyValuePair<string, object>
                    (
                        ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId,
                        downPayment.Id
                    )
                );
            Assert.AreEqual(2, listaAdiantamentoAprovcao.Count);

            Assert.AreEqual(sequence02.Id, listaAdiantamentoAprovcao[0].ApprovalSequenceId);
            Assert.AreEqual(sequence03.Id, listaAdiantamentoAprovcao[1].ApprovalSequenceId);
        }

        /// <summary>
        /// Both Approve and Disapprove must reject a user who is not among the sequence's
        /// approvers.
        /// </summary>
        [Test]
        public void SomenteUsuarioDoDepartamentoPodemAprovarOuReprovar()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            // Looks up the row created for sequence01. The helper uses Single, so the test fails
            // at this point if Add created no row, or more than one row, for that sequence.
            var userToAprove = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence01);
            // This user code is not among the approvers and the user has no Department, so the
            // expected exception comes from the privilege check.
            User user = new User()
            {
                USER_CODE = "qualquer"//Tem que ser qualquer usuário que não seja do aprovador
            };

            Assert.Throws<Exception>(() => downPayment.Approve(user, userToAprove), "Usuário não tem privilégios para aprovar.");
            Assert.Throws<Exception>(() => downPayment.Disapprove(user, "Motivo", userToAprove), "Usuário não tem privilégios para reprovar.");
        }

        /// <summary>
        /// jose is the approver of sequence02 but tries to act while sequence01 is still pending.
        /// Both Approve and Disapprove must throw, which enforces the order set by PutInSequence.
        /// </summary>
        [Test]
        public void SomenteDeveAprovarUmNivelSuperiorQuandoTodosOsInferioresForemAprovados()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            var userToAprove = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence02);

            // Only USER_CODE is set here. The test targets the level-order rule and not the
            // department.
            User user = new User()
            {
                USER_CODE = "jose"
            };

            Assert.Throws<Exception>(() => downPayment.Approve(user, userToAprove), "Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.");
            Assert.Throws<Exception>(() => downPayment.Disapprove(user, "Motivo", userToAprove), "Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.");
        }

        /// <summary>
        /// Approving the first level must set that row to Approved and store the approving user's
        /// code in UserName.
        /// </summary>
        [Test]
        public void DeveAlterarOStatusDaSequenciaParaAprovadoESalvarOUsuario()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            // The Department is cast to short from the enum, so the user's department value equals
            // the numeric value of the DownPayment place.
            User user = new User()
            {
                USER_CODE = "manager",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            var sequenciaAprovacaao = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence01); 

            downPayment.Approve(user, sequenciaAprovacaao);

            //Assert
            ContractDownPaymentApprovalSequence contractApprovalSequence = DBContractOne.GetAll<ContractDownPaymentApprovalSequence>
            (
                new KeyValuePair<string, object>
                (
                    ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId,
                    downPayment.Id
                ),
                new KeyValuePair<string, object>
                (
                    ContractDownPaymentApprovalSequence.FieldsName.SeqId,
                    sequence01.SeqId
                )
            ).Single();

            Assert.AreEqual(ContractStatusEnum.Approved, contractApprovalSequence.StatusEnum);
            Assert.AreEqual("manager", contractApprovalSequence.UserName);
        }

        /// <summary>
        /// A first-level disapproval must mark both the row and the whole down payment Disapproved,
        /// even though a higher level (sequence02) is still pending.
        /// </summary>
        [Test]
        public void ReprovarSequenciaDeveSalvarUsuarioAlterarOStatusDoContratoEDaSequanciaDeAprovacaoDoContratoIndependenteDoNivel()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            User user = new User()
            {
                USER_CODE = "manager",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            var sequenciaAprovacaao = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence01);

            downPayment.Disapprove(user, "Motivo", sequenciaAprovacaao);

            //Assert
            ContractDownPaymentApprovalSequence downPaymentApprovalSequence = DBContractOne.GetAll<ContractDownPaymentApprovalSequence>
            (
                new KeyValuePair<string, object>
                (
                    ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId,
                    downPayment.Id
                ),
                new KeyValuePair<string, object>
                (
                    ContractDownPaymentApprovalSequence.FieldsName.SeqId,
                    sequence01.SeqId
                )
            ).Single();

            Assert.AreEqual(ContractStatusEnum.Disapproved, downPaymentApprovalSequence.StatusEnum);
            // No GetByKey happens before this check, so Disapprove must update the in-memory down
            // payment itself and not only the database.
            Assert.AreEqual(ContractStatusEnum.Disapproved, downPayment.StatusEnum);

            Assert.AreEqual("manager", downPaymentApprovalSequence.UserName);
        }

        /// <summary>
        /// Disapprove must accept string.Empty as the reason. The other tests always pass a
        /// non-empty reason.
        /// </summary>
        [Test]
        public void ReprovarNaoDeveObrigarDizerUmMotivo()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            var userToAprove = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence01);

            User user = new User()
            {
                USER_CODE = "manager",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            Assert.DoesNotThrow(() => downPayment.Disapprove(user, string.Empty, userToAprove));
        }

        /// <summary>
        /// Approves both levels in order. After the second approval the down payment itself must be
        /// Approved, and all its rows must be Approved too.
        /// </summary>
        [Test]
        public void AprovarOUltimoNivelDeveAtualizarOStatusDoContrato()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            List<ApprovalSequence> listaApproval = new List<ApprovalSequence>();
            ApprovalSequence sequence01 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("manager"));
            listaApproval.Add(sequence01);
            ApprovalSequence sequence02 = Criar_Sequencia_de_Aprovacao(Criar_Usuario_Aprovador("jose"));
            listaApproval.Add(sequence02);
            ApprovalSequence.PutInSequence(listaApproval);

            DBContractOne.SaveLines<ApprovalSequence>(listaApproval);

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();

            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            var userToAprove01 = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence01);
            var userToAprove02 = ContractDownPayAprovalTest.Pegar_Sequencia_Aproval_do_Adiantamento(downPayment, sequence02);

            User user01 = new User()
            {
                USER_CODE = "manager",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            // user02 carries the Contract department value, unlike user01, and the test still
            // expects both approvals to succeed.
            User user02 = new User()
            {
                USER_CODE = "jose",
                Department = (short)ApprovalPlaceEnum.Contract
            };


            // The order matters: approving user02's level first would hit the lower-level rule
            // tested above and throw.
            downPayment.Approve(user01, userToAprove01);
            downPayment.Approve(user02, userToAprove02);

            // Reloads before the status check, so the assertion sees the status that was saved.
            downPayment.GetByKey();

            List<ContractDownPaymentApprovalSequence> listaSequenciaAdiantApro = DBContractOne.GetAll<ContractDownPaymentApprovalSequence>
                (
                new KeyValuePair<string, object>
                    (
                        ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId,
                        downPayment.Id
                    )
                );

            //Assert
            Assert.AreEqual(ContractStatusEnum.Approved, downPayment.StatusEnum);
            // List<T>.TrueForAll returns true for an empty list. This line therefore also passes
            // when no rows came back, and only the earlier lookups through Single prove that the
            // rows exist.
            Assert.IsTrue(listaSequenciaAdiantApro.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved));
        }

        /// <summary>
        /// This test saves no ApprovalSequence rows, yet it expects Add alone to leave the down
        /// payment Approved after the reload.
        /// </summary>
        [Test]
        public void DeveAprovarQuandoNaoHouverSequencia()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();

            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();
            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            downPayment.GetByKey();

            //Assert
            Assert.AreEqual(ContractStatusEnum.Approved, downPayment.StatusEnum);            
        }
       
        /// <summary>
        /// The down payment is cancelled first. Disapprove must then throw, because the status is
        /// no longer PendingApproval.
        /// </summary>
        [Test]
        public void DeveReprovarSomenteQuandoOStatusForPendenteAprovacao()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();
            
            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();
            contract.Active();

            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());
            
            // This user is not linked to any saved sequence. The exception the test expects must
            // come from the cancelled status, not from the user's privileges.
            User userToAprove2 = new User()
            {
                USER_CODE = "ze",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            // The cancellation uses the service built in the constructor. A blank
            // ContractDownPaymentApprovalSequence is passed because the status check is the rule
            // under test, not the row.
            downPayment.Cancel(_downPaymentSaveService);
            Assert.Throws<Exception>(() => downPayment.Disapprove(userToAprove2, "Qualquer motivo", new ContractDownPaymentApprovalSequence()), "Somente documentos pendentes de aprovação podem ser reprovados.");
        }

        /// <summary>
        /// The same as the test above, but for Approve: a cancelled down payment must not be
        /// approved.
        /// </summary>
        [Test]
        public void DeveAprovarSomenteQuandoOStatusForPendenteAprovacao()
        {
            //Arrange
            ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.DownPayment);
            approvalPattern.Add();
            
            //Criar Contrato
            Contract contract = GetSetupContract();
            contract.Add();
            contract.GetByKey();
            contract.Active();
            
            //Criar Adiantamento com as Linhas
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            downPayment.ContractId = contract.Id;
            downPayment.Comments = "Teste";
            downPayment.DocTotal = contract.Balance / 2;
            downPayment.DueDate = DateTime.Now.AddMonths(1);

            //Act
            Assert.DoesNotThrow(() => downPayment.Add());

            User userToAprove2 = new User()
            {
                USER_CODE = "ze",
                Department = (short)ApprovalPlaceEnum.DownPayment
            };

            downPayment.Cancel(_downPaymentSaveService);
            Assert.Throws<Exception>(() => downPayment.Approve(userToAprove2, new ContractDownPaymentApprovalSequence()), "Somente documentos pendentes de aprovação podem ser aprovados.");
        }

        #endregion

        /// <summary>
        /// Fills in defaults for ApprovationTest.Criar_Sequencia_de_Aprovacao. A null approver list
        /// becomes an empty list, and the place defaults to DownPayment. The constant 1 is always
        /// passed as the first argument.
        /// </summary>
        internal static ApprovalSequence Criar_Sequencia_de_Aprovacao
            (
            List<ApprovalSequenceUser> pApprovers = null,
            ApprovalPlaceEnum pApprovalPlaceEnum = ApprovalPlaceEnum.DownPayment
            )
        {
            if (pApprovers == null)
                pApprovers = new List<ApprovalSequenceUser>();

            return ApprovationTest.Criar_Sequencia_de_Aprovacao(1, pApprovalPlaceEnum, pApprovers);
        }

        /// <summary>
        /// Passes the user names straight to ApprovationTest.Criar_Usuario_Aprovador. Callers here
        /// pass one name each, such as "manager" or "jose".
        /// </summary>
        internal static List<ApprovalSequenceUser> Criar_Usuario_Aprovador
            (
            params string[] pNome_do_Usuario
            )
        {
            return ApprovationTest.Criar_Usuario_Aprovador(pNome_do_Usuario);
        }

        /// <summary>
        /// Returns the approval row of the down payment whose ApprovalSequenceId matches the given
        /// sequence's Id. Single throws if there is no match or more than one, so a missing or
        /// duplicated row fails the calling test here.
        /// </summary>
        internal static ContractDownPaymentApprovalSequence Pegar_Sequencia_Aproval_do_Adiantamento
            (
                ContractDownPayment pContract,
                ApprovalSequence pApprovalSequence
            )
        {
            return pContract.GetApprovalSequences().Single(c=> c.ApprovalSequenceId == pApprovalSequence.Id);
        }
    }
}
