/*
 * Tests the release-installment process service with NUnit. Each test builds a fresh
 * ReleaseServiceMocks, takes the service under test from it and stubs only the collaborators its
 * scenario touches. It then calls SaveDocumentsAndUpdateMeasurementApportionments or Bill and
 * checks the returned NextAction, the description text, the context's retry counter, or which
 * mocked integration strategy received the update. Every SaveDocumentRequestDto here carries the
 * contract id, a one-document list, two null callbacks, an optional apportionment and a config
 * object. The ReleaseCreationContext passed beside the request is mutable, so the first test reads
 * RetryCount back from it after the call.
 */
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Exceptions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

/// <summary>
/// Each test creates its own mocks and service instance, so no setup or recorded call carries over
/// from one test or test case to the next.
/// </summary>
[TestFixture]
/// <summary>
/// Testes adicionais para refinamento.
/// </summary>
public class ReleaseProcessAdditionalTests
{
    // Constantes para os testes.
    private const int ContratoId = 41;
    /// <summary>
    /// Id of a document that the scenarios treat as created: it is the DocEntry in the integration
    /// and billing tests, and appears as text in the retry list of the first test.
    /// </summary>
    private const int DocumentoCriadoId = 71;
    /// <summary>
    /// DocEntry given to the document in the not-found scenario, chosen to differ from every entry
    /// in that test's RetryAfterLog list.
    /// </summary>
    private const int DocumentoNaoEncontradoId = 72;
    private const int ListaVazia = 0;
    private const int IndiceInicial = 0;
    /// <summary>
    /// Expected RetryCount after exactly one retry: the context starts at 0, so one increment gives
    /// 1.
    /// </summary>
    private const int QuantidadeTentativasComRepeticao = 1;
    private const int MedicaoId = 33;
    private const int QuantidadeLinhas = 2;
    private const int QuantidadeUnitaria = 1;
    private const int RateioId = 12;
    private const int RateioPersistidoId = 52;

    /// <summary>
    /// Runs the not-found scenario twice, with EnableRetryAfterLog off and on, and each run expects
    /// a different NextAction.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    /// <summary>
    /// Deve controlar nova tentativa quando documento nao for encontrado.
    /// </summary>
    public async Task SaveDocumentsAndUpdateMeasurementApportionments_DeveControlarNovaTentativa_QuandoDocumentoNaoForEncontrado(
        bool exhausted)
    {
        // Cenario.
        var mocks = new ReleaseServiceMocks();
        // No collaborator is stubbed here, so the outcome depends only on the context, the
        // document and the ServiceLayerConfig passed in.
        var sut = mocks.CreateReleaseInstallmentProcessService();

        // RetryCount starts at 0 so that the non-exhausted case can check that the service raised
        // it to exactly 1.
        var context = new ReleaseCreationContext
        {
            MeasurementId = MedicaoId,
            RetryCount = 0
        };

        // The flag under test is EnableRetryAfterLog, which is set from the exhausted parameter.
        // Neither RetryAfterLog entry equals 72, the DocEntry of the document sent below.
        var config = new ServiceLayerConfig
        {
            EnableRetryAfterLog = exhausted,
            RetryAfterLog =
            [
                new RetryAfterLog { Document = "Documento Inexistente" },
                new RetryAfterLog { Document = DocumentoCriadoId.ToString() }
            ]
        };

        // DocEntry 72 does not appear in the retry list, which is what makes this the
        // document-not-found case.
        var document = new MarketingDocument { DocEntry = DocumentoNaoEncontradoId };

        // Acao.
        var response = await sut.SaveDocumentsAndUpdateMeasurementApportionments(
            context,
            new SaveDocumentRequestDto(
                ContratoId,
                [document],
                (Action<CompanySourceCredentialDto, ReleaseCreationContext>)null,
                (Func<CompanySourceCredentialDto, ReleaseCreationContext, Task<ProcessAuthorizationAlternativeReturn>>)null,
                null,
                config));

        // Validacoes.
        Assert.Multiple(() =>
        {
            // Assert.Multiple reports all failed checks of whichever branch runs, instead of
            // stopping at the first one.
            if (exhausted)
            {
                // With EnableRetryAfterLog true, the service is expected to give up and approve,
                // and its description must mention documents that were not found.
                Assert.That(response.NextAction, Is.EqualTo(ProcessAuthorizationNextActionEnum.Approve),
                    "NextAction deveria ser Approve quando as tentativas se esgotam.");
                Assert.That(response.Description,
                    Does.Contain("Documentos não encontrados").IgnoreCase,
                    "A descricao deveria informar que documentos nao foram encontrados.");
            }
            else
            {
                // With EnableRetryAfterLog false, the service is expected to ask for a retry and
                // to record it on the context it received.
                Assert.That(response.NextAction, Is.EqualTo(ProcessAuthorizationNextActionEnum.RetryProcess),
                    "NextAction deveria ser RetryProcess quando ainda houver tentativas.");
                // The service must have mutated the caller's context, because the counter is read
                // from the same object that was passed in.
                Assert.That(context.RetryCount, Is.EqualTo(QuantidadeTentativasComRepeticao),
                    "O contador de tentativas deveria ser incrementado em 1.");
                // The matching is case-insensitive, so only the wording and accents of the
                // reprocessing message matter.
                Assert.That(response.Description,
                    Does.Contain("Reprocessando processo de lançamento de medição!").IgnoreCase,
                    "A descricao deveria informar que esta reprocessando.");
            }
        });
    }

