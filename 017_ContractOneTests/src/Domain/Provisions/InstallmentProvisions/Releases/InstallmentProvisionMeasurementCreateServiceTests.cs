/*
 * Covers how the measurement create service chooses the business partner written onto a new
 * measurement. A helper builds one release context holding a contract, the date range, two
 * provisions and their installments. Two flags decide whether the contract allows a partner change
 * and whether the release goes through a representative. The tests cover three cases: the
 * representative's partner is used when both flags are set and a representative exists, the
 * contract's partner is kept when the lookup returns null, and the lookup is skipped when the
 * contract forbids the change.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;
using ContractRepresentative = ContractOne.Domain.Contracts.ContractRepresentatives.ContractRepresentative;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionMeasurementCreateServiceTests
{
    /// <summary>
    /// Fixed server time, so nothing in the built measurement depends on the real clock.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 2, 20, 9, 0, 0);

    private const int ContratoId = 8;
    private const string Usuario = "manager";

    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IMeasurementService> _measurementServiceMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IMeasurementLineService> _measurementLineServiceMock;
    private Mock<IContractRepresentativeService> _contractRepresentativeServiceMock;

    private InstallmentProvisionMeasurementCreateService _sut;

    /// <summary>
    /// Both flags default to false, so a bare call gives a contract that forbids partner changes
    /// and a release that does not go through a representative.
    /// </summary>
    private static InstallmentProvisionReleaseContext CriaContexto(
        bool permiteTrocarParceiro = false,
        bool viaRepresentante = false)
    {
        // The contract's CardCode "F0001" and CardName "Fornecedor" are the values the tests
        // expect whenever the representative is not applied.
        return new InstallmentProvisionReleaseContext
        {
            Contract = new Contract
            {
                Id = ContratoId,
                CardCode = "F0001",
                CardName = "Fornecedor",
                AllowChangePartner = permiteTrocarParceiro,
                RmvCalculationTypeId = 2
            },
            Setting = new Setting(),
            ServerDate = DataServidor,
            Comments = "Medição gerada automaticamente para provisão",
            InstallmentId = 11,
            ReleaseParams = new InstallmentProvisionReleaseParams
            {
                StartDate = new DateTime(2026, 2, 1),
                EndDate = new DateTime(2026, 2, 28),
                ReleaseViaRepresentative = viaRepresentante
            },
            Provisions =
            [
                new InstallmentProvisionDto
                {
                    Id = 11,
                    ContractLineId = 21,
                    DueDate = new DateTime(2026, 2, 15)
                },
                new InstallmentProvisionDto
                {
                    Id = 12,
                    ContractLineId = 22,
                    DueDate = new DateTime(2026, 2, 10)
                }
            ],
            Installments =
            [
                new Installment { Id = 11, ContractLineId = 21, DocTotal = 150.1234567m },
                new Installment { Id = 12, ContractLineId = 22, DocTotal = 50m }
            ]
        };
    }

    /// <summary>
    /// Needs all three conditions together: the contract allows the change, the release goes via a
    /// representative, and a representative exists for contract 8.
    /// </summary>
    [Test]
    public void CreateMeasurement_DeveUsarParceiroDoRepresentante_QuandoContratoPermitirTrocaELiberacaoForViaRepresentante()
    {
        var contexto = CriaContexto(permiteTrocarParceiro: true, viaRepresentante: true);
        _contractRepresentativeServiceMock.Setup(s => s.GetByContractId(ContratoId)).Returns(new ContractRepresentative
        {
            CardCode = "F0099",
            CardName = "Representante"
        });

        var result = _sut.CreateMeasurement(contexto);

        Assert.That(result.CardCode, Is.EqualTo("F0099"));
        Assert.That(result.CardName, Is.EqualTo("Representante"));
    }

    [Test]
    public void CreateMeasurement_DeveManterParceiroDoContrato_QuandoContratoNaoTiverRepresentante()
    {
        var contexto = CriaContexto(permiteTrocarParceiro: true, viaRepresentante: true);
        // The lookup returns null even though both flags are set, so the contract's own partner
        // has to survive.
        _contractRepresentativeServiceMock.Setup(s => s.GetByContractId(ContratoId)).Returns((ContractRepresentative)null);

        var result = _sut.CreateMeasurement(contexto);

        Assert.That(result.CardCode, Is.EqualTo("F0001"));
        Assert.That(result.CardName, Is.EqualTo("Fornecedor"));
    }

    [Test]
    public void CreateMeasurement_DeveIgnorarRepresentante_QuandoContratoNaoPermitirTrocaDeParceiro()
    {
        // No setup is made on the representative mock here; the Never check below shows that the
        // flag on the contract alone stops the lookup.
        var contexto = CriaContexto(permiteTrocarParceiro: false, viaRepresentante: true);

        var result = _sut.CreateMeasurement(contexto);

        Assert.That(result.CardCode, Is.EqualTo("F0001"));
        // It.IsAny covers every id, so the lookup must not run for any contract, not only for 8.
        _contractRepresentativeServiceMock.Verify(s => s.GetByContractId(It.IsAny<int>()), Times.Never);
    }
}
