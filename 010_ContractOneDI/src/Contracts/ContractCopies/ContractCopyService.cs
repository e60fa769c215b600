/*
 * Builds a new contract from a base contract and returns it populated. CreateContractBy loads the
 * base by key and copies its header fields. It takes the partner, alternate number and
 * classification from ContractCopyParam, starts the contract on the server date and copies user
 * fields. It then rebuilds lines, taxes and representatives, keeping only the base entries whose
 * Id appears in the matching list of the parameter. Lines are recreated field by field with fresh
 * line numbers, repriced, and given new distribution rows per undertaking and new installments,
 * and the contract totals are summed from them.
 */
using System;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Factory;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.WithholdingTaxes;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.UserFieldsDoc;

namespace ContractOne.DI.Contracts.ContractCopies;

public class ContractCopyService : IContractCopyService
{
    /// <summary>
    /// One helper instance serves both the header and every line when user fields are copied.
    /// </summary>
    private readonly UserFieldHelper _fieldHelper;

    public ContractCopyService()
    {
        _fieldHelper = new UserFieldHelper();
    }

    public Contract CreateContractBy(ContractCopyParam copyParam)
    {
        BusinessPartnerService bpService = new();
        // Company database of the connection, used only for the payment method check; lines use
        // copyParam.CompanyDb instead.
        string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
        DateTime dateServer = DataBaseAdapter.GetServerDate();
        Contract contractBase = copyParam.ContractBase;
        Contract newContract = copyParam.NewContract;

        // The base is loaded by key before any of its fields are read, so all values copied below
        // come from that load.
        contractBase.SetDisableCollectionChangedEnable();
        contractBase.GetByKey();
        newContract.CompanyId = contractBase.CompanyId;
        newContract.AlternateNumber = copyParam.AlternativeNumber;
        newContract.CardCode = copyParam.CardCode;
        newContract.CardName = copyParam.CardName;
        // Starts on the server date, not on the start date of the base contract.
        newContract.DateStart = dateServer;

        newContract.ProjectId = contractBase.ProjectId;
        newContract.EngineerId = contractBase.EngineerId;
        newContract.SlpCode = contractBase.SlpCode;
        newContract.ContractTypeEnum = contractBase.ContractTypeEnum;

        newContract.ClassificationId = copyParam.ClassificationId;
        newContract.ProBonoRelationShip = contractBase.ProBonoRelationShip;
        newContract.ExpensesRefund = contractBase.ExpensesRefund;
        newContract.ObjectOfTheContract = contractBase.ObjectOfTheContract;
        newContract.Fine = contractBase.Fine;
        newContract.AllowAdvance = contractBase.AllowAdvance;
        newContract.Royalties = contractBase.Royalties;
        newContract.RoyaltiesDesc = contractBase.RoyaltiesDesc;
        newContract.RmvCalculationTypeEnum = contractBase.RmvCalculationTypeEnum;
        var zero = decimal.Zero;

        // GroupNum is copied only when it is not zero; otherwise the new contract keeps the value
        // it already has.
        if (!zero.Equals(contractBase.GroupNum))
            newContract.GroupNum = contractBase.GroupNum;

        // The payment method carries over only when it is set and linked to the new partner code
        // in this company database. Otherwise the new contract keeps its own method.
        if (!string.IsNullOrEmpty(contractBase.PaymentMethod) &&
            bpService.IsPaymentMethodLinkedToThePartner(companyDB, copyParam.CardCode, contractBase.PaymentMethod))
            newContract.PaymentMethod = contractBase.PaymentMethod;

        _fieldHelper.FillUserFieldsByDocument(contractBase, newContract.UserFields, newContract.UserFieldItems);
        // Lines are copied before taxes and representatives. Each step works on its own collection
        // of the new contract, filtered by the ids in copyParam.
        AddContractLines(newContract, copyParam, contractBase);
        AddContractTaxes(newContract, copyParam, contractBase);
        AddRepresentatives(newContract, copyParam, contractBase);

        return newContract;
    }

    private void AddContractDocument(Contract newContract, ContractCopyParam copyParam, Contract contractBase)
    {
        contractBase.Documents.ForEach((doc =>
        {
            var contractDocument = DBContractOne.CreateObject<ContractDocument>();
            contractDocument.ContractId = newContract.Id;
            contractDocument.TypeDocumentId = doc.TypeDocumentId;
            contractDocument.Description = doc.Description;
            contractDocument.NeedAttach = doc.NeedAttach;
            contractDocument.NeedAttachInTheLastMeasurement = doc.NeedAttachInTheLastMeasurement;
            newContract.Documents.Add(contractDocument);
        }));
    }

    /// <summary>
    /// The line collection is cleared even when no line is selected. lineNum is passed by ref, so
    /// numbering continues across all copied lines.
    /// </summary>
    private void AddContractLines(Contract contract, ContractCopyParam copyParam, Contract contractBase)
    {
        var admSetting = new Administration(copyParam.CompanyDb);
        var setting = Setting.GetSetting();
        var lineNum = 0;
        contract.Lines.Clear();

        foreach (var contractLineBase in contractBase.Lines)
        {
            var isContractLineFromBase =
                copyParam.Lines.Any(c => c.Id.Equals(contractLineBase.Id));

            if (!isContractLineFromBase)
                continue;

            CreateContractLineBy(contract, contractLineBase, setting, admSetting, copyParam.CompanyDb, ref lineNum);
        }

        // Tree product prices are worked out after all lines exist, and only when tree pricing is
        // on in the company settings. SetPriceUnit leaves those lines to this step.
        if (admSetting.TreePricOn == eYesNo.tYes) contract.CalcPriceUnitForTreeProductLineOfDocumentImport(contractBase);

        // Balance and DocTotal start equal, as the sum of each copied line's LineTotalBalance
        // after the tree prices above; with no selected lines both are zero.
        contract.Balance = contract.DocTotal = contract.Lines.Sum(x => x.LineTotalBalance);
    }

    /// <summary>
    /// Unlike lines, taxes on the new contract are left as they are when the base has none.
    /// Otherwise they are cleared, and only the selected base taxes are rebuilt.
    /// </summary>
    private void AddContractTaxes(Contract contract, ContractCopyParam copyParam, Contract contractBase)
    {
        var hasTaxes = contractBase.Taxes.Any();
        if (!hasTaxes) return;

        contract.Taxes.Clear();

        foreach (var taxBase in contractBase.Taxes)
        {
            var isTaxFromBase =
                copyParam.Taxes.Any(c => c.Id.Equals(taxBase.Id));

            if (!isTaxFromBase)
                continue;

            CreateContractTax(contract, taxBase);
        }
    }

    /// <summary>
    /// Same rule as for taxes: the collection is untouched when the base has no representatives,
    /// and otherwise cleared and refilled with the selected ones.
    /// </summary>
    private void AddRepresentatives(Contract contract, ContractCopyParam copyParam, Contract contractBase)
    {
        var hasRepresentatives = contractBase.Representatives.Any();
        if (!hasRepresentatives) return;

        contract.Representatives.Clear();

        foreach (var representativeBase in contractBase.Representatives)
        {
            var isFromBase =
                copyParam.Representatives.Any(c => c.Id.Equals(representativeBase.Id));

            if (!isFromBase)
                continue;

            CreateRepresentative(contract, representativeBase);
        }
    }

