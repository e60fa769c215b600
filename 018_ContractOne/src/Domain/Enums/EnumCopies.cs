// The enums below stand twice in this part (here in ContractOne.Domain.Enums and beside their
// entities, same members and values); one copy is built, the fuller one, and the callers that
// import only ContractOne.Domain.Enums reach it by these names.
global using ApprovalPlaceEnum = ContractOne.Domain.Approvals.ApprovalPlaceEnum;
global using BillingTypeEnum = ContractOne.Domain.Contracts.ContractLines.BillingTypeEnum;
global using CalculationTypeEnum = ContractOne.Domain.Contracts.ContractLines.CalculationTypeEnum;
global using DisagreementContractTypeEnum = ContractOne.Domain.Contracts.ContractLines.DisagreementContractTypeEnum;
global using GuaranteedMinimumTypeEnum = ContractOne.Domain.Contracts.ContractLines.GuaranteedMinimumTypeEnum;
global using LineProcessTypeEnum = ContractOne.Domain.Contracts.ContractLines.LineProcessTypeEnum;
global using LineSourceNum = ContractOne.Domain.Contracts.ContractLines.LineSourceNum;
global using ProductPriceSourceEnum = ContractOne.Domain.Contracts.ContractLines.ProductPriceSourceEnum;
global using RecurrenceTypeEnum = ContractOne.Domain.Contracts.ContractLines.RecurrenceTypeEnum;
global using SaleRepRangeTypeEnum = ContractOne.Domain.Contracts.ContractLines.SaleRepRangeTypeEnum;
global using SaleReportValueSourceEnum = ContractOne.Domain.Contracts.ContractLines.SaleReportValueSourceEnum;
global using ContractTypeEnum = ContractOne.Domain.Contracts.ContractTypeEnum;
global using ObjectTypeDocumentEnum = ContractOne.Domain.Contracts.ObjectTypeDocumentEnum;
global using TypeValueEnum = ContractOne.Domain.Contracts.TypeValueEnum;
global using MeasurementStatusEnum = ContractOne.Domain.Measurements.MeasurementStatusEnum;
global using eYesNo = ContractOne.Common.Sbo.eYesNo;
// Repeated the same way: IBillingCalcParams(Builder) stand beside BillingCalcParams in .Params.
global using IBillingCalcParams = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingCalcParams;
global using IBillingCalcParamsBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingCalcParamsBuilder;
global using SourceApplicationEnum = ContractOne.Domain.Contracts.SourceApplicationEnum;
global using MeasurementDocumentAttachApprovalStatusEnum = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocumentAttachApprovalStatusEnum;
