/*
 * Exercises contract down payments against the database. The first tests create a
 * ContractDownPayment and check its column metadata. The rest build contracts through the
 * base-class helpers, then call Add, Update, GetByKey and Cancel on a down payment. They check the
 * rules on contract id, active status, balance, withheld taxes and positive amount, plus the
 * server-dated add and update stamps. Most of them save an automatic contract approval model, then
 * Add and Active the contract, because the tests expect a down payment on an inactive contract to
 * be refused. The service built in the constructor is used only by the cancellation test.
 */
#nullable disable warnings
using NUnit.Framework;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using System;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.ContractDownPayments;
using ContractOne.Infra.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Services;
using Obberel.DI;
using System.Linq;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Settings;
using Obberel.DI.B1.WithholdingTaxes;
using ContractOne.DI.Approvals;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Sbo;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.Helpers;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings.Repositories;
using Obberel.Framework;
using CompanySourceService = ContractOne.DI.Settings.Services.CompanySourceService;

namespace ContractOneTesteNUnit.ContratosTestes;

[TestFixture]
public class ContractDownPayTests : ContractTestBase
{
    /// <summary>
    /// Built once per fixture instance in the constructor and passed to Cancel; no other test reads
    /// it.
    /// </summary>
    private IContractDownPaymentService _downPaymentSaveService;

    /// <summary>
    /// Wires the service graph by hand: repositories first, then the services that take them, each
    /// constructor needing the objects built above it. The single DataBaseHelperRepository instance
    /// is shared by SboDiRepository and ContractService.
    /// </summary>
    public ContractDownPayTests()
    {
        IDataBaseHelperRepository dataBaseHelperRepository = new DataBaseHelperRepository();
        var SboDiRepository = new SboDiRepository(dataBaseHelperRepository);
        var classificationRepository = new ClassificationRepository();
        var classificationUserRepository = new ClassificationUserRepository();
        var downPaymentRepository = new ContractDownPaymentRepository();
        var userFieldsRepository = new UserFieldDRepository();
        var companySourceRepository = new CompanySourceRepository();
        var contractRepository = new ContractRepository();
        var lineSBORepository = new LineSboRepository();
        var measurementRepository = new MeasurementRepository();

        var sboDiService = new SboDiService(SboDiRepository, lineSBORepository);
        var userFieldsDService = new UserFieldDService(userFieldsRepository, sboDiService!);
        var companySourceService = new CompanySourceService(companySourceRepository);
        var classificationService = new ClassificationService(classificationRepository,
            classificationUserRepository);
        var contractService = new ContractService(contractRepository, measurementRepository,
            dataBaseHelperRepository, userFieldsDService);

        _downPaymentSaveService = new ContractDownPaymentService(companySourceService, downPaymentRepository,
            classificationService, contractService);
    }

