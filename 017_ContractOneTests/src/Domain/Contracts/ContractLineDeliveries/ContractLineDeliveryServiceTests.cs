/*
 * Checks that the line-delivery service passes each call straight through to its repository. Every
 * test stubs or watches a Moq repository, builds the service over it with CriaSut, makes one call
 * and compares the outcome. Get and GetByContractId must hand back the very instance the
 * repository returned. Add and Update must forward the same entity exactly once, and the two bool
 * queries must echo the repository's answer.
 */
using ContractOne.Tests.Domain.Contracts.Helpers;
using DomContracts = ContractOne.Domain.Contracts;
using DomLineDeliveries = ContractOne.Domain.Contracts.ContractLineDeliveries;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLineDeliveries;

[TestFixture]
public class ContractLineDeliveryServiceTests
{
  /// <summary>
  /// Rebuilt before every test in Setup, so stubs and recorded calls from one test never carry into
  /// the next. Each test must configure it before the service it builds is called.
  /// </summary>
  private Mock<DomLineDeliveries.IContractLineDeliveryRepository> _contractLineDeliveryRepositoryMock;

  [SetUp]
  public void Setup()
  {
    _contractLineDeliveryRepositoryMock = new Mock<DomLineDeliveries.IContractLineDeliveryRepository>();
  }

  /// <summary>
  /// Builds a fresh service around the current mock, so it sees whatever stubs the test has already
  /// set up.
  /// </summary>
  private DomLineDeliveries.ContractLineDeliveryService CriaSut()
  {
    return new DomLineDeliveries.ContractLineDeliveryService(_contractLineDeliveryRepositoryMock.Object);
  }

  [Test]
  public void Get_DeveRetornarEntregaDoRepositorio_QuandoIdForInformado()
  {
    DomLineDeliveries.ContractLineDelivery entrega = ContractProcessHelper.CriaContractLineDelivery(id: 3, salesOrderId: 10);

    // The stub matches only id 3. A call with any other id would get Moq's default of null and
    // fail the SameAs check below.
    _contractLineDeliveryRepositoryMock
      .Setup(r => r.Get(3))
      .Returns(entrega);

    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    DomLineDeliveries.ContractLineDelivery resultado = sut.Get(3);

    // SameAs rather than EqualTo proves the service returns the repository's own object, not a
    // copy or a newly built instance.
    Assert.That(resultado, Is.SameAs(entrega));
  }

  [Test]
  public void GetByContractId_DeveRetornarEntregasDoRepositorio_QuandoContratoForInformado()
  {
    List<DomLineDeliveries.ContractLineDelivery> entregas =
    [
      ContractProcessHelper.CriaContractLineDelivery(id: 1, salesOrderId: 10),
    ];

    _contractLineDeliveryRepositoryMock
      .Setup(r => r.GetByContractId(1))
      .Returns(entregas);

    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    List<DomLineDeliveries.ContractLineDelivery> resultado = sut.GetByContractId(1);

    // The same reference check applies to the list: the service must not rebuild, filter or copy
    // what the repository returned.
    Assert.That(resultado, Is.SameAs(entregas));
  }

  [Test]
  public void Add_DeveDelegarParaRepositorio_QuandoEntregaForInformada()
  {
    DomLineDeliveries.ContractLineDelivery entrega = ContractProcessHelper.CriaContractLineDelivery(id: 1, salesOrderId: 10);
    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    sut.Add(entrega);

    // Times.Once fails if the service forwards the entity twice or not at all.
    _contractLineDeliveryRepositoryMock.Verify(r => r.Add(entrega), Times.Once);
  }

  [Test]
  public void Update_DeveDelegarParaRepositorio_QuandoEntregaForInformada()
  {
    DomLineDeliveries.ContractLineDelivery entrega = ContractProcessHelper.CriaContractLineDelivery(id: 1, salesOrderId: 10);
    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    sut.Update(entrega);

    _contractLineDeliveryRepositoryMock.Verify(r => r.Update(entrega), Times.Once);
  }

  /// <summary>
  /// Running with both true and false means a service that returned a fixed value would fail one of
  /// the two cases.
  /// </summary>
  [TestCase(true)]
  [TestCase(false)]
  public void GetSboDeliveryLines_DeveRetornarOResultadoDoRepositorio_QuandoPedidoForInformado(bool esperado)
  {
    _contractLineDeliveryRepositoryMock
      .Setup(r => r.GetSboDeliveryLines(10))
      .Returns(esperado);

    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    bool resultado = sut.GetSboDeliveryLines(10);

    Assert.That(resultado, Is.EqualTo(esperado));
  }

  [TestCase(true)]
  [TestCase(false)]
  public void GetDeliveriesWithOpenOrders_DeveRetornarOResultadoDoRepositorio_QuandoContratoForInformado(bool esperado)
  {
    _contractLineDeliveryRepositoryMock
      .Setup(r => r.GetDeliveriesWithOpenOrders(1))
      .Returns(esperado);

    DomLineDeliveries.ContractLineDeliveryService sut = CriaSut();

    bool resultado = sut.GetDeliveriesWithOpenOrders(1);

    Assert.That(resultado, Is.EqualTo(esperado));
  }
}
