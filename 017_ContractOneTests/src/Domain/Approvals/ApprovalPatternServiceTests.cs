/*
 * Checks that each Add method of the approval pattern service forwards its argument to the
 * matching repository. Setup builds four fresh Moq mocks before every test and passes them to the
 * constructor in the order seq user, range, seq, pattern. Each test then calls one service method
 * and verifies one Add call on one mock.
 */
using System.Linq.Expressions;
using ContractOne.Domain.Approvals;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalPatternServiceTests
{
    private Mock<IApprovalPatternSeqUserRepositoy> _approvalPatternSeqUserRepositoyMock;
    private Mock<IApprovalPatternRangeRepository> _approvalPatternRangeRepositoryMock;
    private Mock<IApprovalPatternSeqRepository> _approvalPatternSeqRepositoryMock;
    private Mock<IApprovalPatternRepository> _approvalPatternRepositoryMock;
    private ApprovalPatternService _sut;

    /// <summary>
    /// Running before each test gives every test new mocks, so Times.Once counts only that test's
    /// call and earlier tests cannot leak calls into it.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _approvalPatternSeqUserRepositoyMock = new Mock<IApprovalPatternSeqUserRepositoy>();
        _approvalPatternRangeRepositoryMock = new Mock<IApprovalPatternRangeRepository>();
        _approvalPatternSeqRepositoryMock = new Mock<IApprovalPatternSeqRepository>();
        _approvalPatternRepositoryMock = new Mock<IApprovalPatternRepository>();
        
        // The mocks use Moq's default loose behaviour, so Add calls that were never set up run
        // without throwing and return defaults.
        _sut = new ApprovalPatternService(
            _approvalPatternSeqUserRepositoyMock.Object,
            _approvalPatternRangeRepositoryMock.Object,
            _approvalPatternSeqRepositoryMock.Object,
            _approvalPatternRepositoryMock.Object);
    }

    [Test]
    public void AddApprovalPattern_DeveChamarAdicionarNoRepositorio_QuandoObjetoForValido()
    {
        var appPatternSource = new ApprovalPattern { Id = 1 };

        _sut.AddApprovalPattern(appPatternSource);

        // Verify matches the argument by equality with the instance passed in, and fails if Add
        // was called zero times or more than once.
        _approvalPatternRepositoryMock.Verify(x => x.Add(appPatternSource), Times.Once);
    }

    [Test]
    public void AddApprovalPatternRange_DeveChamarAdicionarNoRepositorio_QuandoObjetoForValido()
    {
        var approvalPatternRange = new ApprovalPatternRange { Id = 2 };

        _sut.AddApprovalPatternRange(approvalPatternRange);

        _approvalPatternRangeRepositoryMock.Verify(x => x.Add(approvalPatternRange), Times.Once);
    }

    [Test]
    public void AddApprovalPatternSeq_DeveChamarAdicionarNoRepositorio_QuandoObjetoForValido()
    {
        var approvalPatternSeq = new ApprovalPatternSeq { Id = 3 };

        _sut.AddApprovalPatternSeq(approvalPatternSeq);

        _approvalPatternSeqRepositoryMock.Verify(x => x.Add(approvalPatternSeq), Times.Once);
    }

    [Test]
    public void AddApprovalPatternSeqUser_DeveChamarAdicionarNoRepositorio_QuandoObjetoForValido()
    {
        var approvalPatternSeqUser = new ApprovalPatternSeqUser { Id = 4 };

        _sut.AddApprovalPatternSeqUser(approvalPatternSeqUser);

        _approvalPatternSeqUserRepositoyMock.Verify(x => x.Add(approvalPatternSeqUser), Times.Once);
    }
}
