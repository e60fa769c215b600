// ReleaseOrderParams, its builder and their interfaces stand twice: in ReleaseInstallments
// (ReleaseOrderParams.cs) and in ReleaseInstallments.ReleaseOrders, which the tests and the
// service registrations use. That one is built; these names route the other callers to it.
global using IReleaseOrderParams = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.IReleaseOrderParams;
global using IReleaseOrderParamsBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.IReleaseOrderParamsBuilder;
global using ReleaseOrderParams = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
