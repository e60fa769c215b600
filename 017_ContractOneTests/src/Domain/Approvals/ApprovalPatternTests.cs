/*
 * Unit tests for ApprovalPattern covering its default state, its copy constructor, the place
 * predicates derived from PlaceEnum, and the Ranges property. Every test builds its own instance
 * through a constructor or object initializer. No state is shared between tests, so they can run
 * in any order. UseContractType is checked against five PlaceEnum values that return true and one
 * value, Quotation, that returns false. Each Is* helper gets one matching and one non-matching
 * case.
 */
using ContractOne.Domain.Approvals;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

/// <summary>
/// The fixture declares no fields and no SetUp or TearDown, so every test depends only on the
/// objects it creates itself.
/// </summary>
[TestFixture]
public class ApprovalPatternTests
{
    /// <summary>
    /// Records the untouched state a caller gets from the parameterless constructor. Any default
    /// added to the constructor later has to be reflected in these assertions.
    /// </summary>
    [Test]
    public void ConstrutorPadrao_DeveInicializarObjetoSemPropriedadesPreenchidas_QuandoInstanciado()
    {
        // Arrange
        var sut = new ApprovalPattern();

        // Act & Assert
        // Confere se a hidratação via construtor vazio mantém todas as primitivas no estado default sem interferências externas.
        Assert.That(sut.Id, Is.Zero);
        Assert.That(sut.CompanyId, Is.Zero);
        Assert.That(sut.PlaceId, Is.Zero);
        // Passing here requires either that None is the enum's zero value or that the constructor
        // assigns it explicitly.
        Assert.That(sut.PlaceEnum, Is.EqualTo(ApprovalPlaceEnum.None));
        Assert.That(sut.IsAuto, Is.False);
        Assert.That(sut.HasRange, Is.False);
        Assert.That(sut.HasSeq, Is.False);
        Assert.That(sut.HasQuery, Is.False);
        Assert.That(sut.EffectiveDate, Is.EqualTo(default(DateTime)));
        Assert.That(sut.UserName, Is.Null);
        // Ranges starts as null rather than an empty list, so code that reads Ranges on a fresh
        // instance must handle null before iterating.
        Assert.That(sut.Ranges, Is.Null);
    }

    /// <summary>
    /// The source sets CompanyId, PlaceEnum, the four flags, EffectiveDate and UserName. Id,
    /// PlaceId and Ranges are left at their defaults.
    /// </summary>
    [Test]
    public void ConstrutorDeCopia_DeveCopiarTodasAsPropriedadesCorretamente_QuandoObjetoOrigemForValido()
    {
        // Arrange
        var source = new ApprovalPattern
        {
            CompanyId = 10,
            PlaceEnum = ApprovalPlaceEnum.Contract,
            IsAuto = true,
            HasRange = true,
            HasSeq = true,
            EffectiveDate = new DateTime(2026, 8, 20),
            UserName = "TesteUsuario",
            HasQuery = true
        };

        // Act
        var sut = new ApprovalPattern(source);

        // Assert
        // Atesta o clone exato dos dados de cabeçalho do objeto de origem para a instância recém-criada.
        Assert.That(sut.CompanyId, Is.EqualTo(source.CompanyId));
        // PlaceId is never set on the source, so this compares zero with zero.
        Assert.That(sut.PlaceId, Is.EqualTo(source.PlaceId));
        Assert.That(sut.PlaceEnum, Is.EqualTo(source.PlaceEnum));
        Assert.That(sut.IsAuto, Is.EqualTo(source.IsAuto));
        Assert.That(sut.HasRange, Is.EqualTo(source.HasRange));
        Assert.That(sut.HasSeq, Is.EqualTo(source.HasSeq));
        // DateTime equality compares ticks only, so a copy with a different Kind would still pass.
        Assert.That(sut.EffectiveDate, Is.EqualTo(source.EffectiveDate));
        // Strings compare by value, so this passes whether the copy shares the source reference or
        // holds an equal string.
        Assert.That(sut.UserName, Is.EqualTo(source.UserName));
        Assert.That(sut.HasQuery, Is.EqualTo(source.HasQuery));
    }

    #region Testes do Método UseContractType

    /// <summary>
    /// UseContractType returns true for five values: Contract, ContractAdditive, Measurement,
    /// MeasurementDocuments and ContractModification. Adding or removing a place from that set
    /// means adding or removing one of these tests.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarTrue_QuandoPlaceEnumForContrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.UseContractType();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// ContractAdditive is the second member of the true set for UseContractType.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarTrue_QuandoPlaceEnumForAditivo()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.ContractAdditive };

