/*
 * Unit tests for BillingHistService, built on Moq stubs of IServerDate and IBillingHistRepository
 * that are recreated before each test. The read test checks that GetByBillingId returns the exact
 * list the repository returns, for both an empty and a one-item list, and that it calls the
 * repository exactly once. The write test checks that an exception thrown by the repository's Add
 * reaches the caller unchanged. Shared constants feed both the CriaHistorico builder and the
 * assertions, so a changed value stays the same on both sides.
 */
using Moq;
using NUnit.Framework;
using ContractOne.Domain.Billings.BillingHists;
using ContractOne.Domain.Common;

namespace ContractOne.Tests.Domain.Billings.BillingHists;

[TestFixture]
public class BillingHistServiceTests
{
    private static readonly DateTime DataServidor = new (2026, 10, 6);
    /// <summary>
    /// Evaluates to 2026-10-05, one day before DataServidor. Static readonly fields initialize in
    /// textual order, so this line must stay below DataServidor; otherwise it would read
    /// DateTime.MinValue and AddDays(-1) would throw.
    /// </summary>
    private static readonly DateTime DataAnterior = DataServidor.AddDays(DiasAntesDoServidor);

    private const int CodigoValido = 42;
    private const int CodigoHistorico = 53;
    private const int CodigoNota = 64;
    private const string NomePayload = "faturamento";
    private const string CaminhoPayload = "payloads/faturamento.json";
    private const string ExtensaoPayload = ".json";
    private const int DiasAntesDoServidor = -1;
    private const string HistoricoValido = "Faturamento registrado";

    private Mock<IServerDate> serverDate = default!;
    private Mock<IBillingHistRepository> repository = default!;
    private BillingHistService sut = default!;

    /// <summary>
    /// NUnit runs this before every test, so no Setup or call count from one test carries into the
    /// next.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        this.serverDate = new Mock<IServerDate>();
        this.repository = new Mock<IBillingHistRepository>();
        this.sut = new BillingHistService(this.serverDate.Object, this.repository.Object);
    }

    [TestCase(false)]
    [TestCase(true)]
    public void GetByBillingId_DeveRetornarListaDoRepositorio_QuandoConsultarCodigo(bool ehListaVazia)
    {
        var sut = this.sut;
        var historicos = ehListaVazia
            ? new List<BillingHist>()
            : [CriaHistorico()];
        
        _ = this.repository.Setup(repository => repository.GetByBillingId(CodigoValido)).Returns(historicos);

        List<BillingHist> result = sut.GetByBillingId(CodigoValido);

        // SameAs rather than EqualTo: the service must return the repository's own list instance,
        // not a copy.
        Assert.That(result, Is.SameAs(historicos), "Is.SameAs(historicos)");
        this.repository.Verify(repository => repository.GetByBillingId(CodigoValido), Times.Once);

        // An empty list has nothing to look up, and Find would return null.
        if (ehListaVazia)
        {
            return;
        }

        BillingHist historico = result.Find(item => item.Id == CodigoHistorico)!;

        Assert.That(historico, Is.Not.Null, "Is.Not.Null");
        Assert.That(historico.BillingId, Is.EqualTo(CodigoValido), "Is.EqualTo(CodigoValido)");
        Assert.That(historico.DocEntry, Is.EqualTo(CodigoNota), "Is.EqualTo(CodigoNota)");
        Assert.That(historico.Hist, Is.EqualTo(HistoricoValido), "Is.EqualTo(HistoricoValido)");
        Assert.That(historico.CreatedAt, Is.EqualTo(DataAnterior), "Is.EqualTo(DataAnterior)");
        Assert.That(historico.PayloadName, Is.EqualTo(NomePayload), "Is.EqualTo(NomePayload)");
        Assert.That(historico.PayloadPath, Is.EqualTo(CaminhoPayload), "Is.EqualTo(CaminhoPayload)");
        Assert.That(historico.PayloadExtension, Is.EqualTo(ExtensaoPayload), "Is.EqualTo(ExtensaoPayload)");
    }

    [Test]
    public void Add_DevePropagarExcecao_QuandoRepositorioFalhar()
    {
        var historico = CriaHistorico();
        var falha = new InvalidOperationException("Falha ao persistir histórico");

        // Stubbed so that any read of the server date during Add gets a fixed value instead of
        // Moq's default.
        _ = this.serverDate.Setup(server => server.GetServerDate()).Returns(DataServidor);
        this.repository.Setup(repository => repository.Add(historico)).Throws(falha);

        var sut = this.sut;
        InvalidOperationException result = Assert.Throws<InvalidOperationException>(
            () => sut.Add(historico)
        );

        // SameAs proves the service neither wraps nor replaces the repository's exception.
        Assert.That(result, Is.SameAs(falha), "Is.SameAs(falha)");
    }

    private static BillingHist CriaHistorico() =>
        new ()
        {
            Id = CodigoHistorico,
            BillingId = CodigoValido,
            DocEntry = CodigoNota,
            PayloadName = NomePayload,
            PayloadPath = CaminhoPayload,
            PayloadExtension = ExtensaoPayload,
            Hist = HistoricoValido,
            CreatedAt = DataAnterior
        };
}
