/*
 * Builds sample Contract objects for tests and can save and activate them through the
 * DBContractOne object layer. GetSetupContract fills one measurement-billed line, a discount and a
 * document, while CreateContract adds three lines, each starting from GetConctractLine and then
 * given installment, recurrent or measurement billing. AddContractAndReleaseLine and
 * Cria_e_Ativa_Contrato run the same sequence: Add, Active, and a GetByKey reload after each
 * change. AddContractAndReleaseLine then also releases every line. ClassificationsBuys, Units and
 * DataBaseAdapter are used here but declared outside this class.
 */
using System;
using System.Linq;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOneTesteNUnit.ContratosTestes
{
    public abstract class ContractTestBase : TestBase
    {
        internal Contract GetSetupContract()
        {
            var purchaseContract = DBContractOne.CreateObject<Contract>();
            purchaseContract.CardCode = "Cliente";
            purchaseContract.CardName = "Cliente";
            // First() throws if no purchase classification is loaded, so the contract cannot be
            // built on an empty lookup; Units.First() below behaves the same way.
            purchaseContract.ClassificationId = ClassificationsBuys.First().Id;
            purchaseContract.AlternateNumber = "0001";
            purchaseContract.Comments = "Teste de Contrato";
            purchaseContract.ContractTypeEnum = ContractTypeEnum.Provider;
            // Dates are taken from the database server clock, and each line calls it again. Start
            // is tomorrow, conclusion is ten months out and end is twenty months out, so
            // conclusion falls inside the contract period.
            purchaseContract.DateStart = DataBaseAdapter.GetServerDate().AddDays(1);
            purchaseContract.DateEnd = DataBaseAdapter.GetServerDate().AddMonths(20);
            purchaseContract.DateConclusion = DataBaseAdapter.GetServerDate().AddMonths(10);
            purchaseContract.PurposeContract = "Este contrato tem como objetivo testar meus testes";
            purchaseContract.EngineerId = 1;
            purchaseContract.GroupNum = 1;
            purchaseContract.ProjectId = "00001";
            purchaseContract.CompanyId = 4;
            purchaseContract.Lines.Add(new ContractLine
            {
                ItemCode = "1",
                ItemName = "Qualquer Item",
                LineNum = 0,
                Quantity = 2,
                PriceUnit = (decimal)10.0,
                MeasureUnitId = Units.First().Symbol,
                Guarantee = 10,
                Notes = "Teste de Obs",
                MeasurementByEnum = MeasurementByEnum.ByValue,
                OcrCode = "11",
                OcrCode2 = "11",
                OcrCode3 = "11",
                OcrCode4 = "11",
                OcrCode5 = "11",
                UsageId = 1,
                BillingTypeEnum = BillingTypeEnum.Measurement,
                RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
            });

            purchaseContract.Discounts.Add(new ContractDiscountLine
            {
                Description = "Adiantamento",
                TypeValueEnum = TypeValueEnum.Value,
                DocTotal = purchaseContract.Lines.Sum(c => c.LineTotal),
                DiscValue = (decimal)10.0,
                DiscountGroupId = 1
            });

            purchaseContract.Documents.Add(new ContractDocument() { Description = "Laudo Técnico" });

            // The contract total sums LineTotalBalance, whereas the discount above used LineTotal.
            purchaseContract.DocTotal = purchaseContract.Lines.Sum(c => c.LineTotalBalance);

            return purchaseContract;
        }

        internal Contract AddContractAndReleaseLine(ContractTypeEnum tipoDeContrato)
        {

            // An automatic approval model for the Contract place is created and saved before the
            // contract itself is added.
            var newApproval = ModelosDeAprovacoes.ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            newApproval.Add();

            var newContract = GetSetupContract();
            newContract.ContractTypeEnum = tipoDeContrato;

            newContract.Add();

            // The contract is fetched again by the Id set on the added object. Later steps work on
            // this new instance, not on newContract.
            var contractActive = DBContractOne.GetByKey<Contract>(newContract.Id, "Contrato");
            contractActive.Active();
            // The reload after Active refreshes Lines before their Ids are collected for release.
            contractActive.GetByKey();
            // Every line Id is passed, so all lines of the contract are released in one call.
            contractActive.ReleaseLine(contractActive.Lines.Select(c => c.Id).ToArray());

            return contractActive;
        }

        internal Contract CreateContract(ContractTypeEnum contractType)
        {
            // Unlike GetSetupContract, the dates here come from the local machine clock, and a
            // single reading is reused so all offsets share one base.
            DateTime dateTime = DateTime.Now;
            var newContractWork = DBContractOne.CreateObject<Contract>();
            newContractWork.CardCode = "C00001";
            newContractWork.CardName = "CONSTRUTORA MODELO S/A";
            newContractWork.ContractTypeEnum = contractType;
            // Provider contracts get classification 2 and every other type gets 1.
            newContractWork.ClassificationId = contractType == ContractTypeEnum.Provider ? 2 : 1;
            newContractWork.AlternateNumber = "0001";
            newContractWork.Comments = "Teste de Contrato";
            newContractWork.DateStart = dateTime.AddDays(1);
            newContractWork.DateEnd = dateTime.AddMonths(20);
            newContractWork.DateConclusion = dateTime.AddMonths(10);
            newContractWork.PurposeContract = "Este contrato tem como objetivo testar meus testes";
            newContractWork.EngineerId = 1;
            newContractWork.GroupNum = 1;
            newContractWork.ProjectId = "00001";
            newContractWork.CompanyId = 4;
            newContractWork.Lines.Add(SetContractLineInstallment());
            newContractWork.Lines.Add(SetContractLineRecurrent());
            newContractWork.Lines.Add(SetContractLineMeasurement());
            return newContractWork;
        }

        internal ContractLine GetConctractLine()
        {
            // A new instance is returned on each call, so the three lines in CreateContract share
            // no object. Quantity 4 at unit price 100 is common to all of them. Billing and
            // recurrence fields are left for the SetContractLine methods to fill.
            return new ContractLine
            {
                ItemCode = "1",
                ItemName = "Qualquer Item",
                LineNum = 0,
                Quantity = 4,
                PriceUnit = (decimal)100.0,
                MeasureUnitId = Units.First().Symbol,
                Notes = "Teste de Obs",
                MeasurementByEnum = MeasurementByEnum.ByValue,
                OcrCode = "11",
                OcrCode2 = "11",
                OcrCode3 = "11",
                OcrCode4 = "11",
                OcrCode5 = "11",
                UsageId = 1
            };
        }

        internal ContractLine SetContractLineInstallment()
        {
            var dateNow = DateTime.Now;
            ContractLine contractLine = GetConctractLine();
            contractLine.BillingTypeEnum = BillingTypeEnum.Installment;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            // For example, on Jan 15 the first due date is Feb 15 and BirthdayDate is Apr 14, one
            // day short of three months. Four monthly installments are requested.
            contractLine.DueDateBase = dateNow.AddMonths(1);
            contractLine.InstallmentsTotal = 4;
            contractLine.BirthdayDate = dateNow.AddMonths(3).AddDays(-1);
            contractLine.FinancialIndexId = 1;
            return contractLine;
        }

        internal ContractLine SetContractLineRecurrent()
        {
            var dateNow = DateTime.Now;
            ContractLine contractLine = GetConctractLine();
            contractLine.BillingTypeEnum = BillingTypeEnum.Recurrent;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            contractLine.DueDateBase = dateNow.AddMonths(1);
            // The recurrent line sets one installment and moves BirthdayDate to four months ahead.
            contractLine.InstallmentsTotal = 1;
            contractLine.BirthdayDate = dateNow.AddMonths(4);
            contractLine.FinancialIndexId = 1;
            return contractLine;
        }

        internal ContractLine SetContractLineMeasurement()
        {
            var dateNow = DateTime.Now;
            ContractLine contractLine = GetConctractLine();
            contractLine.BillingTypeEnum = BillingTypeEnum.Measurement;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            // The measurement line sets no InstallmentsTotal; the ContractLine initializer leaves
            // it unset.
            contractLine.DueDateBase = dateNow.AddMonths(1);
            contractLine.BirthdayDate = dateNow.AddMonths(3);
            contractLine.FinancialIndexId = 1;
            return contractLine;
        }

        internal Contract Cria_e_Ativa_Contrato(ContractTypeEnum contractType)
        {
            var newContract = this.CreateContract(contractType);
            newContract.Add();
            // Reloads after Add so the object matches the stored record before it is activated.
            newContract.GetByKey();
            newContract.Active();
            // A second reload lets the caller receive the contract in its state after activation.
            newContract.GetByKey();
            return newContract;
        }

    }
}