    private void CreateContractLineBy(Contract contract, ContractLine contractLineBase, Setting setting,
        Administration admSetting, string companyDb, ref int lineNum)
    {
        // Distribution values and accountings of the base line are loaded first, since they are
        // read further down.
        contractLineBase.FillDistributionValues();
        contractLineBase.FillDistributionAccountings();

        // Read once here and used only for DueDateBase.
        DateTime currentDateTime = DataBaseAdapter.GetServerDate();

        var contractLine = DBContractOne.CreateObject<ContractLine>();

        // The shared counter gives each copied line its number in order.
        contractLine.SetLineNum(ref lineNum);

        // Fills the undertakings of the contract, which drive the loop below.
        contract.FillContractUndertakings();
        // Only the first nonzero undertaking of the base line is used, or 0 when none has one. Its
        // distribution rows are cloned once per undertaking of the new contract and moved to it.
        // For example, two base rows for one undertaking and a contract with two undertakings give
        // four rows, two for each.
        int undertakingId = contractLineBase.DistributionValues.FirstOrDefault(x => x.UndertakingId != 0)?.UndertakingId ?? 0;
        contract.Undertakings.ForEach(undertaking =>
        {
            contractLineBase.DistributionValues.Where(x => x.UndertakingId == undertakingId).ToList().ForEach(distributionValue =>
            {
                var contractLineDistributionValue = DBContractOne.CreateObject<ContractLineDistributionValues.ContractLineDistributionValue>();
                contractLineDistributionValue.DistributionReleaseTypeId = distributionValue.DistributionReleaseTypeId;
                contractLineDistributionValue.UndertakingId = undertaking.UndertakingId;
                contractLineDistributionValue.SpreadsheetBase = distributionValue.SpreadsheetBase;
                contractLineDistributionValue.ReferenceValue = distributionValue.ReferenceValue;

                contractLineDistributionValue.AccountBalance = distributionValue.AccountBalance;
                contractLineDistributionValue.AccountBalanceName = distributionValue.AccountBalanceName;
                contractLineDistributionValue.FinancialReport = distributionValue.FinancialReport;
                contractLineDistributionValue.FinancialReportName = distributionValue.FinancialReportName;
                contractLineDistributionValue.FinancialReportCategory = distributionValue.FinancialReportCategory;
                contractLineDistributionValue.CalculationTypeId = distributionValue.CalculationTypeId;
                contractLine.DistributionValues.Add(contractLineDistributionValue);
            });

            // Accounting scenarios follow the same per-undertaking cloning as the values above,
            // keeping the base user and change date.
            contractLineBase.DistributionAccountings.Where(x=> x.UndertakingId == undertakingId).ToList().ForEach(distributionAccounting =>
            {
                var contractLineDistributionAccounting = DBContractOne.CreateObject<ContractLineDistributionValues.ContractLineDistributionAccounting>();
                contractLineDistributionAccounting.AccountingScenarioId = distributionAccounting.AccountingScenarioId;
                contractLineDistributionAccounting.UndertakingId = undertaking.UndertakingId;
                contractLineDistributionAccounting.UserChange = distributionAccounting.UserChange;
                contractLineDistributionAccounting.DateChange = distributionAccounting.DateChange;
                contractLine.DistributionAccountings.Add(contractLineDistributionAccounting);
            });

        });
        
        contractLine.DistributionPercent = contractLineBase.DistributionPercent;
        contractLine.HasParticipation = contractLineBase.HasParticipation;
        contractLine.TreeType = contractLineBase.TreeType;
        contractLine.ItemCode = contractLineBase.ItemCode;
        contractLine.ItemName = contractLineBase.ItemName;
        contractLine.SlpCode = contractLineBase.SlpCode;
        contractLine.Quantity = contractLineBase.Quantity;
        contractLine.QuantityHired = contractLineBase.QuantityHired;

        // The price is set after the item code and quantities are copied onto the new line, and
        // before the remaining fields.
        SetPriceUnit(
            contractLine,
            contractLineBase,
            contract,
            companyDb,
            setting,
            admSetting
        );

        contractLine.MeasureUnitId = contractLineBase.MeasureUnitId;
        contractLine.UsageId = contractLineBase.UsageId;
        contractLine.OcrCode = contractLineBase.OcrCode;
        contractLine.OcrCode2 = contractLineBase.OcrCode2;
        contractLine.OcrCode3 = contractLineBase.OcrCode3;
        contractLine.OcrCode4 = contractLineBase.OcrCode4;
        contractLine.OcrCode5 = contractLineBase.OcrCode5;
        contractLine.WhsCode = contractLineBase.WhsCode;
        // The new line is marked as coming from the contract, whatever the source of the base
        // line.
        contractLine.SourceEnum = LineSourceNum.Contract;
        contractLine.Segment = contractLineBase.Segment;
        contractLine.PrjCode = contractLineBase.PrjCode;
        contractLine.FinancialIndexId = contractLineBase.FinancialIndexId;
        contractLine.InicialBalance = contractLineBase.InicialBalance;
        contractLine.MeasurementByEnum = contractLineBase.MeasurementByEnum;
        contractLine.BillingTypeEnum = contractLineBase.BillingTypeEnum;
        contractLine.RecurrenceTypeEnum = contractLineBase.RecurrenceTypeEnum;

        // Contract billing copies the installment count, line-value billing forces one
        // installment, and any other billing keeps the default of the new line.
        if (contractLineBase.IsBillingByContract())
            contractLine.InstallmentsTotal = contractLineBase.InstallmentsTotal;
        else if (contractLineBase.IsBillingByLineValue())
            contractLine.InstallmentsTotal = 1;

        // Set to one calendar month after the server time read at the start of this method, not to
        // the value of the base line.
        contractLine.DueDateBase = currentDateTime.AddMonths(1);
        contractLine.ReadjustmentValueTypeEnum = contractLineBase.ReadjustmentValueTypeEnum;
        contractLine.UseListItems = contractLineBase.UseListItems;
        contractLine.DueDateBaseDay = contractLineBase.DueDateBaseDay;
        contractLine.DateBillingBaseDay = contractLineBase.DateBillingBaseDay;
        contractLine.CalculationTypeEnum = contractLineBase.CalculationTypeEnum;
        contractLine.Guaranteed = contractLineBase.Guaranteed;
        contractLine.GuaranteedMinimumTypeEnum = contractLineBase.GuaranteedMinimumTypeEnum;
        // The apportionment collection of the base line is assigned here, and each item is then
        // flagged with the add state.
        contractLine.Apportionments = contractLineBase.Apportionments;
        contractLine.ApportionmentEffectiveId = contractLineBase.ApportionmentEffectiveId;
        foreach (var item in contractLine.Apportionments)
        {
            item.StateRecord = eState.sAdd;
        }

        // These three refreshes run only after all billing, recurrence, due date and installment
        // fields are set on the line.
        contractLine.RefreshInstallmentDateTerms();
        contractLine.SetFieldsBillingMeasurement();
        contractLine.RefreshInstallments();

        _fieldHelper.FillUserFieldsByDocument(contractLineBase, contractLine.UserFields, contractLine.UserFieldItems);
        contract.Lines.Add(contractLine);
    }

