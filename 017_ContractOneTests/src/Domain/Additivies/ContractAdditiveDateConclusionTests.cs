/*
 * Treats ContractAdditiveDateConclusion as a plain property holder. One test checks that values
 * set in an object initializer read back unchanged. The other checks that a new instance starts
 * with zero ids and default DateTime values. Assert.Multiple reports every failed assertion in the
 * block together instead of stopping at the first.
 */
using ContractOne.Domain.Additivies;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveDateConclusionTests
{
    [Test]
    public void
        ContractAdditiveDateConclusion_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Each of the four dates is different, so if two date properties were swapped or shared a
        // backing field, an assertion would fail.
        var dataNova = new DateTime(2026, 6, 30);
        var dataAntiga = new DateTime(2026, 1, 31);
        var dataFimAntiga = new DateTime(2026, 2, 28);
        var dataFimNova = new DateTime(2026, 7, 31);

        // Id and ContractAdditiveId get different numbers, 1 and 2, for the same reason, so mixing
        // up the two ids is caught.
        var sut = new ContractAdditiveDateConclusion
        {
            Id = 1,
            ContractAdditiveId = 2,
            NewDate = dataNova,
            OldDate = dataAntiga,
            OldDateEnd = dataFimAntiga,
            NewDateEnd = dataFimNova
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractAdditiveId, Is.EqualTo(2));
            Assert.That(sut.NewDate, Is.EqualTo(dataNova));
            Assert.That(sut.OldDate, Is.EqualTo(dataAntiga));
            Assert.That(sut.OldDateEnd, Is.EqualTo(dataFimAntiga));
            Assert.That(sut.NewDateEnd, Is.EqualTo(dataFimNova));
        });
    }

    [Test]
    public void
        ContractAdditiveDateConclusion_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        var sut = new ContractAdditiveDateConclusion();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractAdditiveId, Is.Zero);
            // Comparing with default(DateTime), which is DateTime.MinValue, means each date
            // property must start at that value rather than at a current time or some other
            // preset.
            Assert.That(sut.NewDate, Is.EqualTo(default(DateTime)));
            Assert.That(sut.OldDate, Is.EqualTo(default(DateTime)));
            Assert.That(sut.OldDateEnd, Is.EqualTo(default(DateTime)));
            Assert.That(sut.NewDateEnd, Is.EqualTo(default(DateTime)));
        });
    }
}
