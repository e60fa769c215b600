/*
 * Builds additive lines that mirror the contract's existing lines. AddAdditiveLinesByContractLines
 * acts only on an additive in add state. It loads the contract's line ids, fetches each line,
 * skips lines that fail the disagreement check, and appends a line built by
 * CreateAdditiveLinesByContractLine. That method creates the line through the table adapter helper
 * and copies data from the contract line. It then clears the quantity, price and link ids, copies
 * dates only when they are set, and finally registers an apportionment through the readjustment
 * service.
 */
using ContractOne.Common.Localizations;
using System;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveLineService : IContractAdditiveLineService
{
    private readonly IContractLineService _contractLineService;
    private readonly ITableAdapterHelper _tableAdapterHelper;
    private readonly IReadjustmentService _readjustmentService;

    public ContractAdditiveLineService(IContractLineService contractLineService,
        ITableAdapterHelper tableAdapterHelper, IReadjustmentService readjustmentService)
    {
        _contractLineService = contractLineService;
        _tableAdapterHelper = tableAdapterHelper;
        _readjustmentService = readjustmentService;
    }

    public void AddAdditiveLinesByContractLines(ContractAdditive additive)
    {
        // Any state other than eAdd returns at once and leaves Lines untouched, so calling this on
        // a saved additive adds nothing.
        if (additive.StateRecord != eState.eAdd) return;

        var contractLinesId = _contractLineService.GetContractLinesIdByContractId(additive.ContractId);

        foreach (var lineId in contractLinesId)
        {
            var contractLine = _contractLineService.GetByKey(lineId.IntColumn);

            // Contract lines for which IsDisagreementTotalOrConclusion is true get no additive
            // line.
            if (contractLine.IsDisagreementTotalOrConclusion()) continue;

            var additiveLine = CreateAdditiveLinesByContractLine(additive, contractLine);
            additive.Lines.Add(additiveLine);
        }
    }

    public ContractAdditiveLine CreateAdditiveLinesByContractLine(ContractAdditive additive,
        ContractLine contractLine)
    {
        var additiveLine = _tableAdapterHelper.CreateObject<ContractAdditiveLine>();

        additiveLine.TypeEnum = additive.TypeEnum;
        additiveLine.FillByContractLine(contractLine);
        additiveLine.IsDefaultApportionment = additive.IsConstumerContract();
        additiveLine.SourceEnum = LineSourceNum.Additive;
        additiveLine.ValidUserFieldFromAutomaticAdditive(contractLine);

        // These run after FillByContractLine, so they override whatever it set: the new line
        // starts with zero quantity and price and no contract line id.
        additiveLine.ContractLineId = 0;
        additiveLine.Quantity = decimal.Zero;
        additiveLine.PriceUnit = decimal.Zero;

        // DateTime.MinValue counts as "not set"; only a later date is copied, otherwise the line
        // keeps the value it already had.
        if (contractLine.DateBillingBase > DateTime.MinValue)
            additiveLine.DateBillingBase = contractLine.DateBillingBase;

        if (contractLine.DueDateBase > DateTime.MinValue)
            additiveLine.DueDate = contractLine.DueDateBase;

        if (contractLine.IsBillingByContract())
            additiveLine.InstallmentsTotal = contractLine.InstallmentsTotal;

        // The null test runs first because BirthdayDate can be null; only then is it compared and
        // converted with To<DateTime>.
        if (contractLine.BirthdayDate != null && contractLine.BirthdayDate > DateTime.MinValue)
            additiveLine.BirthdayDate = contractLine.BirthdayDate.To<DateTime>();

        if (contractLine.ReferenceDate > DateTime.MinValue)
            additiveLine.ReferenceDate = contractLine.ReferenceDate;

        additiveLine.Guaranteed = contractLine.Guaranteed;
        additiveLine.GuaranteedSeq = contractLine.GuaranteedSeq;
        additiveLine.ContractAdditiveFatherId = 0;

        // Runs after every field is filled, so the apportionment sees the final line values.
        _readjustmentService.AddAdditiveApportionment(additive, additiveLine, false);

        return additiveLine;
    }
}
