using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements;
using ContractLineNegotiation = ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiation;

namespace ContractOne.Tests.Domain.Contracts.Helpers;

public static class ContractLineHelper
{
    public static ContractLine CriaLinha(
        int id = 1,
        BillingTypeEnum tipoFaturamento = BillingTypeEnum.Recurrence,
        CalculationTypeEnum tipoCalculo = CalculationTypeEnum.Expression,
        decimal quantidade = 10,
        decimal precoUnitario = 5,
        decimal totalDaLinha = 50,
        int totalDeParcelas = 0)
    {
        // Totals are taken as given, not computed, so passing quantidade 4 with the default price
        // still leaves LineTotal at 50. LineTotalBalance starts equal to LineTotal, so none of the
        // line's value has been consumed yet.
        return new ContractLine
        {
            Id = id,
            ItemCode = "ITEM01",
            ItemName = "Item Teste",
            BillingTypeEnum = tipoFaturamento,
            CalculationTypeEnum = tipoCalculo,
            Quantity = quantidade,
            PriceUnit = precoUnitario,
            LineTotal = totalDaLinha,
            LineTotalBalance = totalDaLinha,
            InstallmentsTotal = totalDeParcelas
        };
    }

    /// <summary>
    /// Calculation lines are always billed by calculation, monthly, dated 1 Jan 2026 and start with
    /// zero opening balance and quantity.
    /// </summary>
    public static ContractLine CriaLinhaDeCalculo(
        CalculationTypeEnum tipoCalculo = CalculationTypeEnum.SpreadSheet,
        MeasurementByEnum tipoMedicao = MeasurementByEnum.ByQuantity,
        decimal precoUnitario = 5,
        decimal quantidade = 10)
    {
        // Id 1 and total 50 are fixed here, so only the calculation type, quantity and price vary.
        // A call with quantidade 2 still yields a line totalling 50.
        var linha = CriaLinha(
            1,
            BillingTypeEnum.Calculation,
            tipoCalculo,
            quantidade,
            precoUnitario,
            50,
            0);

        linha.MeasurementByEnum = tipoMedicao;
        linha.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
        linha.ReferenceDate = new DateTime(2026, 1, 1);
        linha.InicialBalance = decimal.Zero;
        linha.InicialBalanceQuantity = decimal.Zero;
        return linha;
    }

    public static Installment CriaParcela(
        int id = 1,
        int sequencia = 1,
        BillingTypeEnum tipoFaturamento = BillingTypeEnum.Installment,
        RecurrenceTypeEnum recorrencia = RecurrenceTypeEnum.Monthly,
        InstallmentStatusEnum status = InstallmentStatusEnum.Open,
        decimal percentualDesconto = 0)
    {
        // Id and Sequence are separate inputs and the due date never changes, so a test that needs
        // several installments must vary sequencia itself.
        return new Installment
        {
            Id = id,
            Sequence = sequencia,
            ItemCode = "ITEM01",
            ItemName = "Item Teste",
            BillingTypeEnum = tipoFaturamento,
            RecurrenceTypeEnum = recorrencia,
            InstallmentStatusEnum = status,
            DiscPercent = percentualDesconto,
            DueDate = new DateTime(2026, 6, 10)
        };
    }

    public static ContractLineNegotiation CriaNegociacao(
        int id = 1,
        string vigenciaInicial = "2026-01-01",
        string vigenciaFinal = "2026-01-31",
        decimal valorNegociado = 1000m,
        ExpParamNegotiationTypeEnum tipo = ExpParamNegotiationTypeEnum.NegotiatedLimit)
    {
        // DateTime.Parse throws FormatException on a string it cannot read, and the cast stores
        // the enum's integer value in NegotiationType.
        return new ContractLineNegotiation
        {
            Id = id,
            ContractLineId = 1,
            EffectiveDateInitial = DateTime.Parse(vigenciaInicial),
            EffectiveDateFinal = DateTime.Parse(vigenciaFinal),
            NegotiatedValue = valorNegociado,
            NegotiationType = (int)tipo
        };
    }
}
