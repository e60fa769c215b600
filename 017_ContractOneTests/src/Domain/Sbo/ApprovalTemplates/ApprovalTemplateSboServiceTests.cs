/*
 * Unit tests for ApprovalTemplateSboService, each run against a mocked repository and mocked SAP
 * Business One COM objects. ActiveApprovalTemplate is checked to skip empty input and code 0, and
 * to return templates in input order. DisableApprovalTemplates is checked to fetch the templates
 * service once and to switch active templates off before updating them. CheckForApproval is
 * checked to map a document's approval template data to Approved or Pending.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.ApprovalTemplates;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;
namespace ContractOne.Tests.Domain.Sbo.ApprovalTemplates;

[TestFixture]
public class ApprovalTemplateSboServiceTests
{
    private Mock<IApprovalTemplateSboRepository> _approvalTemplateSboRepositoryMock;
    private ApprovalTemplateSboService _sut;

    [SetUp]
    public void Setup()
    {
        _approvalTemplateSboRepositoryMock = new Mock<IApprovalTemplateSboRepository>();
        _sut = new ApprovalTemplateSboService(_approvalTemplateSboRepositoryMock.Object);
    }

    [Test]
    public void ActiveApprovalTemplate_DeveRetornarListaVazia_QuandoListaDeCodigosForVazia()
    {
        var companyMock = new Mock<ICompany>();
        // An empty code list must give an empty result without ever reaching the repository.
        var templateCodes = Enumerable.Empty<int>();

        var result = _sut.ActiveApprovalTemplate(companyMock.Object, templateCodes);

        Assert.That(result, Is.Empty);
        _approvalTemplateSboRepositoryMock.Verify(
            x => x.ActiveApprovalTemplate(It.IsAny<ICompany>(), It.IsAny<int>()),
            Times.Never);
    }

    [Test]
    public void ActiveApprovalTemplate_DeveIgnorarCodigoZero_QuandoListaContiverCodigoZero()
    {
        var companyMock = new Mock<ICompany>();
        // Code 0 counts as no template, so the service must drop it and query only 10, leaving one
        // item in the result.
        var templateCodes = new List<int> { 0, 10 };

        var templateMock = new Mock<ApprovalTemplate>();

        _approvalTemplateSboRepositoryMock
            .Setup(x => x.ActiveApprovalTemplate(companyMock.Object, 10))
            .Returns(templateMock.Object);
        
        // ToList materialises the result before the repository call counts are verified.
        var result = _sut.ActiveApprovalTemplate(companyMock.Object, templateCodes).ToList();
        
        Assert.That(result, Has.Count.EqualTo(1));
        Assert.That(result.First(), Is.EqualTo(templateMock.Object));
        
        _approvalTemplateSboRepositoryMock.Verify(
            x => x.ActiveApprovalTemplate(companyMock.Object, 0),
            Times.Never);

        _approvalTemplateSboRepositoryMock.Verify(
            x => x.ActiveApprovalTemplate(companyMock.Object, 10),
            Times.Once);
    }

    [Test]
    public void ActiveApprovalTemplate_DeveChamarRepositorioERetornarTemplates_QuandoListaContiverCodigosValidos()
    {
        var companyMock = new Mock<ICompany>();
        // Two valid codes are used, and the asserts on result[0] and result[1] require the output
        // to keep the order of the input codes.
        var templateCodes = new List<int> { 10, 20 };

        var templateMock1 = new Mock<ApprovalTemplate>();
        var templateMock2 = new Mock<ApprovalTemplate>();

        _approvalTemplateSboRepositoryMock
            .Setup(x => x.ActiveApprovalTemplate(companyMock.Object, 10))
            .Returns(templateMock1.Object);

        _approvalTemplateSboRepositoryMock
            .Setup(x => x.ActiveApprovalTemplate(companyMock.Object, 20))
            .Returns(templateMock2.Object);

        var result = _sut.ActiveApprovalTemplate(companyMock.Object, templateCodes).ToList();

        Assert.That(result, Has.Count.EqualTo(2));
        Assert.That(result[0], Is.EqualTo(templateMock1.Object));
        Assert.That(result[1], Is.EqualTo(templateMock2.Object));

        _approvalTemplateSboRepositoryMock.Verify(
            x => x.ActiveApprovalTemplate(companyMock.Object, 10),
            Times.Once);

        _approvalTemplateSboRepositoryMock.Verify(
            x => x.ActiveApprovalTemplate(companyMock.Object, 20),
            Times.Once);
    }
    
    
    /// <summary>
    /// Even with no templates, the service must request the templates service exactly once, so
    /// fetching it does not depend on the list having items.
    /// </summary>
    [Test]
    public void DisableApprovalTemplates_DeveNaoFazerNada_QuandoListaDeTemplatesForVazia()
    {
        var companyMock = new Mock<ICompany>();
        var templates = Enumerable.Empty<ApprovalTemplate>();

        _sut.DisableApprovalTemplates(companyMock.Object, templates);

        _approvalTemplateSboRepositoryMock.Verify(
            x => x.GetApprovalTemplatesService(It.IsAny<ICompany>()),
            Times.Once);
    }

    [Test]
    public void DisableApprovalTemplates_DeveDesativarEAtualizarTemplatesAtivos_QuandoIsActiveForTYES()
    {
        var companyMock = new Mock<ICompany>();
        // ApprovalTemplatesService is mocked directly and handed out by the repository, so calls
        // to UpdateApprovalTemplate on it can be counted.
        var approvalTemplateService = new Mock<ApprovalTemplatesService>();

        _approvalTemplateSboRepositoryMock
            .Setup(x => x.GetApprovalTemplatesService(companyMock.Object))
            .Returns(approvalTemplateService.Object);

        var activeTemplateMock = new Mock<ApprovalTemplate>();
        // Only IsActive is set up, and tYES marks this template as one that must be switched to
        // tNO and then saved through the service.
        activeTemplateMock.SetupGet(x => x.IsActive).Returns(BoYesNoEnum.tYES);

        var templates = new List<ApprovalTemplate>
        {
            activeTemplateMock.Object
        };

        _sut.DisableApprovalTemplates(companyMock.Object, templates);

        // The flag is flipped once on the template object itself, then that same object is passed
        // to UpdateApprovalTemplate.
        activeTemplateMock.VerifySet(x => x.IsActive = BoYesNoEnum.tNO, Times.Once);
        
        approvalTemplateService.Verify(
            x => x.UpdateApprovalTemplate(activeTemplateMock.Object),
            Times.Once);
    }

    /// <summary>
    /// A non-zero GetApprovalTemplates result alone yields Approved, and Document_ApprovalRequests
    /// is not set up for this case.
    /// </summary>
    [Test]
    public void CheckForApproval_DeveRetornarApproved_QuandoGetApprovalTemplatesRetornarDiferenteDeZero()
    {
        var documentMock = new Mock<IDocuments>();
        documentMock.Setup(x => x.GetApprovalTemplates()).Returns(1);

        var result = _sut.CheckForApproval(documentMock.Object, "remarks");

        Assert.That(result, Is.EqualTo(PreInvoiceStatusEnum.Approved));
    }

    /// <summary>
    /// With GetApprovalTemplates at 0, the service looks at Document_ApprovalRequests, and a
    /// template ID of 0 still counts as Approved.
    /// </summary>
    [Test]
    public void CheckForApproval_DeveRetornarApproved_QuandoApprovalTemplatesIDForZeroOuMenor()
    {
        var approvalRequestsMock = new Mock<Document_ApprovalRequests>();
        approvalRequestsMock.SetupGet(x => x.ApprovalTemplatesID).Returns(0);

        var documentMock = new Mock<IDocuments>();
        documentMock.Setup(x => x.GetApprovalTemplates()).Returns(0);
        documentMock.SetupGet(x => x.Document_ApprovalRequests).Returns(approvalRequestsMock.Object);

        var result = _sut.CheckForApproval(documentMock.Object, "remarks");

        Assert.That(result, Is.EqualTo(PreInvoiceStatusEnum.Approved));
    }

    /// <summary>
    /// A template ID of 5 with two approval lines gives Pending, and the non-empty remarks must be
    /// written to every line.
    /// </summary>
    [Test]
    public void CheckForApproval_DeveRetornarPendingESetRemarks_NasLinhas_QuandoRemarksNaoForNuloOuVazio()
    {
        var approvalRequestsMock = new Mock<Document_ApprovalRequests>();
        approvalRequestsMock.SetupGet(x => x.ApprovalTemplatesID).Returns(5);
        approvalRequestsMock.SetupGet(x => x.Count).Returns(2);

        var documentMock = new Mock<IDocuments>();
        documentMock.Setup(x => x.GetApprovalTemplates()).Returns(0);
        documentMock.SetupGet(x => x.Document_ApprovalRequests).Returns(approvalRequestsMock.Object);

        var result = _sut.CheckForApproval(documentMock.Object, "Observação de aprovação");

        Assert.That(result, Is.EqualTo(PreInvoiceStatusEnum.Pending));

        // Each line is selected by index, 0 then 1, before its Remarks is set, so Count 2 means
        // exactly two Remarks writes.
        approvalRequestsMock.Verify(x => x.SetCurrentLine(0), Times.Once);
        approvalRequestsMock.Verify(x => x.SetCurrentLine(1), Times.Once);
        approvalRequestsMock.VerifySet(x => x.Remarks = "Observação de aprovação", Times.Exactly(2));
    }
}
