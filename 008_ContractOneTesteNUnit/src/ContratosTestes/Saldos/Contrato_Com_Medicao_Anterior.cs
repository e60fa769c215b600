/*
 * Checks the initial measurement on a contract line, meaning the amount and quantity already
 * measured before the contract is saved. It covers how the InicialBalance amount and the
 * InicialBalanceQuantity derive each other through PriceUnit, and when they are rejected: zero
 * price, negative values, or values above the line. It also checks the balance rows written when
 * the contract is saved. Setter tests use bare lines from Factory. Persistence tests build a
 * contract with GetSetupContract, replace its lines with a single line, call Add and read
 * ContractLineBalance rows back, partly through GetContractLineBalance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;
using NUnit.Framework;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.ContratosTestes.Saldos;

[TestFixture]
public class Contrato_Com_Medicao_Anterior : ContractTestBase
{
    [Test]
    public void Deve_Permitir_Informar_O_Que_Já_Foi_Medido_Na_Linha_Do_Contrato()
    {
        // Both initial values are set directly and kept as given. They agree with the price, since
        // 5 units at 200 make 1000, so any cross-recalculation would leave them unchanged.
        var contratoLinha = Factory.DBContractOne.CreateObject<ContractLine>();
        contratoLinha.Quantity = 10;
        contratoLinha.PriceUnit = 200;
        contratoLinha.InicialBalance = 1000;
        contratoLinha.InicialBalanceQuantity = 5;

        Assert.AreEqual(1000, contratoLinha.InicialBalance);
        Assert.AreEqual(5, contratoLinha.InicialBalanceQuantity);
    }

    [Test]
    public void Ao_Atualizar_O_Saldo_Inicial_O_Preco_Nao_Pode_Ser_Zero()
    {
        var linhaContrato = Factory.DBContractOne.CreateObject<ContractLine>();
        linhaContrato.Quantity = 10;

        // PriceUnit has not been set yet, and the test expects an Exception from the amount setter
        // in that state. After PriceUnit becomes 10, the same assignment must succeed.
        Assert.Throws<Exception>(() => linhaContrato.InicialBalance = 100);

        linhaContrato.PriceUnit = 10;

        Assert.DoesNotThrow(() => linhaContrato.InicialBalance = 100);
    }

    [Test]
    public void Ao_Atualizar_Valor_da_Medicao_inicial_Deve_Atuzaliar_A_Quantidade()
    {
        var contratoLinha = Factory.DBContractOne.CreateObject<ContractLine>();
        contratoLinha.Quantity = 10;
        contratoLinha.PriceUnit = 20;

        // The quantity is derived from the amount and the price: 100 / 20 gives 5.
        contratoLinha.InicialBalance = 100;

        Assert.AreEqual(5, contratoLinha.InicialBalanceQuantity);
    }

    [Test]
    public void Ao_Atualizar_Preco_Unitato_Deve_Atualizar_A_Quantidade_De_Medicao_Inicial()
    {
        var contratoLinha = Factory.DBContractOne.CreateObject<ContractLine>();
        contratoLinha.Quantity = 10;
        contratoLinha.PriceUnit = 20;

        contratoLinha.InicialBalance = 100;

        Assert.AreEqual(5, contratoLinha.InicialBalanceQuantity);

        // The quantity must stay 5 after the price changes. Rederiving it from the old amount
        // would give 100 / 30, which is not 5.
        contratoLinha.PriceUnit = 30;

        Assert.AreEqual(5, contratoLinha.InicialBalanceQuantity);
    }

    [Test]
    public void Ao_Atualizar_A_Quantidade_de_Medicao_inicial_Deve_Atuzaliar_A_Valor_Medicao_Inicial()
    {
        var contratoLinha = Factory.DBContractOne.CreateObject<ContractLine>();
        contratoLinha.Quantity = 10;
        contratoLinha.PriceUnit = 20;

        // The amount is derived from the quantity and the price: 3 * 20 gives 60.
        contratoLinha.InicialBalanceQuantity = 3;

        Assert.AreEqual(60, contratoLinha.InicialBalance);
    }

    [Test]
    public void Ao_Atualizar_A_Quantidade_Do_Saldo_Inicial_O_Preco_Nao_Pode_Ser_Zero()
    {
        var linhaContrato = Factory.DBContractOne.CreateObject<ContractLine>();
        linhaContrato.Quantity = 10;

        // The quantity setter follows the same rule as the amount setter: it throws while
        // PriceUnit is unset and succeeds once a price exists.
        Assert.Throws<Exception>(() => linhaContrato.InicialBalanceQuantity = 5);

        linhaContrato.PriceUnit = 10;

        Assert.DoesNotThrow(() => linhaContrato.InicialBalanceQuantity = 5);
    }

    [Test]
    public void Ao_Adicionar_Uma_Medicao_Inicial_Deve_Atualizar_O_Saldo_Do_Contrato()
    {
        // An approval pattern for ApprovalPlaceEnum.Contract is built and added before the
        // contract is created and saved.
        ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        approvalPattern.Add();

        var x = GetSetupContract();
        x.ContractTypeEnum = ContractTypeEnum.Provider;
        // The lines from GetSetupContract are cleared so the contract holds exactly one line, and
        // the contract totals then equal that line's totals.
        x.Lines.Clear();

        x.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            UsageId = 1,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
        });

        // A reference to the line is kept so its computed balance fields can be read after Add.
        var linhaContrato = x.Lines.First();

        x.GetByKey();

        // No initial measurement has been entered yet, so the contract's measured total starts at
        // 0.
        Assert.AreEqual(0, x.MeasurementTotal);

        // The line total is 2 * 30 = 60, so an initial measurement of 20 should leave a balance of
        // 40.
        linhaContrato.InicialBalance = 20.00M;

        x.Add();
        var lineBalance = GetContractLineBalance(linhaContrato.Id);

        // The line balance is 60 - 20 = 40.
        Assert.AreEqual(linhaContrato.LineTotal - linhaContrato.InicialBalance, linhaContrato.LineTotalBalance);

        // The latest balance row for the line records the 20 as AmountOut, and its Amount matches
        // the line's remaining balance.
        Assert.AreEqual(20, lineBalance.AmountOut);
        Assert.AreEqual(linhaContrato.LineTotalBalance, lineBalance.Amount);

        // The contract has a single line, so the contract Balance equals that line's 60 - 20.
        Assert.AreEqual(linhaContrato.LineTotal - linhaContrato.InicialBalance, x.Balance);
    }

    [Test]
    public void Ao_Adicionar_Um_Contrato_A_Quantidade_De_Medição_Inicial_Deve_Ser_Deduzido_Do_Saldo_Total_Da_Linha()
    {
        ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        approvalPattern.Add();

        var x = GetSetupContract();
        x.Lines.Clear();

        x.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 7,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            InicialBalanceQuantity = 3,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue,
            UsageId = 1,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
        });

        var linhaContrato = x.Lines.First();

        x.Add();
        x.GetByKey();

        // Checa os saldos iniciais (vindo da medição inicial)
        var QuantityBalanceStart = Factory.DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseId, x.Id)).First().Quantity;
        // The first row found by the contract's BaseId holds the full quantity of 7. The last row
        // for the line holds 7 - 3 = 4 after the initial quantity is deducted.
        var QuantityBalanceEnd = ContractLineBalance.GetLastByContractLine(linhaContrato.Id).Quantity;

        Assert.AreEqual(7, linhaContrato.Quantity);
        Assert.AreEqual(7, QuantityBalanceStart);
        Assert.AreEqual(4, QuantityBalanceEnd);

        // The amounts follow the quantities: the first row holds 7 * 30 = 210, and the last row
        // holds 4 * 30 = 120.
        var BalanceStart = Factory.DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseId, x.Id)).First().Amount;
        var BalanceEnd = ContractLineBalance.GetLastByContractLine(linhaContrato.Id).Amount;

        Assert.AreEqual(120, linhaContrato.LineTotalBalance);
        Assert.AreEqual(210, BalanceStart);
        Assert.AreEqual(120, BalanceEnd);
        
    }

    [Test]
    public void Nao_Deve_Permitir_Informar_Uma_Quantidade_Inicial_Maior_Que_A_Quantidade_Da_Linha()
    {
        var contrato = GetSetupContract();
        contrato.Lines.Clear();
        contrato.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue
        });

        var linhaContrato = contrato.Lines.First();
        // The setter accepts 100 because a price is set. The excess over the line quantity of 2 is
        // only rejected when Add runs. In NUnit the string passed to Assert.Throws is the failure
        // message of the assertion and is not compared with the exception's message.
        linhaContrato.InicialBalanceQuantity = 100;

        Assert.Throws<ArgumentException>(() => contrato.Add(), "O Saldo Inicial não pode ser maior que o valor total da linha.");
    }

    [Test]
    public void Nao_Deve_Permitir_Informar_Um_Saldo_Inicial_Maior_Que_O_Valor_Total_Da_Linha()
    {
        var contrato = GetSetupContract();
        contrato.Lines.Clear();
        contrato.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue
        });

        var linhaContrato = contrato.Lines.First();
        // An amount of 100 exceeds the line total of 2 * 30 = 60, and the test expects Add to
        // throw an ArgumentException.
        linhaContrato.InicialBalance = 100;

        Assert.Throws<ArgumentException>(() => contrato.Add(), "A medição Inicial não pode ser maior que o valor total da linha.");
    }

    [Test]
    public void Nao_Deve_Permitir_Informar_Saldo_Inicial_Negativo()
    {
        var saldoInicial = -20;

        var x = GetSetupContract();
        x.Lines.Clear();

        x.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue
        });

        var linhaContrato = x.Lines.First();

        // A negative amount is rejected by the setter itself, whereas an amount above the line
        // total is only rejected when Add runs.
        Assert.Throws<Exception>(() => linhaContrato.InicialBalance = saldoInicial);
    }

    [Test]
    public void Nao_Deve_Permitir_Informar_Quantidade_De_Saldo_Inicial_Negativa()
    {
        var quantitySaldoInicial = -5;

        var x = GetSetupContract();
        x.Lines.Clear();

        x.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 13,
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue
        });

        var linhaContrato = x.Lines.First();

        // A negative quantity is likewise rejected at the moment it is assigned, without waiting
        // for Add.
        Assert.Throws<Exception>(() => linhaContrato.InicialBalanceQuantity = quantitySaldoInicial);
    }

    [Test]
    public void Deve_Permitir_Informar_Quantidade_de_Saldo_Inicial_Igual_Ao_Total_Da_Linha()
    {
        ApprovalPattern approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        approvalPattern.Add();

        var contrato = GetSetupContract();
        contrato.Lines.Clear();

        contrato.Lines.Add(new ContractLine
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = Convert.ToDecimal(2.0),
            PriceUnit = Convert.ToDecimal(30.0),
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.ByValue,
            UsageId = 1,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
        });

        var linhaContrato = contrato.Lines.First();
        // The initial quantity equals the line quantity of 2, so the upper bound is inclusive and
        // Add must not throw.
        linhaContrato.InicialBalanceQuantity = Convert.ToDecimal(2.0);

        Assert.DoesNotThrow(() => contrato.Add());
    }


    /// <summary>
    /// Returns the last balance row loaded for a contract line, which lets tests read the row
    /// written by the most recent Add.
    /// </summary>
    public ContractLineBalance GetContractLineBalance(int contractLineId)
    {
        var objContractLine = Factory.DBContractOne.CreateObject<ContractLineBalance>();
        TableQuery query = new TableQuery(objContractLine, false);
        // The query is filtered only on ContractLineId, so it matches every balance row of that
        // line.
        query.Where.Add(new QueryParam(objContractLine.Collumns[ContractLineBalance.FieldsName.ContractLineId], contractLineId));

        // LINQ Last throws InvalidOperationException when the line has no balance rows.
        return objContractLine.FillCollection<ContractLineBalance>(query).Last();
    }
}
