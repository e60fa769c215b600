/*
 * Checks ValidateProvisionDates on InstallmentProvisionReleaseParams. Both dates are only required
 * when UseDatesFromProvision is set, and a missing posting date and a missing document date each
 * raise their own exception type. Messages are compared through i18n, so the assertions follow the
 * active translation.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionReleaseParamsTests
{
    /// <summary>
    /// With the flag off, both dates stay unset and validation still passes.
    /// </summary>
    [Test]
    public void ValidateProvisionDates_NaoDeveLancar_QuandoDatasDaProvisaoNaoForemUsadas()
    {
        // Arrange
        var sut = new InstallmentProvisionReleaseParams { UseDatesFromProvision = false };

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidateProvisionDates());
    }

    [Test]
    public void ValidateProvisionDates_NaoDeveLancar_QuandoAmbasAsDatasForemInformadas()
    {
        // Arrange
        var sut = new InstallmentProvisionReleaseParams
        {
            UseDatesFromProvision = true,
            ProvisionDocDate = new DateTime(2026, 2, 1),
            ProvisionTaxDate = new DateTime(2026, 2, 2)
        };

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidateProvisionDates());
    }

    /// <summary>
    /// Only the tax date is given, so the posting date is the one reported missing.
    /// </summary>
    [Test]
    public void ValidateProvisionDates_DeveLancarProvisionDocDateNotInformedException_QuandoDataDeLancamentoNaoForInformada()
    {
        // Arrange
        var sut = new InstallmentProvisionReleaseParams
        {
            UseDatesFromProvision = true,
            ProvisionTaxDate = new DateTime(2026, 2, 2)
        };

        // Act
        var ex = Assert.Throws<ProvisionDocDateNotInformedException>(() => sut.ValidateProvisionDates());

        // Assert
        Assert.That(ex.Message, Is.EqualTo("Data de lançamento não informada".i18n()));
    }

    /// <summary>
    /// Only the posting date is given, so the tax date is reported, with its own exception and
    /// message.
    /// </summary>
    [Test]
    public void ValidateProvisionDates_DeveLancarProvisionTaxDateNotInformedException_QuandoDataDoDocumentoNaoForInformada()
    {
        // Arrange
        var sut = new InstallmentProvisionReleaseParams
        {
            UseDatesFromProvision = true,
            ProvisionDocDate = new DateTime(2026, 2, 1)
        };

        // Act
        var ex = Assert.Throws<ProvisionTaxDateNotInformedException>(() => sut.ValidateProvisionDates());

        // Assert
        Assert.That(ex.Message, Is.EqualTo("Data do documento não informada".i18n()));
    }
}
