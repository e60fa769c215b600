// Namespaces of test helpers that fixtures import (Mocks, Setup, Clientes, UnitMeasures, ContractTests, ContractsTest,
// BillingsTests, OfferTests); no file holds them and the fixtures call none of their types, so they stand here empty.
namespace ContractOneTesteNUnit.Mocks { }
namespace ContractOneTesteNUnit.Setup { }
namespace ContractOneTesteNUnit.Clientes { }
namespace ContractOneTesteNUnit.UnitMeasures { }
namespace ContractOneTesteNUnit.ContractTests { }
namespace ContractOneTesteNUnit.ContractsTest { }
namespace ContractOneTesteNUnit.BillingsTests { }
namespace ContractOneTesteNUnit.OfferTests { }