        // Act
        var result = sut.UseContractType();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Measurement is also in the true set, although IsPlaceContract is false for it.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarTrue_QuandoPlaceEnumForMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Measurement };

        // Act
        var result = sut.UseContractType();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// MeasurementDocuments is in the true set separately from Measurement, so both values must
    /// keep returning true.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarTrue_QuandoPlaceEnumForDocumentosMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.MeasurementDocuments };

        // Act
        var result = sut.UseContractType();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// ContractModification is the last of the five values expected to return true.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarTrue_QuandoPlaceEnumForAlteracaoContratual()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.ContractModification };

        // Act
        var result = sut.UseContractType();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Quotation is the single value used for the false outcome.
    /// </summary>
    [Test]
    public void UseContractType_DeveRetornarFalse_QuandoPlaceEnumNaoExigirTipoDeContrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Quotation };

        // Act
        var result = sut.UseContractType();

        // Assert
        // Garante que locais diferentes não carreguem o campo tipo de contrato erroneamente.
        Assert.That(result, Is.False);
    }

    #endregion

    #region Testes dos Métodos Helpers Is*

    /// <summary>
    /// Each helper below compares PlaceEnum with one specific member. Its tests are paired: the
    /// matching value returns true, another value returns false.
    /// </summary>
    [Test]
    public void IsPlaceContract_DeveRetornarTrue_QuandoPlaceEnumForContrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceContract();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Measurement is the non-matching value here. The other negative tests use Contract, which
    /// this helper accepts.
    /// </summary>
    [Test]
    public void IsPlaceContract_DeveRetornarFalse_QuandoPlaceEnumNaoForContrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Measurement };

        // Act
        var result = sut.IsPlaceContract();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// IsPlaceMeasurement matches only Measurement in these tests, not MeasurementDocuments.
    /// </summary>
    [Test]
    public void IsPlaceMeasurement_DeveRetornarTrue_QuandoPlaceEnumForMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Measurement };

        // Act
        var result = sut.IsPlaceMeasurement();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Contract serves as the non-matching value for this helper and for the helpers after it.
    /// </summary>
    [Test]
    public void IsPlaceMeasurement_DeveRetornarFalse_QuandoPlaceEnumNaoForMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceMeasurement();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// IsPlaceContractAdditive is expected true for ContractAdditive.
    /// </summary>
    [Test]
    public void IsPlaceContractAdditive_DeveRetornarTrue_QuandoPlaceEnumForAditivo()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.ContractAdditive };

        // Act
        var result = sut.IsPlaceContractAdditive();

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void IsPlaceContractAdditive_DeveRetornarFalse_QuandoPlaceEnumNaoForAditivo()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceContractAdditive();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Quotation is the one place with a dedicated helper that UseContractType rejects.
    /// </summary>
    [Test]
    public void IsPlaceQuotation_DeveRetornarTrue_QuandoPlaceEnumForCotacao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Quotation };

        // Act
        var result = sut.IsPlaceQuotation();

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void IsPlaceQuotation_DeveRetornarFalse_QuandoPlaceEnumNaoForCotacao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceQuotation();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// MeasurementDocuments has its own helper, distinct from IsPlaceMeasurement.
    /// </summary>
    [Test]
    public void IsPlaceMeasurementDocuments_DeveRetornarTrue_QuandoPlaceEnumForDocumentosMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.MeasurementDocuments };

        // Act
        var result = sut.IsPlaceMeasurementDocuments();

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void IsPlaceMeasurementDocuments_DeveRetornarFalse_QuandoPlaceEnumNaoForDocumentosMedicao()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceMeasurementDocuments();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// IsPlaceContractModification is expected true for ContractModification.
    /// </summary>
    [Test]
    public void IsPlaceContractModification_DeveRetornarTrue_QuandoPlaceEnumForAlteracaoContratual()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.ContractModification };

        // Act
        var result = sut.IsPlaceContractModification();

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void IsPlaceContractModification_DeveRetornarFalse_QuandoPlaceEnumNaoForAlteracaoContratual()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceContractModification();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// The helper is named IsPlaceDisagreement, but the member it checks is DisagreementContract.
    /// </summary>
    [Test]
    public void IsPlaceDisagreement_DeveRetornarTrue_QuandoPlaceEnumForDistrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.DisagreementContract };

        // Act
        var result = sut.IsPlaceDisagreement();

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void IsPlaceDisagreement_DeveRetornarFalse_QuandoPlaceEnumNaoForDistrato()
    {
        // Arrange
        var sut = new ApprovalPattern { PlaceEnum = ApprovalPlaceEnum.Contract };

        // Act
        var result = sut.IsPlaceDisagreement();

        // Assert
        Assert.That(result, Is.False);
    }

    #endregion

    /// <summary>
    /// NUnit compares collections element by element with Is.EqualTo. So this confirms that the
    /// stored list has the same contents, not that the same list instance is kept.
    /// </summary>
    [Test]
    public void GetSetRanges_DeveArmazenarERecuperarListaDeFaixasComSucesso()
    {
        // Arrange
        var sut = new ApprovalPattern();
        // A single range with Id 1 is enough to tell a stored list apart from the null default.
        var ranges = new List<ApprovalPatternRange>
        {
            new ApprovalPatternRange { Id = 1, Description = "Faixa 1" }
        };

        // Act
        sut.Ranges = ranges;

        // Assert
        Assert.That(sut.Ranges, Is.EqualTo(ranges));
    }
}
