using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractDiscountLineBalance = ContractOne.Domain.Contracts.ContractLineBalances.ContractDiscountLineBalance;
using MeasurementByEnum = ContractOne.Domain.Measurements.MeasurementByEnum;

namespace ContractOne.Tests.Domain.Contracts.Helpers;

public static class ContractProcessHelper
{
    /// <summary>
    /// By default the contract is active, of customer type, and has CloseWhenBalanceIsZero set.
    /// Pass false to clear that flag.
    /// </summary>
    public static Contract CriaContrato(
        int id = 1,
        ContractTypeEnum tipo = ContractTypeEnum.Customer,
        ContractStatusEnum status = ContractStatusEnum.Active,
        bool closeWhenBalanceIsZero = true)
    {
        return new Contract
        {
            Id = id,
            ContractTypeEnum = tipo,
            ContractStatusEnum = status,
            CloseWhenBalanceIsZero = closeWhenBalanceIsZero
        };
    }

    /// <summary>
    /// All three settings default to off or zero, so a test turns on only the one setting it
    /// checks.
    /// </summary>
    public static Setting CriaSetting(
        bool notCloseContractPendingDocLinked = false,
        decimal valueToConsiderLowOfDecimalQuantity = 0,
        bool billingSystemCurrency = false)
    {
        return new Setting
        {
            NotCloseContractPendingDocLinked = notCloseContractPendingDocLinked,
            ValueToConsiderLowOfDecimalQuantity = valueToConsiderLowOfDecimalQuantity,
            BillingSystemCurrency = billingSystemCurrency
        };
    }

    /// <summary>
    /// Unlike ContractLineHelper.CriaLinha, this line has no item, quantity or totals, and it
    /// defaults to measurement billing.
    /// </summary>
    public static ContractLine CriaContractLine(
        int id = 1,
        BillingTypeEnum billingType = BillingTypeEnum.Measurement)
    {
        return new ContractLine
        {
            Id = id,
            BillingTypeEnum = billingType
        };
    }

    public static ContractLineBalance CriaContractLineBalance(
        int contractLineId = 1,
        decimal quantidade = 0,
        decimal valor = 0)
    {
        return new ContractLineBalance
        {
            ContractLineId = contractLineId,
            Quantity = quantidade,
            Amount = valor
        };
    }

    public static ContractDiscountLineBalance CriaContractDiscountLineBalance(
        int contractDiscountLineId = 1,
        decimal valor = 0)
    {
        return new ContractDiscountLineBalance
        {
            ContractDiscountLineId = contractDiscountLineId,
            Amount = valor
        };
    }

    /// <summary>
    /// The defaults describe a percentage discount of 10 on a document total of 100. InstallmentId
    /// defaults to 0, and the due date does not change with the parameters.
    /// </summary>
    public static ContractDiscount CriaContractDiscount(
        int id = 1,
        int contractId = 1,
        int discountGroupId = 1,
        string descricao = "Desconto Teste",
        TypeValueEnum tipoValor = TypeValueEnum.Percentage,
        decimal discValue = 10,
        decimal docTotal = 100,
        int installmentId = 0)
    {
        return new ContractDiscount
        {
            Id = id,
            ContractId = contractId,
            DiscountGroupId = discountGroupId,
            Description = descricao,
            TypeValueEnum = tipoValor,
            DiscValue = discValue,
            DocTotal = docTotal,
            InstallmentId = installmentId,
            DueDate = new DateTime(2026, 1, 31)
        };
    }

    public static ContractLineDelivery CriaContractLineDelivery(
        int id = 1,
        int salesOrderId = 10)
    {
        return new ContractLineDelivery
        {
            Id = id,
            SalesOrderId = salesOrderId
        };
    }

    /// <summary>
    /// MeasurementValue and MeasurementTotal are set separately, not multiplied. The measurement
    /// type is ByQuantity whatever the other inputs are.
    /// </summary>
    public static MeasurementLine CriaMeasurementLine(
        int id = 1,
        int measurementId = 5,
        int contractLineId = 1,
        decimal measurementValue = 10,
        decimal measurementTotal = 100)
    {
        return new MeasurementLine
        {
            Id = id,
            MeasurementId = measurementId,
            ContractLineId = contractLineId,
            ItemCode = "ITEM01",
            ItemName = "Item Teste",
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            MeasurementValue = measurementValue,
            MeasurementTotal = measurementTotal
        };
    }

    public static MeasurementDiscount CriaMeasurementDiscount(
        int contractDiscountId = 1,
        int measurementId = 5,
        decimal discValue = 10,
        TypeValueEnum tipoValor = TypeValueEnum.Percentage)
    {
        // DocTotal is fixed at 100 and cannot be overridden. With the default percentage type and
        // discValue 10, this discount sits on the same base of 100 as CriaContractDiscount's
        // default.
        return new MeasurementDiscount
        {
            ContractDiscountId = contractDiscountId,
            MeasurementId = measurementId,
            Description = "Desconto da Medição",
            DiscValue = discValue,
            DocTotal = 100,
            TypeEnum = tipoValor
        };
    }
}
