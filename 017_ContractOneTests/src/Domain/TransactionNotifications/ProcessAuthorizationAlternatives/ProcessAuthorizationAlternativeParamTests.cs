/*
 * Checks that ProcessAuthorizationAlternativeParam acts as a plain data carrier. A fresh instance
 * holds null and zeros, and values set in an initializer read back unchanged. The type implements
 * IProcessAuthorizationAlternativeParam. Its nested FieldsName constants equal the property names,
 * so code that refers to fields by these strings stays in step with the properties.
 */
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;

[TestFixture]
public class ProcessAuthorizationAlternativeParamTests
{
    [Test]
    public void Construtor_DeveManterValoresPadrao_QuandoNaoInicializado()
    {
        var sut = new ProcessAuthorizationAlternativeParam();

        // Assert.Multiple reports every failing property in one run instead of stopping at the
        // first.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Remarks, Is.Null);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.MeansumentId, Is.Zero);
            Assert.That(sut.InstallmentId, Is.Zero);
            Assert.That(sut.DownPaymentId, Is.Zero);
        });
    }

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // The distinct values 1 to 4 make any mix-up between the id properties show up as a
        // failure.
        var sut = new ProcessAuthorizationAlternativeParam
        {
            Remarks = "obs",
            ContractId = 1,
            MeansumentId = 2,
            InstallmentId = 3,
            DownPaymentId = 4
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Remarks, Is.EqualTo("obs"));
            Assert.That(sut.ContractId, Is.EqualTo(1));
            Assert.That(sut.MeansumentId, Is.EqualTo(2));
            Assert.That(sut.InstallmentId, Is.EqualTo(3));
            Assert.That(sut.DownPaymentId, Is.EqualTo(4));
        });
    }

    [Test]
    public void Construtor_DeveImplementarContratoDaInterface_QuandoInstanciado()
    {
        var sut = new ProcessAuthorizationAlternativeParam();

        Assert.That(sut, Is.InstanceOf<IProcessAuthorizationAlternativeParam>());
    }

    [Test]
    public void FieldsName_DeveExporNomesDosCampos_QuandoLidos()
    {
        // Only the four id constants are compared, in this order, against the literal property
        // names.
        string[] result =
        {
            ProcessAuthorizationAlternativeParam.FieldsName.ContractId,
            ProcessAuthorizationAlternativeParam.FieldsName.MeansumentId,
            ProcessAuthorizationAlternativeParam.FieldsName.InstallmentId,
            ProcessAuthorizationAlternativeParam.FieldsName.DownPaymentId
        };

        Assert.That(result, Is.EqualTo(new[]
        {
            "ContractId",
            "MeansumentId",
            "InstallmentId",
            "DownPaymentId"
        }));
    }
}