    /// <summary>
    /// The four cases cover both integration methods (Service Layer or not) crossed with the
    /// pending-task flag from PayloadStorageConfig.
    /// </summary>
    [TestCase(false, false)]
    [TestCase(false, true)]
    [TestCase(true, false)]
    [TestCase(true, true)]
    public async Task SaveDocumentsAndUpdateMeasurementApportionments_DeveSalvarNaIntegracaoSelecionada_QuandoHouverDocumento(
        bool useServiceLayer,
        bool pending)
    {
        // Cenario.
        var mocks = new ReleaseServiceMocks();
        // The service is created before the stubs below. Moq setups added to a mock after its
        // object exists still apply to calls made later.
        var sut = mocks.CreateReleaseInstallmentProcessService();

        var document = new MarketingDocument { DocEntry = DocumentoCriadoId };
        var apportionment = new MeasurementApportionment { Id = RateioId };
        // EnablePendingTask is nullable, so every later "?? false" turns a missing value into
        // false. Here it is always set, so the expression equals pending.
        var config = new PayloadStorageConfig { EnablePendingTask = pending };
        // NextAction None is the stubbed reply of the strategy update, and the final assertion
        // expects the service to pass it through unchanged.
        var response = new ProcessAuthorizationAlternativeReturn
        {
            NextAction = ProcessAuthorizationNextActionEnum.None
        };
        // This fresh Measurement, not the one returned by the validation stub, decides which
        // strategy mock receives the update setup below.
        var result = new Measurement();

        mocks.MeasurementManagementServiceMock
            .Setup(x => x.PayloadStorageConfigAsync())
            .ReturnsAsync(config);

        // The credential chooses the integration path. One variant sets B1Config with
        // UseServiceLayer true and no CtwConfig. The other sets CtwConfig and CtwIntItemsConfig
        // with no B1Config.
        mocks.IntegrationStrategyMock
            .Setup(x => x
                .GetCompanyIntegrationMethodAsync())
            .ReturnsAsync(useServiceLayer
                ? new CompanySourceCredentialDto
                {
                    CtwConfig = null,
                    B1Config = new ServiceLayerConfig
                    {
                        UseServiceLayer = true,
                        UseCommunicationClient = true
                    }
                }
                : new CompanySourceCredentialDto
                {
                    B1Config = null,
                    CtwConfig = new CtwConfig
                    {
                        EntityUrl = "http://teste",
                        WsdlReports = new WsdlReport
                        {
                            Url = "http://teste",
                            Credentials = "credentials"
                        }
                    },
                    CtwIntItemsConfig = new CtwConfig
                    {
                        EntityUrl = "http://teste",
                        WsdlReports = new WsdlReport
                        {
                            Url = "http://teste",
                            Credentials = "credentials"
                        }
                    }
                });
        // The literal 41 is the same value as ContratoId, so this stub matches a validation call
        // made with the contract id.
        mocks.ReleaseInstallmentValidationServiceMock
            .Setup(x => x.ValidateInstallmentProcessDefinedMainStatusAsync(
                41))
            .ReturnsAsync(
           new Measurement
           {
               IntegrationTeamId = IntegrationTeamEnum.SalesOrders
           });
        // Only one of the two strategy mocks gets a setup. Both setups expect the same
        // apportionment, contract id, single-entry DocEntry list and pending flag.
        if (result.IntegrationTeamId == IntegrationTeamEnum.SalesOrders)
        {
            mocks.SalesOrdersMeasurementIntegrationStrategyMock
                .Setup(x => x
                    .UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(
                                apportionment,
                           ContratoId,
                            [document.DocEntry],
                           config.EnablePendingTask ?? false))
                 .ReturnsAsync(response);
        }
        else
        {
            // When pending is true, the last argument evaluates to true. When it is false or
            // missing, the argument is false.
            mocks.MeasurementIntegrationStrategyMock
              .Setup(x => x
                  .UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(
                              apportionment,
                         ContratoId,
                          [document.DocEntry],
                         config.EnablePendingTask ?? false))
               .ReturnsAsync(response);
        }

        // Reports the apportionment's current status as BillingError, so the service sees a status
        // it can log.
        mocks.MeasurementManagementServiceMock
          .Setup(x => x
              .GetCurrentMeasurementApportionmentStatusAsync(apportionment.Id))
           .ReturnsAsync(MeasurementApportionmentStatusEnum.BillingError);

        // The status-log save is stubbed as a completed task, so awaiting it succeeds without
        // doing anything.
        mocks.MeasurementManagementServiceMock
          .Setup(x => x
              .SaveStatusProcessLogMeasurementApprotionmentAsync(
                  apportionment.Id,
                  MeasurementApportionmentStatusEnum.BillingError))
           .Returns(Task.CompletedTask);


        // This context has no LastSavedDocuments assigned, which separates it from the
        // approve-without-integration scenario below.
        var context = new ReleaseCreationContext
        {
            IsLastInstallment = false,
            MeasurementId = MedicaoId,
            RetryCount = 0,
            MeasurementInstallment = new Measurement { Id = 2 }
        };

        // Acao.
        var resultAuth = await sut.SaveDocumentsAndUpdateMeasurementApportionments(
            context,
            new SaveDocumentRequestDto(
                ContratoId,
                [document],
                (Action<CompanySourceCredentialDto, ReleaseCreationContext>)null,
                (Func<CompanySourceCredentialDto, ReleaseCreationContext, Task<ProcessAuthorizationAlternativeReturn>>)null,
                apportionment,
                config));

        // Validacoes.
        if (useServiceLayer)
        {
            // Both branches check the same call, because the pending value is already folded into
            // the expected last argument.
            if (pending)
                mocks.SalesOrdersMeasurementIntegrationStrategyMock.Verify(
                    x => x.UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(apportionment, ContratoId,
                            [document.DocEntry],
                           config.EnablePendingTask ?? false),
                    Times.Once);
            else
                mocks.SalesOrdersMeasurementIntegrationStrategyMock.Verify(
                  x => x.UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(apportionment, ContratoId,
                          [document.DocEntry],
                         config.EnablePendingTask ?? false),
                  Times.Once);
        }
        else
        {
            // On the non-Service-Layer path, the generic measurement strategy must receive the
            // update exactly once, and the sales-orders strategy must never receive it.
            mocks.MeasurementIntegrationStrategyMock.Verify(
                x => x.UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(apportionment, ContratoId,
                        [document.DocEntry],
                       config.EnablePendingTask ?? false),
                Times.Once);

            // Times.Never makes the test fail if the service sends the update to both strategies.
            if (pending)
                mocks.SalesOrdersMeasurementIntegrationStrategyMock.Verify(
                    x => x.UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(apportionment, ContratoId,
                            [document.DocEntry],
                           config.EnablePendingTask ?? false),
                    Times.Never);
            else
                mocks.SalesOrdersMeasurementIntegrationStrategyMock.Verify(
                  x => x.UpdateMeasurementInstallmentAndMeasurementIntegratedStatusAsync(apportionment, ContratoId,
                          [document.DocEntry],
                         config.EnablePendingTask ?? false),
                  Times.Never);
        }
        // Passing through None shows that the service returned the stubbed strategy reply rather
        // than building its own.
        Assert.That(resultAuth.NextAction, Is.EqualTo(ProcessAuthorizationNextActionEnum.None),
            "Deveria retornar NextAction None.");
    }