    /// <summary>
    /// Picks the unit price by tree type. Type 0 takes the price list and falls back to the base
    /// price when that gives zero, so a list price of 0 and a base price of 150 give 150. Type 2
    /// with tree pricing off copies the base price. Any other case leaves PriceUnit as created, for
    /// the tree price step in AddContractLines when tree pricing is on.
    /// </summary>
    private static void SetPriceUnit(
        ContractLine contractLine,
        ContractLine contractLineBase,
        Contract contract,
        string companyDb,
        Setting setting,
        Administration admSetting
        )
    {
        if (contractLineBase.TreeType == 0)
        {
            contractLine.SetPriceUnitWithPriceList(companyDb, contract, setting);
            
            var zero = decimal.Zero;
            if (zero.Equals(contractLine.PriceUnit))
                contractLine.PriceUnit = contractLineBase.PriceUnit;
        }
        else if (contractLineBase.TreeType == 2 && admSetting.TreePricOn == eYesNo.tNo)
        {
            contractLine.PriceUnit = contractLineBase.PriceUnit;
        }
    }

    /// <summary>
    /// The tax is rebuilt from the withholding tax record found by the base WtCode, not copied from
    /// the base. When no record is found, the tax is skipped without error.
    /// </summary>
    private static void CreateContractTax(Contract contract, ContractTax contractTaxBase)
    {
        var withholdingTax = DBContractOne.GetByKey<WithholdingTax>(contractTaxBase.WtCode);

        if (withholdingTax is null)
            return;

        var contractTax = DBContractOne.CreateObject<ContractTax>();
        contractTax.SetWithholdingTax(withholdingTax);
        contract.Taxes.Add(contractTax);
    }

    /// <summary>
    /// Only the card code, the name and the main flag are copied to the new representative.
    /// </summary>
    private void CreateRepresentative(Contract contract, ContractRepresentative representativeBase)
    {
        var representative = DBContractOne.CreateObject<ContractRepresentative>();
        representative.CardCode = representativeBase.CardCode;
        representative.CardName = representativeBase.CardName;
        representative.Main = representativeBase.Main;
        contract.Representatives.Add(representative);
    }
}