    [Test]
    public void DeveExistirTabelaDeArmazenamentoDe()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsNotNull(downPayment);
    }

    /// <summary>
    /// The column tests look names up through nameof of the properties, so renaming a property
    /// changes the name searched for; each passes if any entry in Collumns carries that name.
    /// </summary>
    [Test]
    public void DeveExistirCampoParaContrato()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.ContractId)));
    }

    [Test]
    public void DeveExistirCampoParaValor()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.DocTotal)));
    }

    [Test]
    public void DeveExistirCampoParaObservacao()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.Comments)));
    }

    [Test]
    public void DeveExistirCampoParaAdiantamentoDoSbo()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.DocEntry)));
    }

    [Test]
    public void DeveExistirCampoParaStatusDoAdiantamento()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.StatusId)));
    }

    [Test]
    public void DeveExistirCampoParaDataDeAdicao()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        Assert.IsTrue(downPayment.Collumns.Any(c => c.Name == nameof(ContractDownPayment.DateAdd)));
    }

    [Test]
    public void ContratoDeveSerObrigatorio()
    {
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = 0;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        downPayment.DocTotal = 100.ToDecimal();

        // NUnit's Throws<Exception> matches exactly System.Exception, not subclasses, and the
        // string is only the assertion's failure text, not a check on the thrown message. Both Add
        // and Update must reject a ContractId of 0.
        Assert.Throws<Exception>(() => downPayment.Add(), "O Id do Contrato é obrigatório.");
        Assert.Throws<Exception>(() => downPayment.Update(), "O Id do Contrato é obrigatório.");
    }

    [Test]
    public void DataDeAdicaoDeveSerADataDeAgoraAoAdicionar()
    {
        // Uses a customer contract with a released line; DocTotal is half of the first line's
        // QuantityBalance so it stays under the balance, e.g. a line balance of 100 gives 50.
        var contract = AddContractAndReleaseLine(ContractTypeEnum.Customer);

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        downPayment.DocTotal = contract.Lines.First().QuantityBalance / 2;
        downPayment.DueDate = DateTime.Now.AddMonths(1);

        Assert.DoesNotThrow(() => downPayment.Add());

        // Reloads from storage so DateAdd reflects what the save wrote; only the date part is
        // compared, and against the database server's date rather than the local clock.
        downPayment.GetByKey();

        Assert.IsTrue(downPayment.DateAdd.Date.Equals(DataBaseAdapter.GetServerDate().Date));
    }

    [Test]
    public void DataDeAtualizacaoDeveSerADataDeAgoraAoAtualizar()
    {
        var contract = AddContractAndReleaseLine(ContractTypeEnum.Customer);

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        // Half of the contract's Balance is used here rather than a line balance.
        downPayment.DocTotal = contract.Balance / 2;
        downPayment.DueDate = DateTime.Now.AddMonths(1);

        Assert.DoesNotThrow(() => downPayment.Add());

        downPayment.GetByKey();

        Assert.IsTrue(downPayment.DateAdd.Date.Equals(DataBaseAdapter.GetServerDate().Date));

        // Update runs on the reloaded instance, and DateUpdate is then read from that same
        // instance without another GetByKey.
        Assert.DoesNotThrow(() => downPayment.Update());

        Assert.IsTrue(downPayment.DateUpdate.Date.Equals(DataBaseAdapter.GetServerDate().Date));
    }

    [Test]
    public void OContratoDeveEstarAtivo()
    {
        // Saved before the contract so the contract is added under an automatic approval model.
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();
        contract.Add();

        Assert.DoesNotThrow(() => contract.GetByKey());

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        downPayment.DocTotal = contract.Balance / 2;
        downPayment.DueDate = DateTime.Now.AddMonths(1);

        // The contract was added but never activated, so Add must throw here.
        Assert.Throws<Exception>(() => downPayment.Add(), "O Contrato deve estar ativo ativo.");

        // Refreshes the contract before activating it; the same downPayment object is then added
        // again and must now succeed.
        contract.GetByKey();

        contract.Active();

        Assert.DoesNotThrow(() => downPayment.Add());
    }

    [Test]
    public void AdiantamentoDeveSerMenorQueOSaldoDoContrato()
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();
        contract.Add();

        Assert.IsTrue(contract.GetByKey());

        contract.Active();

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        // One above the balance, e.g. a Balance of 1000 gives 1001, which both Add and Update must
        // refuse.
        downPayment.DocTotal = contract.Balance + 1;

        Assert.Throws<Exception>(() => downPayment.Add(), "O Adiantamento é maior do que o saldo.");
        Assert.Throws<Exception>(() => downPayment.Update(), "O Adiantamento é maior do que o saldo.");
    }

    [Test]
    public void Quando_For_Cancelamento_Nao_Deve_Validar_Saldo()
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();
        contract.Add();

        Assert.IsTrue(contract.GetByKey());

        contract.Active();

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        // The down payment is never added and carries an over-balance amount. The test passes as
        // long as Cancel returns without throwing, since Assert.Pass ends the test.
        downPayment.DocTotal = contract.Balance + 1;

        downPayment.Cancel(_downPaymentSaveService);

        Assert.Pass();
    }

    [Test]
    public void AdiantamentoDeveSerMenorQueOSaldoMenosImpostoRetidoNaFonte()
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();
        var contractTax = DBContractOne.CreateObject<ContractTax>();

        // Dated yesterday so its effective date is already past. It is attached through a
        // ContractTax before the contract is added, which is what makes TaxTotal nonzero.
        WithholdingTax withholdingTax = new WithholdingTax
        {
            WTCode = "F100",
            WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
            EffecDate = DateTime.Today.AddDays(-1),
            Rate = 0.65M,
            PrctBsAmnt = 100
        };

        contractTax.SetWithholdingTax(withholdingTax);

        contract.Taxes.Add(contractTax);
        contract.Add();

        Assert.IsTrue(contract.GetByKey());

        contract.Active();

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        // With balance B and withheld total T, a DocTotal of B is refused, while the second down
        // payment below uses B − T and is accepted on Add and Update.
        downPayment.DocTotal = contract.Balance;

        // Guards the premise: with a zero TaxTotal, B and B − T would be equal and the refusal
        // check would prove nothing.
        Assert.AreNotEqual(0, contract.TaxTotal);
        Assert.Throws<Exception>(() => downPayment.Add(), "O valor do adiantamento e os impostos retidos é maior do que o saldo.");
        Assert.Throws<Exception>(() => downPayment.Update(), "O valor do adiantamento e os impostos retidos é maior do que o saldo.");

        var downPaymentOk = DBContractOne.CreateObject<ContractDownPayment>();

        downPaymentOk.ContractId = contract.Id;
        downPaymentOk.Comments = "Teste";
        downPaymentOk.DocEntry = 0;
        downPaymentOk.DocTotal = contract.Balance - contract.TaxTotal;
        downPaymentOk.DueDate = DateTime.Now.AddMonths(1);

        Assert.DoesNotThrow(() => downPaymentOk.Add());

        Assert.DoesNotThrow(() => downPaymentOk.Update());
    }

    /// <summary>
    /// NUnit converts the integer TestCase arguments 0, −1 and −2 to decimal, so zero is checked
    /// along with negatives; Add must reject each.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-1)]
    [TestCase(-2)]
    public void AdiantamentoDeveSerMaiorQueZero(decimal pValorAdiantamento)
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();
        contract.Add();

        Assert.IsTrue(contract.GetByKey());

        contract.Active();

        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();

        downPayment.ContractId = contract.Id;
        downPayment.Comments = "Teste";
        downPayment.DocEntry = 0;
        downPayment.DocTotal = pValorAdiantamento;

        Assert.Throws<Exception>(() => downPayment.Add(), "O Valor do adiantamento deve ser maior que zero.");
    }
}
