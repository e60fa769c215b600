/*
 * Builds the pieces the additive factory tests share: a factory wired to its three services, and a
 * sample contract line. Any service left null is replaced by a fresh Moq mock with no setups, so a
 * test supplies only the services whose calls it needs to control.
 */
namespace ContractOne.Tests.DI.Additives.AdditiveFactories;

using System.Collections.Generic;

using Moq;

using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.UserFieldsDoc;

public class AdditiveDistributionValueFactoryHelper
{
  public IAdditiveDistributionValueFactory CriaFabrica(
    IContractService? contractService = null,
    IContractLineService? contractLineService = null,
    IContractLineDistributionValueService? contractLineDistributionValueService = null)
  {
    // Loose Moq mocks return default values for calls that were not set up, so a factory built
    // only from these gets null or zero back from any service lookup.
    contractService = contractService ?? new Mock<IContractService>().Object;
    contractLineService = contractLineService ?? new Mock<IContractLineService>().Object;
    contractLineDistributionValueService = contractLineDistributionValueService
                                           ?? new Mock<IContractLineDistributionValueService>().Object;

    return new AdditiveDistributionValueFactory(contractService,
                                                contractLineService,
                                                contractLineDistributionValueService);
  }

  public ContractLine CriaLinhaDoContrato()
  {
    return new()
    {
      StateRecord = Obberel.DI.eState.Unchangeable,
      ItemCode = "I0001",
      ItemName = "Item Teste",
      QuantityBalance = 10,
      LineTotalBalance = 1000,
      MeasurementByEnum = MeasurementByEnum.QuantityRange,
      BillingTypeEnum = BillingTypeEnum.FixedValue,
      UserFields = new List<UserFieldD>()
    };
  }
}