    ///<summary>
    /// Deve aprovar sem integração quando contexto não possuir documento.
    /// </summary>
    [Test]
    public async Task SaveDocumentsAndUpdateMeasurementApportionments_DeveAprovarSemIntegracao_QuandoContextoNaoPossuirDocumento()
    {
        // Cenario.
        var mocks = new ReleaseServiceMocks();
        // Only PayloadStorageConfigAsync is stubbed. Neither integration strategy gets a setup, so
        // the expected approval must come without updating through them.
        var sut = mocks.CreateReleaseInstallmentProcessService();

        // LastSavedDocuments is an empty list even though the request below carries a document.
        // The empty list is the condition under test.
        var context = new ReleaseCreationContext
        {
            MeasurementId = MedicaoId,
            RetryCount = 0,
            LastSavedDocuments = []
        };
        // The request still carries a created document, so the approval is tied to the empty
        // LastSavedDocuments of the context, not to an empty request.
        var document = new MarketingDocument { DocEntry = DocumentoCriadoId };
        var apportionment = new MeasurementApportionment { Id = RateioId };
        // The pending-task flag is off here, and the same config object is both the stub's return
        // value and the request's config.
        var config = new PayloadStorageConfig { EnablePendingTask = false };

        mocks.MeasurementManagementServiceMock
            .Setup(x => x.PayloadStorageConfigAsync())
            .ReturnsAsync(config);

        // Acao.
        var response = await sut.SaveDocumentsAndUpdateMeasurementApportionments(
            context,
            new SaveDocumentRequestDto(
                ContratoId,
                [document],
                (Action<CompanySourceCredentialDto, ReleaseCreationContext>)null,
                (Func<CompanySourceCredentialDto, ReleaseCreationContext, Task<ProcessAuthorizationAlternativeReturn>>)null,
                apportionment,
                config));

        // Validacoes.
        Assert.That(response.NextAction, Is.EqualTo(ProcessAuthorizationNextActionEnum.Approve),
                         "Deveria retornar Approve quando nao houver documentos para processar.");
    }

