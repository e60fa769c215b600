/*
 * Checks that DocumentToAllowDto's four release-type predicates each answer true for exactly one
 * ReleaseInstallmentTypeEnum value. The parameterized tests build a dto through the shared helper
 * with a given type and the code "C001", then run one predicate against each of the four listed
 * values. The later tests build one dto per type and assert all four predicates together, so a dto
 * matching two types fails. The helper is created once in the constructor and reused by every
 * test, because NUnit by default runs all tests of a fixture on one instance.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class DocumentToAllowDtoTests
{
    /// <summary>
    /// Assigned once in the constructor rather than in a SetUp method, so any state the helper kept
    /// between calls would carry over from one test into the next.
    /// </summary>
    private readonly ReleaseInstallments.Helpers.DocumentToAllowDtoHelper _helper;

    public DocumentToAllowDtoTests()
    {
        _helper = new ReleaseInstallments.Helpers.DocumentToAllowDtoHelper();
    }
    
    /// <summary>
    /// Each row pairs a type with the expected answer of IsReleaseInstallmentTypeNone, so only the
    /// None row expects true; for example, the Grouped row builds a Grouped dto whose None
    /// predicate must return false.
    /// </summary>
    [Test]
    [TestCase(ReleaseInstallmentTypeEnum.None, true)]
    [TestCase(ReleaseInstallmentTypeEnum.Simple, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Grouped, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Partial, false)]
    public void DeveRetornarResultadoCorretoParaIsReleaseInstallmentTypeNone(ReleaseInstallmentTypeEnum tipo, bool esperado)
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarValido(tipo, "C001");

        // act e assert
        Assert.That(dto.IsReleaseInstallmentTypeNone(), Is.EqualTo(esperado));
    }

    // =========================================================================
    // IsReleaseInstallmentTypeSimple
    // =========================================================================

    [Test]
    [TestCase(ReleaseInstallmentTypeEnum.Simple, true)]
    [TestCase(ReleaseInstallmentTypeEnum.None, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Grouped, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Partial, false)]
    public void DeveRetornarResultadoCorretoParaIsReleaseInstallmentTypeSimple(ReleaseInstallmentTypeEnum tipo, bool esperado)
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarValido(tipo, "C001");

        // act e assert
        Assert.That(dto.IsReleaseInstallmentTypeSimple(), Is.EqualTo(esperado));
    }

    // =========================================================================
    // IsReleaseInstallmentTypeGrouped
    // =========================================================================

    [Test]
    [TestCase(ReleaseInstallmentTypeEnum.Grouped, true)]
    [TestCase(ReleaseInstallmentTypeEnum.None, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Simple, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Partial, false)]
    public void DeveRetornarResultadoCorretoParaIsReleaseInstallmentTypeGrouped(ReleaseInstallmentTypeEnum tipo, bool esperado)
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarValido(tipo, "C001");

        // act e assert
        Assert.That(dto.IsReleaseInstallmentTypeGrouped(), Is.EqualTo(esperado));
    }

    // =========================================================================
    // IsReleaseInstallmentTypePartial
    // =========================================================================

    [Test]
    [TestCase(ReleaseInstallmentTypeEnum.Partial, true)]
    [TestCase(ReleaseInstallmentTypeEnum.None, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Simple, false)]
    [TestCase(ReleaseInstallmentTypeEnum.Grouped, false)]
    public void DeveRetornarResultadoCorretoParaIsReleaseInstallmentTypePartial(ReleaseInstallmentTypeEnum tipo, bool esperado)
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarValido(tipo, "C001");

        // act e assert
        Assert.That(dto.IsReleaseInstallmentTypePartial(), Is.EqualTo(esperado));
    }

    /// <summary>
    /// This test sets only ReleaseInstallmentTypeEnum through an object initializer and leaves
    /// every other member at its default, so the None predicates are checked without any helper
    /// setup.
    /// </summary>
    [Test]
    public void ApenasUmMetodoDeveRetornarVerdadeiroParaTipoNone()
    {
        // arrange — None não muda comportamento, usa campo direto (None)
        var dto = new DocumentToAllowDto { ReleaseInstallmentTypeEnum = ReleaseInstallmentTypeEnum.None };

        // act e assert
        Assert.Multiple(() =>
        {
            // Assert.Multiple runs all four checks and reports every failure together, so a dto
            // that answers true to two predicates shows both mismatches in a single run.
            Assert.That(dto.IsReleaseInstallmentTypeNone(), Is.True);
            Assert.That(dto.IsReleaseInstallmentTypeSimple(), Is.False);
            Assert.That(dto.IsReleaseInstallmentTypeGrouped(), Is.False);
            Assert.That(dto.IsReleaseInstallmentTypePartial(), Is.False);
        });
    }
    
    /// <summary>
    /// The Simple, Grouped and Partial cases use dedicated helper factories instead of
    /// CriaDocumentoParaLiberarValido, so these tests also check that each factory yields a dto of
    /// the type asserted as true below.
    /// </summary>
    [Test]
    public void ApenasUmMetodoDeveRetornarVerdadeiroParaTipoSimple()
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarSimples("C001");

        // act e assert
        Assert.Multiple(() =>
                                {
                                    Assert.That(dto.IsReleaseInstallmentTypeSimple(), Is.True);
                                    Assert.That(dto.IsReleaseInstallmentTypeNone(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypeGrouped(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypePartial(), Is.False);
                                });
    }
    
    [Test]
    public void ApenasUmMetodoDeveRetornarVerdadeiroParaTipoGrouped()
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarAgrupado("C001");

        // act e assert
        Assert.Multiple(() =>
                                {
                                    Assert.That(dto.IsReleaseInstallmentTypeGrouped(), Is.True);
                                    Assert.That(dto.IsReleaseInstallmentTypeNone(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypeSimple(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypePartial(), Is.False);
                                });
    }
    
    /// <summary>
    /// CriaDocumentoParaLiberarParcial takes no code argument, unlike the Simple and Grouped
    /// factories, which both receive "C001".
    /// </summary>
    [Test]
    public void ApenasUmMetodoDeveRetornarVerdadeiroParaTipoPartial()
    {
        // arrange
        var dto = _helper.CriaDocumentoParaLiberarParcial();

        // act e assert
        Assert.Multiple(() =>
                                {
                                    Assert.That(dto.IsReleaseInstallmentTypePartial(), Is.True);
                                    Assert.That(dto.IsReleaseInstallmentTypeNone(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypeSimple(), Is.False);
                                    Assert.That(dto.IsReleaseInstallmentTypeGrouped(), Is.False);
                                });
    }
}
