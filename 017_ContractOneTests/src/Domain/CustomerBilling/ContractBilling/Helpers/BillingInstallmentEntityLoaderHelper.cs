using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Settings;
using Moq;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.Helpers;

/// <summary>
/// Helper para criar BillingInstallmentEntityLoader nos testes
/// </summary>
public class BillingInstallmentEntityLoaderHelper
{
    /// <summary>
    /// Mock do serviço de modelo fiscal do usuário
    /// </summary>
    public Mock<ITaxModelUserService> TaxModelUserServiceMock { get; private set; }

    /// <summary>
    /// Mock do serviço de Classificação
    /// </summary>
    public Mock<IClassificationService> ClassificationServiceMock { get; private set; }

    /// <summary>
    /// Mock do serviço de empresa de origem
    /// </summary>
    public Mock<ICompanySourceService> CompanySourceServiceMock { get; private set; }

    /// <summary>
    /// Mock do serviço de item
    /// </summary>
    public Mock<IItemService> ItemServiceMock { get; private set; }

    /// <summary>
    /// Mock do serviço de moeda
    /// </summary>
    public Mock<ICurrencyRateService> CurrencyRateServiceMock { get; private set; }

    /// <summary>
    /// Mock do serviço de parceiro de negócio
    /// </summary>
    public Mock<IBusinessPartnerService> BusinessPartnerServiceMock { get; private set; }

    /// <summary>
    /// Inicializa os mocks
    /// </summary>
    public BillingInstallmentEntityLoaderHelper()
    {
        // Each helper instance owns fresh mocks, so tests that create a new helper do not share
        // setups or recorded invocations.
        TaxModelUserServiceMock = new Mock<ITaxModelUserService>();
        ClassificationServiceMock = new Mock<IClassificationService>();
        CompanySourceServiceMock = new Mock<ICompanySourceService>();
        ItemServiceMock = new Mock<IItemService>();
        CurrencyRateServiceMock = new Mock<ICurrencyRateService>();
        BusinessPartnerServiceMock = new Mock<IBusinessPartnerService>();
    }

    /// <summary>
    /// Cria um BillingInstallmentEntityLoader com os mocks configurados
    /// </summary>
    public BillingInstallmentEntityLoader CriaLoader() =>
        new(
            TaxModelUserServiceMock.Object,
            ClassificationServiceMock.Object,
            CompanySourceServiceMock.Object,
            ItemServiceMock.Object,
            CurrencyRateServiceMock.Object,
            BusinessPartnerServiceMock.Object
            );

    /// <summary>
    /// Cria uma empresa de origem válida
    /// </summary>
    public CompanySourceCredentialDto CriaCompanySourceCredentialDtoValido(int id = 1)
    {
        // ServiceLayerUserCredentials is given empty strings, so the DTO has no null member for
        // code that reads the credentials.
        return new CompanySourceCredentialDto
        {
            Id = id,
            CompanyName = "Empresa Teste",
            BusinessPlaceId = 1,
            UserName = "user",
            Password = "pass",
            ServiceLayerUserCredentials = new(string.Empty, string.Empty)
        };
    }

    /// <summary>
    /// Cria uma entidade de moeda
    /// </summary>
    public CurrencyRate CriaCurrencyRate(string moeda = "BRL") =>
        new() { Currency = moeda, Rate = decimal.One };

    /// <summary>
    /// Cria um item válido
    /// </summary>
    public ItemToBillDTO CriaItemToBillDTO(string itemCode = "ITEM001") =>
        new() { ItemCode = itemCode, ItemName = "Item Teste" };
}
