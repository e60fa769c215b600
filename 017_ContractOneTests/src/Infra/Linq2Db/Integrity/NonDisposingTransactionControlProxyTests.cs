/*
 * Tests that NonDisposingTransactionControlProxy forwards StartTrans, Complete and RollBack to the
 * wrapped ITransactionControl, while its own Dispose does not reach the wrapped instance. The
 * mock's StartTrans returns the mock itself, so disposing that result releases the real instance.
 * This leaves the caller who received a transaction from StartTrans in charge of ending it. Setup
 * builds a new mock before each test, so Verify counts never carry over.
 */
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Integrity;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Infra.Linq2Db.Integrity;

[TestFixture]
public class NonDisposingTransactionControlProxyTests
{
    private Mock<ITransactionControl> _innerMock = null!;

    [SetUp]
    public void Setup()
    {
        _innerMock = new Mock<ITransactionControl>();
    }

    private NonDisposingTransactionControlProxy CriaSut()
    {
        return new NonDisposingTransactionControlProxy(_innerMock.Object);
    }

    [Test]
    public void Dispose_NaoDeveChamarDisposeDaInstanciaReal_QuandoProxyForDescartado()
    {
        var sut = CriaSut();

        sut.Dispose();

        _innerMock.Verify(t => t.Dispose(), Times.Never);
    }

    [Test]
    public void StartTrans_DeveRetornarInstanciaReal_QuandoChamadoAtravesDoProxy()
    {
        // StartTrans returns the mock itself, so the test can check that the proxy hands back the
        // inner object and not another wrapper.
        _innerMock.Setup(t => t.StartTrans()).Returns(_innerMock.Object);
        var sut = CriaSut();

        var result = sut.StartTrans();

        Assert.That(result, Is.SameAs(_innerMock.Object));
        _innerMock.Verify(t => t.StartTrans(), Times.Once);
    }

    [Test]
    public void Dispose_DeveChamarDisposeDaInstanciaReal_QuandoChamadoNoRetornoDeStartTrans()
    {
        _innerMock.Setup(t => t.StartTrans()).Returns(_innerMock.Object);
        var sut = CriaSut();

        // The using block disposes what StartTrans returned, which is the inner mock, so its
        // Dispose runs exactly once.
        using (sut.StartTrans())
        {
        }

        _innerMock.Verify(t => t.Dispose(), Times.Once);
    }

    [Test]
    public void Complete_DeveDelegarParaInstanciaReal_QuandoChamadoAtravesDoProxy()
    {
        var sut = CriaSut();

        sut.Complete();

        _innerMock.Verify(t => t.Complete(), Times.Once);
    }

    [Test]
    public void RollBack_DeveDelegarParaInstanciaReal_QuandoChamadoAtravesDoProxy()
    {
        var sut = CriaSut();

        sut.RollBack();

        _innerMock.Verify(t => t.RollBack(), Times.Once);
    }
}