    /// <summary>
    /// Deve encaminhar o rateio para faturamento sem gerar documento SAP.
    /// </summary>
    [Test]
    public async Task Bill_DeveEncaminharRateioSemGerarDocumentoSap_QuandoFaturamentoForSolicitado()
    {
        // Cenario.
        var mocks = new ReleaseServiceMocks();
        // Only the billing collaborator is mocked in this test. The service receives it as an
        // argument to Bill rather than through ReleaseServiceMocks.
        var sut = mocks.CreateReleaseInstallmentProcessService();
        // A default Moq mock is loose, so a Bill call that does not match the setup below returns
        // a default value instead of throwing.
        var billing = new Mock<IBillingInstallmentBase>();
        // Id 12 and ContractId 41 are the values the service must copy into the DocumentToBillDto
        // it sends to billing.
        var apportionment = new MeasurementApportionment
        {
            Id = RateioId,
            ContractId = ContratoId
        };
        // Collects the documents passed to the mocked Bill. If it stays empty, Bill was never
        // called with a matching signature.
        var result = new List<DocumentToBillDto>();

        // The setup only matches a null first argument and true as the third, so the callback
        // fills result only when the service calls Bill that way.
        billing.Setup(s => s.Bill(null, It.IsAny<IEnumerable<DocumentToBillDto>>(), true))
            .Callback<Action<int>, IEnumerable<DocumentToBillDto>, bool>((_, documents, _) =>
                result.AddRange(documents))
            .ReturnsAsync(new ContractOneResultResponse());

        // Acao.
        await sut.Bill(billing.Object, apportionment);

        // Validacoes.
        Assert.That(result, Has.Count.EqualTo(QuantidadeUnitaria));
        // Single both checks that exactly one document was sent and returns it, so a count other
        // than 1 fails here too.
        Assert.That(result.Single().Id, Is.EqualTo(RateioId));
        // The contract id must come from the apportionment, because the test passes no contract id
        // to Bill.
        Assert.That(result.Single().ContractId, Is.EqualTo(ContratoId));
    }
}
