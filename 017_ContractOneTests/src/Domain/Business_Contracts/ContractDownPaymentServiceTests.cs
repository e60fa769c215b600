/*
 * Drives ContractDownPaymentService.AddProvision end to end with every collaborator mocked. Only
 * the pieces the scenario needs are set up: the stored advance, its contract, the settings, a
 * transaction mock, an ERP document that reports an approval template, and an approval repository
 * that reports an active template. The test then reads the pre-invoice status that the service
 * writes back onto the same advance object.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Business_Contracts;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.Security;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Infra.Archives;
using Moq;
using SAPbobsCOM;
using ContractDownPayment = ContractOne.Domain.Contracts.ContractDownPayments.ContractDownPayment;
using ContractDownPaymentService = ContractOne.Domain.Business_Contracts.ContractDownPaymentService;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;
using Setting = ContractOne.Domain.Settings.Setting;

namespace ContractOne.Tests.Domain.Business_Contracts;

[TestFixture]
public class ContractDownPaymentServiceTests
{
    /// <summary>
    /// An approved advance whose approval template is switched on by the posting itself, and whose
    /// ERP document then waits for approval, is stored with its pre-invoice Pending.
    /// </summary>
    [Test]
    public void AddProvision_DeveGravarPreFaturaPendente_QuandoModeloDeAprovacaoForAtivadoPeloLancamento()
    {
        // The advance is Approved and has id 3, which is the key AddProvision receives. The
        // assertion reads this same instance, so the service has to set its status in place rather
        // than on a copy.
        var downPayment = new ContractDownPayment { Id = 3, ContractId = 1, CompanyId = 1, GroupCode = 1, DocTotal = 100m, StatusEnum = ContractStatusEnum.Approved };
        var downPaymentRepository = new Mock<IContractDownPaymentRepository>();
        downPaymentRepository.Setup(r => r.GetByKey(3)).Returns(downPayment);
        var contractRepository = new Mock<IContractRepository>();
        // Contract 1 matches the advance's ContractId, and the repository returns it for that key.
        contractRepository.Setup(r => r.Get(1)).Returns(new Contract { Id = 1, CardCode = "C1", Currency = "##" });
        var classificationService = new Mock<IClassificationService>();
        classificationService.Setup(s => s.GetClassificationUserRestrictAccess()).Returns(new ClassificationUserRestrictAccess());
        var settingRepository = new Mock<ISettingRepository>();
        // UseTaxLogon is the only setting given a value. Every other setting keeps its default.
        settingRepository.Setup(r => r.GetSetting()).Returns(new Setting { UseTaxLogon = true });
        var connectionControl = new Mock<IConnectionControl>();
        // Only a StartTrans call that passes null matches this setup, and it returns the same
        // mock, so later transaction calls land on one object. Any other argument gets Moq's
        // default value instead.
        connectionControl.Setup(c => c.StartTrans(null)).Returns(connectionControl.Object);
        var sboCompany = new SboCompany();
        // DefaultValue.Mock makes nested members such as Document_ApprovalRequests return
        // auto-created mocks, so the next line can set a value two levels deep without building
        // the approval-requests object by hand.
        var document = new Mock<Documents> { DefaultValue = DefaultValue.Mock };
        // The posted document reports approval template 5 on its approval requests. Together with
        // the active template returned below, this is the scenario the test name calls an approval
        // template switched on by the posting.
        document.Setup(d => d.Document_ApprovalRequests.ApprovalTemplatesID).Returns(5);
        var sboRepository = new Mock<ISboRepository>();
        // CreateDocument matches any object type, but only when it is given this exact sboCompany
        // instance, which is also the one passed to the constructor.
        sboRepository.Setup(r => r.CreateDocument(It.IsAny<BoObjectTypes>(), sboCompany)).Returns(document.Object);
        var approvalSboRepository = new Mock<IApprovalSboRepository>();
        // Whatever list of template ids is asked for, one active template comes back.
        approvalSboRepository.Setup(r => r.ActiveApprovalTemplatesByDiApi(It.IsAny<List<int>>())).Returns(new List<ApprovalTemplate> { Mock.Of<ApprovalTemplate>() });
        var userSession = new UserSession();
        // The session carries a user name, so any code that reads the current user's claims finds
        // a value.
        userSession.SetUserClaims(new UserClaims { UserName = "manager" });
        var sut = new ContractDownPaymentService(downPaymentRepository.Object, classificationService.Object, connectionControl.Object,
            contractRepository.Object, Mock.Of<IContractDownPaymentApprovalSequenceService>(), Mock.Of<IDraftDocumentService>(),
            Mock.Of<ICompanySourceRepository>(), settingRepository.Object, Mock.Of<IContractDownPaymentDocumentRepository>(),
            Mock.Of<IContractDownPaymentDocumentAttachRepository>(), Mock.Of<IDimensionService>(), Mock.Of<IApproveBySapApprovalRepository>(),
            Mock.Of<IAttachmentSboService>(), Mock.Of<IScriptApprovalRepository>(), sboRepository.Object, sboCompany,
            Mock.Of<IApprovalSequenceRepository>(), Mock.Of<IPaymentMethodsRepository>(), Mock.Of<IConditionPaymentRepository>(),
            Mock.Of<IArchiveRepository>(), userSession, approvalSboRepository.Object, Mock.Of<IContractService>());

        // The advance is looked up by key 3, which the repository setup maps to the instance
        // above.
        sut.AddProvision(3);

        // The expected outcome is a pre-invoice stored as Pending rather than finished, because
        // the ERP document now waits for approval.
        Assert.That(downPayment.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Pending));
    }
}
