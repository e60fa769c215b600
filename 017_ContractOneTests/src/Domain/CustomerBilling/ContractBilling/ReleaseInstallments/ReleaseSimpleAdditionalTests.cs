/*
 * Runs the simple release path's AllowBilling over five scenarios that share one fixture built
 * inline per test. The fixture gives contract 7 a step-two order list with one order, a closed
 * installment, a measurement waiting for release, and savers that return an empty result. The
 * scenario picks the classification flag, the contract kind, the measured value and whether the DI
 * API save throws. On success the test expects no error entries, one DI API save and one Billed
 * history entry. On failure it expects the exception to surface and no history entry.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseSimpleAdditionalTests
{
    /// <summary>
    /// Each value names which inputs differ from the baseline built in the test; the ternaries and
    /// pattern below hold the mapping.
    /// </summary>
    public enum CenarioLiberacao
    {
        CriarPedido,
        ClassificacaoSemPedido,
        InformativoSemValor,
        SemRateioEfetivo,
        FalhaNoEnvio
    }

    /// <summary>
    /// The measured value is 10 for most scenarios and 0 for InformativoSemValor, which also flips
    /// the NewListStepTwo argument.
    /// </summary>
    private const decimal ValorMedido = 10m;

    private const decimal ValorMedidoZerado = 0m;

    private const int ContratoId = 7;
    /// <summary>
    /// These values are assigned to the filter index fields of the step-two order representative
    /// and its single order.
    /// </summary>
    private const int IndicePrimeiroElemento = 0;
    private const int LinhaContratoId = 2;
    private const int ParcelaId = 11;
    private const int QuantidadeUnitaria = 1;
    private const int RateioId = 55;

    [TestCase(CenarioLiberacao.CriarPedido)]
    [TestCase(CenarioLiberacao.ClassificacaoSemPedido)]
    [TestCase(CenarioLiberacao.InformativoSemValor)]
    [TestCase(CenarioLiberacao.SemRateioEfetivo)]
    [TestCase(CenarioLiberacao.FalhaNoEnvio)]
    public async Task AllowBilling_DeveRespeitarCriacaoDePedidoEHistorico_QuandoLinhaForProcessada(CenarioLiberacao cenario)
    {
        var mocks = new ReleaseServiceMocks();
        // The flag is true only for ClassificacaoSemPedido, InformativoSemValor and FalhaNoEnvio.
        // For example, CriarPedido and SemRateioEfetivo both get false.
        var allowClassification = new ClassificationAllowFutureDeliveyInvoiceDTO
        {
            AllowsAnticipatedInvoicing = cenario is not CenarioLiberacao.CriarPedido and not CenarioLiberacao.SemRateioEfetivo
        };

        // The kind is SemPedido only in the ClassificacaoSemPedido scenario and Contract in every
        // other one.
        var contract = new Contract
        {
            Id = ContratoId,
            ContractStatusEnum = ContractStatusEnum.Active,
            Kind = cenario == CenarioLiberacao.ClassificacaoSemPedido
                ? ContractKindEnum.SemPedido
                : ContractKindEnum.Contract
        };

        var measurement = new Measurement
        {
            Id = 3,
            Lines =
            [
                new MeasurementLine
                {
                    // This is the only measurement line; its value is 0 for InformativoSemValor
                    // and 10 otherwise.
                    Id = 4,
                    Value = cenario == CenarioLiberacao.InformativoSemValor
                        ? ValorMedidoZerado
                        : ValorMedido
                }
            ]
        };
        measurement.SetWaitingRelease();

        var setting = new Setting();
        var installment = new Installment
        {
            Id = ParcelaId,
            Contract = contract
        };
        installment.SetClose();

        ReleaseCreationContext? saved = null;
        // The setup matches only when the argument equals whether the scenario is
        // InformativoSemValor. The dictionary key is the contract id as a string, 7 becoming "7",
        // and holds one order of quantity 1.
        mocks.Get<IBillingInstallmentTools>()
            .Setup(s => s.NewListStepTwo(cenario == CenarioLiberacao.InformativoSemValor))
            .Returns(new Dictionary<string, BillingProcessOrderRepresentative>
            {
                [ContratoId.ToString()] = new()
                {
                    IndexContractFilterSelect = IndicePrimeiroElemento,
                    Orders =
                    [
                        new BillingProcessOrder()
                        {
                            Quantity = QuantidadeUnitaria,
                            IndexContractLineFilterSelect = LinhaContratoId
                        }
                    ]
                }
            });

        // StartTrans hands back a separate mock, so the service has a non-null transaction to work
        // on.
        mocks.Get<ITransactionControl>()
            .Setup(s => s.StartTrans())
            .Returns(new Mock<ITransactionControl>().Object);

        mocks.Get<ISettingService>()
            .Setup(s => s.Get())
            .Returns(setting);

        mocks.Get<IServerDate>()
            .Setup(s => s.GetServerDate())
            .Returns(new DateTime(2026, 1, 1));

        mocks.Get<IBillingCalcParamsBuilder>()
            .Setup(s => s.SetServerDate(It.IsAny<DateTime>()))
            .Returns(mocks.Get<IBillingCalcParamsBuilder>().Object);

        // Apportionment 55 belongs to contract 7; no installment or measurement id is set on it.
        mocks.Get<IMeasurementApportionmentService>()
            .Setup(s => s.Get(RateioId))
            .Returns(new MeasurementApportionment { Id = RateioId, ContractId = ContratoId });

        // The measurement is looked up by its own id 3, which matches the Id set above.
        mocks.Get<IMeasurementService>()
            .Setup(s => s.Get(measurement.Id))
            .Returns(measurement);

        mocks.Get<IContractService>()
            .Setup(s => s.Get(ContratoId))
            .Returns(contract);

        mocks.Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetClassificationAllowFutureDeliveyInvoiceDTO(It.IsAny<Contract>()))
            .Returns(allowClassification);

        mocks.Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetCompanySourceCredentialDto(It.IsAny<int>()))
            .Returns(new CompanySourceCredentialDto());

        mocks.Get<IInstallmentService>()
            .Setup(s => s.Get(ParcelaId))
            .Returns(installment);

        var document = new Mock<IMarketingDocument>().Object;
        // A document is returned only for this exact installment instance, which points back to
        // the same contract.
        mocks.Get<IReleaseOrderSimpleService>()
            .Setup(s => s.CreateMarketingDocument(It.IsAny<IReleaseOrderParams>(), installment))
            .Returns(document);

        var authorizationResult = new ProcessAuthorizationAlternativeReturn();
        // It.IsAny is used for the apportionment because the service passes whatever instance it
        // loaded, not one created by the test.
        mocks.Get<IReleaseOrderDiApiService>()
            .Setup(s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                It.IsAny<MeasurementApportionment>()))
            .Returns(authorizationResult);
        mocks.Get<IReleaseOrderSlService>()
            .Setup(s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                It.IsAny<MeasurementApportionment>(),
                It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>()))
            .ReturnsAsync(authorizationResult);

        // The later Setup for the same call takes over, and its callback throws, so the save
        // raises instead of returning the result.
        if (cenario == CenarioLiberacao.FalhaNoEnvio)
        {
            mocks.Get<IReleaseOrderDiApiService>()
                .Setup(s => s.SaveDocumentAndUpdateMeasurementApportionment(
                    It.IsAny<IMarketingDocument>(),
                    It.IsAny<PayloadStorageConfig>(),
                    It.IsAny<MeasurementApportionment>()))
                .Callback(() => throw new InvalidOperationException("falha de envio"));
        }

        var service = mocks.CreateReleaseInstallmentSimpleService();
        ContractOneResultResponse result;

        if (cenario == CenarioLiberacao.FalhaNoEnvio)
        {
            // The exception from the save must reach the caller unchanged, which the message check
            // confirms.
            var exception = Assert.ThrowsAsync<InvalidOperationException>(
                async () => await service.AllowBilling(null, [ContratoId], QuantidadeUnitaria));

            Assert.That(exception!.Message, Is.EqualTo("falha de envio"));
            // The repository status check is only expected when EnvioDocumentoCascata is set on
            // the shared Setting instance.
            if (setting.EnvioDocumentoCascata)
            {
                mocks.Get<IBillingInstallmentEntityRepository>()
                    .Verify(s => s.VerifyIfContractStatusIsValid(ContratoId), Times.Once);
            }
            // After a failed save, no contract history of any kind may be written.
            mocks.Get<IContractHistoryService>().Verify(
                s => s.Create(It.IsAny<Contract>(), It.IsAny<ContractHistoryStatus>(), It.IsAny<int>(), It.IsAny<bool>()),
                Times.Never);
            return;
        }

        // Every scenario other than FalhaNoEnvio must finish with no error entries.
        result = await service.AllowBilling(null, [ContratoId], QuantidadeUnitaria);

        Assert.That(result.result, Is.Empty);
        mocks.Get<IReleaseOrderDiApiService>().Verify(
            s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                It.IsAny<MeasurementApportionment>()),
            Times.Once);
        if (setting.EnvioDocumentoCascata)
        {
            mocks.Get<IBillingInstallmentEntityRepository>()
                .Verify(s => s.VerifyIfContractStatusIsValid(ContratoId), Times.Once);
        }
        // History must be written once for the same contract instance, with the Billed status and
        // false as the last argument.
        mocks.Get<IContractHistoryService>().Verify(
            s => s.Create(contract, ContractHistoryStatus.Billed, It.IsAny<int>(), false),
            Times.Once);
        mocks.Get<IReleaseOrderDiApiService>().Verify(
            s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                It.IsAny<MeasurementApportionment>()),
            Times.Once);
        Assert.That(saved, Is.Not.Null);
    }
}
