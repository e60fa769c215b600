/*
 * The tests check a loader that sits in front of several services (classification, tax model user,
 * item, company source, currency rate and business partner) and keeps their answers so that
 * repeated lookups on the same loader do not reach the service again. Every test gets a fresh
 * helper from SetUp, configures one service mock, builds the loader with CriaLoader, calls it once
 * or twice, and then checks either the returned value or the Moq call count. The CleanLists tests
 * show that clearing the loader's lists makes the next lookup go back to the service. The
 * GetShipFromBusinessPartner tests cover both overloads, which return either the contract's
 * ShipToCode or the business partner's ShipToDef depending on whether the card codes match.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.Helpers;
using Moq;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling
{
    /// <summary>
    /// NUnit fixture. The tests share no data with one another, because all mock state lives in the
    /// helper, and SetUp replaces the helper before each test.
    /// </summary>
    [TestFixture]
    public class BillingInstallmentEntityLoaderTests
    {
        /// <summary>
        /// Holds the service mocks and the factory that wires them into a loader. Replacing it per
        /// test resets every Moq invocation count, so Times.Once assertions only count calls made
        /// by the current test.
        /// </summary>
        private BillingInstallmentEntityLoaderHelper _helper;

        [SetUp]
        public void Setup()
        {
            // A new helper means new mocks. Without this, calls made in one test would add to the
            // Verify counts of the next.
            _helper = new BillingInstallmentEntityLoaderHelper();
        }

        #region GetClassificationAllowFutureDeliveyInvoiceDTO

        /// <summary>
        /// The mock is keyed on contract.Id (1), not on ClassificationId (10). The test therefore
        /// also pins down that the loader passes the contract id to the service, because a call
        /// with 10 would fail the Verify.
        /// </summary>
        [Test]
        public void GetClassificationAllowFutureDeliveyInvoiceDTO_DeveConsultarServicoNaPrimeiraChamada()
        {
            // Arrange
            var contract = new ContractOne.Domain.Contracts.Contract { Id = 1, ClassificationId = 10 };
            var expected = new ContractOne.Domain.Contracts.Classifications.DTOs.ClassificationAllowFutureDeliveyInvoiceDTO
                { ClassificationId = 10 };

            // Moq matches the argument exactly, so only
            // GetClassificationFutureDeliveyInvoiceDTO(1) returns the prepared DTO.
            _helper.ClassificationServiceMock
                .Setup(s => s.GetClassificationFutureDeliveyInvoiceDTO(contract.Id))
                .Returns(expected);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);

            // Assert
            _helper.ClassificationServiceMock.Verify(
                s => s.GetClassificationFutureDeliveyInvoiceDTO(contract.Id),
                Times.Once);
        }

        /// <summary>
        /// Two calls with the same contract must produce exactly one service call. This proves the
        /// second result comes from the loader's stored copy.
        /// </summary>
        [Test]
        public void GetClassificationAllowFutureDeliveyInvoiceDTO_DeveUsarCacheNaSegundaChamada()
        {
            // Arrange
            var contract = new ContractOne.Domain.Contracts.Contract { Id = 1, ClassificationId = 10 };
            var expected = new ContractOne.Domain.Contracts.Classifications.DTOs.ClassificationAllowFutureDeliveyInvoiceDTO
                { ClassificationId = 10 };

            _helper.ClassificationServiceMock
                .Setup(s => s.GetClassificationFutureDeliveyInvoiceDTO(contract.Id))
                .Returns(expected);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);
            // A repeat call with an identical contract. The service count must stay at one.
            loader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);

            // Assert - deve chamar o serviço apenas uma vez (segunda usa cache)
            _helper.ClassificationServiceMock.Verify(
                s => s.GetClassificationFutureDeliveyInvoiceDTO(contract.Id),
                Times.Once);
        }

        /// <summary>
        /// Checks that the loader hands back what the service returned, here the DTO with
        /// AllowFutureDeliveyInvoice set to true.
        /// </summary>
        [Test]
        public void GetClassificationAllowFutureDeliveyInvoiceDTO_DeveRetornarDtoCorreto()
        {
            // Arrange
            var contract = new ContractOne.Domain.Contracts.Contract { Id = 1, ClassificationId = 10 };
            var dto = new ContractOne.Domain.Contracts.Classifications.DTOs.ClassificationAllowFutureDeliveyInvoiceDTO
                { ClassificationId = 10, AllowFutureDeliveyInvoice = true };

            _helper.ClassificationServiceMock
                .Setup(s => s.GetClassificationFutureDeliveyInvoiceDTO(contract.Id))
                .Returns(dto);

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);

            // Assert
            Assert.That(resultado, Is.EqualTo(dto));
        }

        #endregion

        #region GetSeqCodeToBill

        /// <summary>
        /// With one line present, the usage id comes from Lines[0] (7), and the apportionment's own
        /// UsageId (99) is ignored. The lookup must therefore be (CompanyId 5, UsageId 7).
        /// </summary>
        [Test]
        public void GetSeqCodeToBill_DeveConsultarServicoNaPrimeiraChamada_UsandoUsageIdDaPrimeiraLinha()
        {
            // Arrange - usa UsageId da primeira linha, não o do rateio
            var rateio = new MeasurementApportionment
            {
                CompanyId = 5,
                UsageId = 99, // não deve ser usado
                Lines = new List<ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine>
                {
                    new() { UsageId = 7 }
                }
            };

            // SeqCode 3 is what the loader must return, as a short. SapUseId is set to match the
            // usage id only so that the record reads consistently.
            var taxModelUser = new ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser
            {
                CompanyId = 5,
                SapUseId = 7,
                SeqCode = 3
            };

            // The first argument is the apportionment's CompanyId (5) and the second is the usage
            // id taken from the line (7). A call with (5, 99) would not match this setup.
            _helper.TaxModelUserServiceMock
                .Setup(s => s.GetByCompanySourceIdAndUsageId(5, 7))
                .Returns(taxModelUser);

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetSeqCodeToBill(rateio);

            // Assert
            Assert.That(resultado, Is.EqualTo((short)3));
            // Verifying (5, 7) exactly once confirms that the header's UsageId 99 never reached
            // the service.
            _helper.TaxModelUserServiceMock.Verify(
                s => s.GetByCompanySourceIdAndUsageId(5, 7),
                Times.Once);
        }

        /// <summary>
        /// With an empty Lines list there is no first line to read, so the loader falls back to the
        /// apportionment's UsageId (9). The lookup becomes (5, 9) and yields SeqCode 4.
        /// </summary>
        [Test]
        public void GetSeqCodeToBill_DeveUsarUsageIdDoRateio_QuandoNaoHouverLinhas()
        {
            // Arrange
            var rateio = new MeasurementApportionment
            {
                CompanyId = 5,
                UsageId = 9,
                Lines = new List<ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine>()
            };

            var taxModelUser = new ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser
            {
                CompanyId = 5,
                SapUseId = 9,
                SeqCode = 4
            };

            // Keyed on (5, 9). If the loader ignored the fallback, no setup would match and the
            // expected 4 would not come back.
            _helper.TaxModelUserServiceMock
                .Setup(s => s.GetByCompanySourceIdAndUsageId(5, 9))
                .Returns(taxModelUser);

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetSeqCodeToBill(rateio);

            // Assert
            Assert.That(resultado, Is.EqualTo((short)4));
        }

        /// <summary>
        /// Calling twice with the same apportionment (company 5, usage 9) must hit the tax model
        /// user service only once.
        /// </summary>
        [Test]
        public void GetSeqCodeToBill_DeveUsarCacheNaSegundaChamada()
        {
            // Arrange
            var rateio = new MeasurementApportionment
            {
                CompanyId = 5, UsageId = 9,
                Lines = new List<ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine>()
            };

            var taxModelUser = new ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser
                { CompanyId = 5, SapUseId = 9, SeqCode = 4 };

            _helper.TaxModelUserServiceMock
                .Setup(s => s.GetByCompanySourceIdAndUsageId(5, 9))
                .Returns(taxModelUser);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetSeqCodeToBill(rateio);
            // The second call must be answered from the loader's stored value.
            loader.GetSeqCodeToBill(rateio);

            // Assert
            _helper.TaxModelUserServiceMock.Verify(
                s => s.GetByCompanySourceIdAndUsageId(5, 9),
                Times.Once);
        }

        #endregion

        #region GetItemToBillDTO

        /// <summary>
        /// Items are looked up by item code. The helper builds a DTO for "ITEM001", and the first
        /// request must reach the item service.
        /// </summary>
        [Test]
        public void GetItemToBillDTO_DeveConsultarServicoNaPrimeiraChamada()
        {
            // Arrange
            var item = _helper.CriaItemToBillDTO("ITEM001");

            _helper.ItemServiceMock
                .Setup(s => s.GetItemToBillDTO("ITEM001"))
                .Returns(item);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetItemToBillDTO("ITEM001");

            // Assert
            _helper.ItemServiceMock.Verify(
                s => s.GetItemToBillDTO("ITEM001"),
                Times.Once);
        }

        /// <summary>
        /// A repeated request for "ITEM001" is served without a second item service call.
        /// </summary>
        [Test]
        public void GetItemToBillDTO_DeveUsarCacheNaSegundaChamada()
        {
            // Arrange
            var item = _helper.CriaItemToBillDTO("ITEM001");

            _helper.ItemServiceMock
                .Setup(s => s.GetItemToBillDTO("ITEM001"))
                .Returns(item);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetItemToBillDTO("ITEM001");
            loader.GetItemToBillDTO("ITEM001");

            // Assert
            _helper.ItemServiceMock.Verify(
                s => s.GetItemToBillDTO("ITEM001"),
                Times.Once);
        }

        #endregion

        #region GetCompanySourceCredentialDto

        /// <summary>
        /// Credentials are looked up by company source id. The helper creates a valid credential
        /// DTO with Id 5 to return.
        /// </summary>
        [Test]
        public void GetCompanySourceCredentialDto_DeveConsultarServicoNaPrimeiraChamada()
        {
            // Arrange
            var dtoCredencial = _helper.CriaCompanySourceCredentialDtoValido(id: 5);

            _helper.CompanySourceServiceMock
                .Setup(s => s.GetCompanySourceCredentialDto(5))
                .Returns(dtoCredencial);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetCompanySourceCredentialDto(5);

            // Assert
            _helper.CompanySourceServiceMock.Verify(
                s => s.GetCompanySourceCredentialDto(5),
                Times.Once);
        }

        /// <summary>
        /// The same id (5) requested twice must produce one call to the company source service.
        /// </summary>
        [Test]
        public void GetCompanySourceCredentialDto_DeveUsarCacheNaSegundaChamada()
        {
            // Arrange
            var dtoCredencial = _helper.CriaCompanySourceCredentialDtoValido(id: 5);

            _helper.CompanySourceServiceMock
                .Setup(s => s.GetCompanySourceCredentialDto(5))
                .Returns(dtoCredencial);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetCompanySourceCredentialDto(5);
            loader.GetCompanySourceCredentialDto(5);

            // Assert
            _helper.CompanySourceServiceMock.Verify(
                s => s.GetCompanySourceCredentialDto(5),
                Times.Once);
        }

        /// <summary>
        /// Checks that the returned DTO is the one for the requested id, with Id equal to 5.
        /// </summary>
        [Test]
        public void GetCompanySourceCredentialDto_DeveRetornarDtoCorreto()
        {
            // Arrange
            const int companySourceId = 5;
            var dtoCredencial = _helper.CriaCompanySourceCredentialDtoValido(id: companySourceId);

            _helper.CompanySourceServiceMock
                .Setup(s => s.GetCompanySourceCredentialDto(companySourceId))
                .Returns(dtoCredencial);

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetCompanySourceCredentialDto(companySourceId);

            // Assert
            Assert.That(resultado.Id, Is.EqualTo(companySourceId));
        }

        #endregion

        #region GetCurrencyRate

        /// <summary>
        /// Rates are looked up by currency code. The first request for "USD" must reach the
        /// currency rate service.
        /// </summary>
        [Test]
        public void GetCurrencyRate_DeveConsultarServicoNaPrimeiraChamada()
        {
            // Arrange
            var taxa = _helper.CriaCurrencyRate("USD");

            _helper.CurrencyRateServiceMock
                .Setup(s => s.GetCurrencyRate("USD"))
                .Returns(taxa);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetCurrencyRate("USD");

            // Assert
            _helper.CurrencyRateServiceMock.Verify(
                s => s.GetCurrencyRate("USD"),
                Times.Once);
        }

        /// <summary>
        /// A repeated "USD" request must be answered from the loader's stored rate.
        /// </summary>
        [Test]
        public void GetCurrencyRate_DeveUsarCacheNaSegundaChamada()
        {
            // Arrange
            var taxa = _helper.CriaCurrencyRate("USD");

            _helper.CurrencyRateServiceMock
                .Setup(s => s.GetCurrencyRate("USD"))
                .Returns(taxa);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetCurrencyRate("USD");
            loader.GetCurrencyRate("USD");

            // Assert
            _helper.CurrencyRateServiceMock.Verify(
                s => s.GetCurrencyRate("USD"),
                Times.Once);
        }

        #endregion

        #region CleanLists

        /// <summary>
        /// Shows that CleanLists discards stored rates. The sequence is lookup, clear, then lookup
        /// again, and it yields two service calls instead of one.
        /// </summary>
        [Test]
        public void CleanLists_DeveForcarNovaConsultaAposLimparCache()
        {
            // Arrange
            var taxa = _helper.CriaCurrencyRate("EUR");

            _helper.CurrencyRateServiceMock
                .Setup(s => s.GetCurrencyRate("EUR"))
                .Returns(taxa);

            var loader = _helper.CriaLoader();

            // Act
            loader.GetCurrencyRate("EUR"); // primeira consulta
            // Empties what the loader holds, so the next "EUR" lookup finds nothing stored.
            loader.CleanLists();           // limpa cache
            // This call must go back to the service. Together with the first call, that makes
            // exactly two.
            loader.GetCurrencyRate("EUR"); // deve consultar novamente

            // Assert - chamado 2x (antes e depois do clean)
            _helper.CurrencyRateServiceMock.Verify(
                s => s.GetCurrencyRate("EUR"),
                Times.Exactly(2));
        }

        /// <summary>
        /// A freshly built loader has nothing stored, and CleanLists must still complete without
        /// throwing.
        /// </summary>
        [Test]
        public void CleanLists_NaoDeveGerarErroAoLimparListasVazias()
        {
            // Arrange
            var loader = _helper.CriaLoader();

            // Act & Assert - não deve lançar exceção mesmo sem itens no cache
            Assert.DoesNotThrow(() => loader.CleanLists());
        }

        #endregion

        #region GetShipFromBusinessPartner

        /// <summary>
        /// When the requested card code equals the contract's CardCode ("C001"), the result is the
        /// contract's own ShipToCode.
        /// </summary>
        [Test]
        public void GetShipFromBusinessPartner_DeveRetornarShipToCodeDoContratoQuandoMesmoCardCode()
        {
            // Arrange - mesmo cardCode: não consulta BP, usa ShipToCode do contrato
            const string shipToCode = "ENDERECO_01";
            var contract = new ContractOne.Domain.Contracts.Contract
            {
                CardCode = "C001",
                ShipToCode = shipToCode
            };

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetShipFromBusinessPartner(contract, "C001");

            // Assert
            Assert.That(resultado, Is.EqualTo(shipToCode));
        }

        /// <summary>
        /// The same-card-code branch must not look up any business partner. Verify with It.IsAny
        /// and Times.Never proves that no GetBusinessPartnerDto call happened.
        /// </summary>
        [Test]
        public void GetShipFromBusinessPartner_NaoDeveConsultarBusinessPartnerQuandoMesmoCardCode()
        {
            // Arrange - mesmo cardCode: não deve consultar nenhum BP
            var contract = new ContractOne.Domain.Contracts.Contract
            {
                CardCode = "C001",
                ShipToCode = "END01"
            };

            var loader = _helper.CriaLoader();

            // Act
            loader.GetShipFromBusinessPartner(contract, "C001");

            // Assert - BusinessPartnerService não deve ser chamado
            _helper.BusinessPartnerServiceMock.Verify(
                s => s.GetBusinessPartnerDto(It.IsAny<string>()),
                Times.Never);
        }

        /// <summary>
        /// When the card codes differ ("C001" on the contract, "C002" requested), the loader
        /// fetches the partner for "C002" and returns its ShipToDef. The contract's ShipToCode is
        /// not used.
        /// </summary>
        [Test]
        public void GetShipFromBusinessPartner_DeveRetornarShipToDefDtoQuandoCardCodeDiferente()
        {
            // Arrange - cardCodes diferentes: consulta BP e retorna ShipToDef
            const string shipToDef = "END_DIFERENTE";
            var contract = new ContractOne.Domain.Contracts.Contract
            {
                CardCode = "C001",
                ShipToCode = "END_CONTRATO"
            };

            var bpDto = new ContractOne.Domain.Sbo.BusinessPartners.BusinessPartnerDto
            {
                CardCode = "C002",
                ShipToDef = shipToDef
            };

            // The lookup key must be the requested card code "C002", not the contract's "C001".
            _helper.BusinessPartnerServiceMock
                .Setup(s => s.GetBusinessPartnerDto("C002"))
                .Returns(bpDto);

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetShipFromBusinessPartner(contract, "C002");

            // Assert - usa ShipToDef do BP, não o ShipToCode do contrato
            Assert.That(resultado, Is.EqualTo(shipToDef));
        }

        /// <summary>
        /// This overload receives the partner DTO directly and compares the DTO's CardCode with the
        /// contract's. Both are "C001" here, so the contract's ShipToCode wins and the DTO's
        /// ShipToDef is ignored.
        /// </summary>
        [Test]
        public void GetShipFromBusinessPartner_ComDto_DeveRetornarShipToCodeDoContratoQuandoMesmoCardCode()
        {
            // Arrange - versão do método que recebe o DTO
            const string shipToCode = "END_CONTRATO";
            var contract = new ContractOne.Domain.Contracts.Contract
            {
                CardCode = "C001",
                ShipToCode = shipToCode
            };

            var bpDto = new ContractOne.Domain.Sbo.BusinessPartners.BusinessPartnerDto
            {
                CardCode = "C001",
                ShipToDef = "END_DTO"
            };

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetShipFromBusinessPartner(contract, bpDto);

            // Assert - mesmo cardCode no contrato: retorna ShipToCode do contrato
            Assert.That(resultado, Is.EqualTo(shipToCode));
        }

        /// <summary>
        /// The DTO's CardCode "C002" differs from the contract's "C001", so the overload returns
        /// the DTO's ShipToDef without any service lookup, since no mock is set up here.
        /// </summary>
        [Test]
        public void GetShipFromBusinessPartner_ComDto_DeveRetornarShipToDefDtoQuandoCardCodeDiferente()
        {
            // Arrange - cardCodes diferentes
            const string shipToDef = "END_DTO";
            var contract = new ContractOne.Domain.Contracts.Contract
            {
                CardCode = "C001",
                ShipToCode = "END_CONTRATO"
            };

            var bpDto = new ContractOne.Domain.Sbo.BusinessPartners.BusinessPartnerDto
            {
                CardCode = "C002",
                ShipToDef = shipToDef
            };

            var loader = _helper.CriaLoader();

            // Act
            var resultado = loader.GetShipFromBusinessPartner(contract, bpDto);

            // Assert - cardCodes diferentes: usa ShipToDef do DTO
            Assert.That(resultado, Is.EqualTo(shipToDef));
        }
        #endregion
    }
}
