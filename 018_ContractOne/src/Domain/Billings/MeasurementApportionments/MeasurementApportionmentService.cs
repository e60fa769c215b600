/*
 * Coordinates apportionment reads, writes and creation on top of the repository, the line service
 * and the business partner service. Lookups throw instead of returning less than was asked for:
 * Get throws for a missing id, and GetByIds throws for any requested id absent from the result.
 * CreateMsrApportionmentToAllow builds a new apportionment from one measurement line and one
 * apportionment split in a fixed order: totals by percentage, quantity, then discount or gross-up,
 * and finally the quantity and price overrides. FillMeasurementApportionmentToAllowGroup instead
 * fills an existing instance from the measurement, chooses the partner and currency, and subtracts
 * the header discount last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Billings.MeasurementApportionments;

public class MeasurementApportionmentService : IMeasurementApportionmentService
{
    private readonly IConnectedUser _connectedUser;
    private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;
    private readonly IMeasurementApportionmentLineService _measurementApportionmentLineService;
    /// <summary>
    /// Consulted only when a partner's currency cannot be taken from the contract or from the
    /// split's partner data.
    /// </summary>
    private readonly IBusinessPartnerService _businessPartnerService;

    public MeasurementApportionmentService(IConnectedUser connectedUser,
        IMeasurementApportionmentRepository measurementApportionmentRepository, 
        IMeasurementApportionmentLineService measurementApportionmentLineService, 
        IBusinessPartnerService businessPartnerService)
    {
        _connectedUser = connectedUser;
        _measurementApportionmentRepository = measurementApportionmentRepository;
        _measurementApportionmentLineService = measurementApportionmentLineService;
        _businessPartnerService = businessPartnerService;
    }

    /// <summary>
    /// A null from the repository becomes an exception, so callers never receive null.
    /// </summary>
    public MeasurementApportionment Get(int id)
    {
        var apportionment = _measurementApportionmentRepository.Get(id);

        if (apportionment == null)
            throw new MeasurementApportionmentDontFoundException(id);

        return apportionment;
    }

    /// <summary>
    /// GroupBy removes duplicate ids, and the distinct ids go to the repository in batches of at
    /// most 2000. For example, 2500 distinct ids are sent as one batch of 2000 and then one of 500.
    /// Validation afterwards compares against the original ids, duplicates included.
    /// </summary>
    public List<MeasurementApportionment> GetByIds(IEnumerable<int> ids)
    {
        var result = new List<MeasurementApportionment>();
        var idsToSearch = new List<int>();

        var gids = ids
            .GroupBy(id => id);

        foreach (var gid in gids)
        {
            idsToSearch.Add(gid.Key);

            // When a batch reaches exactly 2000 ids it is sent and the list is cleared for reuse.
            if (idsToSearch.Count == 2000)
            {
                result.AddRange(_measurementApportionmentRepository.GetByIds(idsToSearch));
                idsToSearch.Clear();
            }
        }

        // Sends the remainder; this call also runs when the remainder is empty, for example after
        // exactly 4000 distinct ids.
        result.AddRange(_measurementApportionmentRepository.GetByIds(idsToSearch));

        ValidateReturnedMeasurementApportionments(ids, result);

        return result;
    }

    public List<MeasurementApportionment> GetByBillingId(int billingId)
    {
        return _measurementApportionmentRepository.GetByBillingId(billingId);
    }

    /// <summary>
    /// The repository returns every apportionment of the contract, and the filter to BillingAllowed
    /// runs in memory afterwards.
    /// </summary>
    public List<MeasurementApportionment> GetMrsAppByContractIdAndStatus(int contractId)
    {
        return _measurementApportionmentRepository.GetByContractId(contractId)
            .Where(msrApp => msrApp.StatusEnum == MeasurementApportionmentStatusEnum.BillingAllowed)
            .ToList();
    }

    public bool ExistMeasurementApportionmentWaitingRelease(int measurementId)
    {
        return _measurementApportionmentRepository.ExistMeasurementApportionmentWaitingRelease(measurementId);
    }

    public void Add(MeasurementApportionment measurementApportionment)
    {
        _measurementApportionmentRepository.Add(measurementApportionment);
    }

    public void Update(MeasurementApportionment measurementApportionment)
    {
        _measurementApportionmentRepository.Update(measurementApportionment);
    }

    /// <summary>
    /// Replaces Lines with what the line service returns for this Id, so the apportionment must
    /// already have its saved Id.
    /// </summary>
    public void FillLines(MeasurementApportionment measurementApportionment)
    {
        measurementApportionment.Lines =
            _measurementApportionmentLineService.GetByMeasurementApportionmentId(measurementApportionment.Id);
    }

    public MeasurementApportionment CreateMsrApportionmentToAllow(Measurement measurement,
        MeasurementLine measurementLine,
        Apportionment apportionment, Contract contract, Setting setting, int installmentSequence, DateTime serverDate)
    {
        var businessPartnerDto = apportionment.BusinessPartnerDto;
        var msrApportionment = new MeasurementApportionment();
        // Share of the measurement line taken by this split, as a percentage; for example, 25
        // means a quarter.
        var percentage = apportionment.Percentage;

        #region Sequence, date and user

        msrApportionment.InstallmentSequence = installmentSequence;
        msrApportionment.DateAdd = serverDate;
        msrApportionment.UserName = _connectedUser.UserName;

        #endregion

        #region Measurement

        msrApportionment.MeasurementId = measurement.Id;
        msrApportionment.ContractLineId = measurementLine.ContractLineId;
        msrApportionment.MeasurementLineId = measurementLine.Id;


        msrApportionment.CardCode = apportionment.CardCode;
        msrApportionment.CardName = apportionment.CardName;
        msrApportionment.ContractId = measurement.ContractId;
        msrApportionment.CompanyId = apportionment.CompanyId;

        msrApportionment.UseGrossUp = measurementLine.UseGrossUp;
        
        // Sets ValueProvision, DocTotal and PriceUnit. This has to run before the quantity is
        // calculated below, because that calculation divides DocTotal by PriceUnit.
        SetTotalsToAllowSimple(measurementLine, apportionment, msrApportionment, percentage);

        #endregion

        #region MeasurementLine

        msrApportionment.DueDate = measurement.DueDate;
        msrApportionment.InstallmentId = measurement.InstallmetId;
        msrApportionment.TransId = measurement.TransId;
        msrApportionment.Account = measurement.Account;
        // The quantity is derived from the totals before any discount; SetQuantityAndPrice can
        // later replace it with 1.
        msrApportionment.Quantity = msrApportionment.CalcQuantity();
        msrApportionment.UsageId = apportionment.Usages;
        msrApportionment.BillingTypeEnum = measurementLine.BillingTypeEnum;
        msrApportionment.ItemCode = apportionment.ItemCode;
        // A non-empty alternative item name takes precedence over the item's own name.
        msrApportionment.ItemName = !string.IsNullOrEmpty(apportionment.AlternativeItemName)
            ? apportionment.AlternativeItemName
            : apportionment.ItemName;
        msrApportionment.PrjCode = measurementLine.PrjCode;
        msrApportionment.WhsCode = apportionment.WhsCode;

        #endregion

        #region Contract

        msrApportionment.Header = contract.Header;
        msrApportionment.Footer = contract.Footer;
        msrApportionment.Currency = GetCurrency(businessPartnerDto, contract);

        #endregion

        // Runs after the totals exist because it lowers ValueProvision, and with gross-up it also
        // lowers DocTotal.
        SetDiscountByGrossUp(measurementLine, apportionment, msrApportionment);

        // Runs last, so an overridden PriceUnit equals DocTotal after the discount or gross-up.
        SetQuantityAndPrice(measurementLine, setting, msrApportionment);

        return msrApportionment;
    }

    /// <summary>
    /// Example: a percentage of 25 and a line total of 1000 give 250, rounded to 6 decimals with
    /// midpoints away from zero. In the guaranteed-owner branch PriceUnit is the whole line total,
    /// so the quantity calculated later is 250 / 1000 = 0.25. In the other branch PriceUnit comes
    /// from the split.
    /// </summary>
    private void SetTotalsToAllowSimple(MeasurementLine measurementLine, Apportionment apportionment, 
        MeasurementApportionment msrApportionment, decimal appPercentage)
    {
        decimal totalResult;
        if (measurementLine.ConsiderGuaranteedOwnerValueInOrder)
        {
            msrApportionment.ValueProvision = totalResult = Math.Round(appPercentage * (measurementLine.TotalAfterGuaranteedOwnerValue / 100), 6, MidpointRounding.AwayFromZero);
            msrApportionment.DocTotal = totalResult;
            msrApportionment.PriceUnit = measurementLine.TotalAfterGuaranteedOwnerValue;
        }
        else
        {
            msrApportionment.ValueProvision = totalResult = Math.Round(appPercentage * (measurementLine.MeasurementTotal / 100), 6, MidpointRounding.AwayFromZero);
            msrApportionment.DocTotal = totalResult;
            msrApportionment.PriceUnit = apportionment.PriceUnit;
        }
    }

    /// <summary>
    /// Without gross-up, the installment discount is taken from ValueProvision only. For example,
    /// DocTotal 250 with a 10 percent discount gives DiscTotal 25 and ValueProvision 225, and
    /// DocTotal stays 250.
    /// </summary>
    private void SetDiscountByGrossUp(MeasurementLine measurementLine, Apportionment apportionment,
        MeasurementApportionment msrApportionment)
    {
        if (!msrApportionment.UseGrossUp)
        {
            msrApportionment.DiscPercent = measurementLine.DiscPercentInstallment;
            msrApportionment.DiscTotal = msrApportionment.DocTotal * (msrApportionment.DiscPercent / 100);
            msrApportionment.ValueProvision -= msrApportionment.DiscTotal;
        }
        else
            AddGrossUp(msrApportionment, measurementLine, apportionment);
    }

    /// <summary>
    /// Example: a line gross-up of 40 with a 25 percent split gives 10, and DocTotal 250 leaves a
    /// base of 240. A 10 percent discount on that base is 24, so ValueProvisionBeforeGrossUp
    /// becomes 216, and ValueProvision and DocTotal both become 226. DiscPercent and DiscTotal are
    /// not set on this path.
    /// </summary>
    private void AddGrossUp(MeasurementApportionment msrApportionment, MeasurementLine measurementLine,
        Apportionment apportionment)
    {
        if (!msrApportionment.UseGrossUp)
            return;

        var grossUpValue = measurementLine.GrossUpValue * (apportionment.Percentage / 100);
        
        var totalBase = msrApportionment.DocTotal - grossUpValue;

        var discValue = totalBase * (measurementLine.DiscPercentInstallment / 100);
            
        msrApportionment.ValueProvisionBeforeGrossUp = totalBase - discValue;

        msrApportionment.GrossUpPercent = measurementLine.GrossUpPercent;
        msrApportionment.GrossUpValue = grossUpValue;
        msrApportionment.ValueProvision -= discValue;
        msrApportionment.DocTotal -= discValue;
    }

    /// <summary>
    /// Billing by calculation, or by installments when the setting to use the calculated quantity
    /// at release is off, bills a single unit priced at DocTotal. Otherwise the calculated quantity
    /// and price are kept.
    /// </summary>
    private void SetQuantityAndPrice(MeasurementLine measurementLine, Setting setting, MeasurementApportionment msrApportionment)
    {
        if (measurementLine.IsBillingByCalculation() || (measurementLine.IsBillingWithInstallments() && !setting.ConsiderCalculatedQuantityWhenReleasing))
        {
            msrApportionment.PriceUnit = msrApportionment.DocTotal;
            msrApportionment.Quantity = decimal.One;
        }
    }

    /// <summary>
    /// Unlike CreateMsrApportionmentToAllow, this method sets no totals. The header discount at the
    /// end is taken from the ValueProvision the instance already carries.
    /// </summary>
    public void FillMeasurementApportionmentToAllowGroup(MeasurementApportionment msrApportionment,
        Measurement measurement, Apportionment apportionment, Contract contract,
        int installmentSequence, Setting setting, DateTime serverDate)
    {
        #region Sequence, date and user

        msrApportionment.UserName = _connectedUser.UserName;
        msrApportionment.DateAdd = serverDate;
        msrApportionment.InstallmentSequence = installmentSequence;

        #endregion

        #region Measurement

        msrApportionment.MeasurementId = measurement.Id;
        msrApportionment.ContractId = measurement.ContractId;
        
        msrApportionment.CompanyId = apportionment.CompanyId;

        #endregion

        #region MeasurementLine

        msrApportionment.DueDate = measurement.DueDate;
        msrApportionment.TransId = measurement.TransId;
        msrApportionment.Account = measurement.Account;

        #endregion

        #region Contract

        msrApportionment.Header = contract.Header;
        msrApportionment.Footer = contract.Footer;

        #endregion

        // Must precede the header discount step: only here is HeaderDisc copied from the
        // measurement. Otherwise HeaderDisc keeps the instance's existing value.
        SetFieldsIfSourceMeasurement(msrApportionment, measurement);

        SetInfosByBusinessPartner(msrApportionment, measurement, apportionment, contract);

        // Calling this method twice on one instance subtracts the header discount twice.
        msrApportionment.SetHeaderDiscInValueProvision();
    }

    /// <summary>
    /// For the guaranteed-owner or partner-source-owner cases, the measurement's partner is used
    /// and GenerateSalesOrderToOwner is set. Otherwise the partner comes from the measurement when
    /// UsePartnerFromMeasurement is set, or from the split if not, and the flag is cleared.
    /// </summary>
    private void SetInfosByBusinessPartner(MeasurementApportionment msrApportionment, Measurement measurement,
        Apportionment apportionment, Contract contract)
    {
        if (measurement.IsGuaranteedTypeOwner() || measurement.IsPartnerSourceOwner())
        {
            msrApportionment.GenerateSalesOrderToOwner = true;
            msrApportionment.CardCode = measurement.CardCode;
            msrApportionment.CardName = measurement.CardName;
            msrApportionment.Currency = GetCurrency(contract, measurement.CardCode);
        }
        else
        {
            if (measurement.UsePartnerFromMeasurement)
            {
                msrApportionment.CardCode = measurement.CardCode;
                msrApportionment.CardName = measurement.CardName;
                msrApportionment.Currency = GetCurrency(contract, measurement.CardCode);
            }
            else
            {
                msrApportionment.CardCode = apportionment.CardCode;
                msrApportionment.CardName = apportionment.CardName;
                msrApportionment.Currency = GetCurrency(apportionment.BusinessPartnerDto, contract);
            }

            msrApportionment.GenerateSalesOrderToOwner = false;
        }
    }

    /// <summary>
    /// When IsSourceMedicao holds, the measurement's header discount percentage and amount are
    /// copied, and the billing type is forced to Measurement.
    /// </summary>
    private void SetFieldsIfSourceMeasurement(MeasurementApportionment msrApportionment, Measurement measurement)
    {
        if (measurement.IsSourceMedicao())
        {
            msrApportionment.HeaderDiscPerc = measurement.DiscPrcnt;
            msrApportionment.HeaderDisc = measurement.DiscTotal;
            msrApportionment.BillingTypeEnum = BillingTypeEnum.Measurement;
        }
    }
    
    /// <summary>
    /// The contract's currency is used when the split partner is the contract's own partner.
    /// Otherwise a non-empty currency on the split's partner data is used, and only then is the
    /// partner looked up.
    /// </summary>
    private string GetCurrency(BusinessPartnerDto partnerDto, Contract contract)
    {
        if (contract.CardCode == partnerDto.CardCode)
            return contract.Currency;

        if (!string.IsNullOrEmpty(partnerDto.Currency))
            return partnerDto.Currency;

        var businessPartner = _businessPartnerService.GetBusinessPartnerDto(partnerDto.CardCode);

        return businessPartner.Currency;
    }
    
    /// <summary>
    /// Same as the other overload, but with no partner data to fall back on, so any partner other
    /// than the contract's is always looked up.
    /// </summary>
    private string GetCurrency(Contract contract, string cardCode)
    {
        if (contract.CardCode == cardCode)
            return contract.Currency;

        var businessPartner = _businessPartnerService.GetBusinessPartnerDto(cardCode);

        return businessPartner.Currency;
    }

    /// <summary>
    /// Every missing id is reported in one exception. For example, input ids 1, 2 and 3 with only 2
    /// returned give "1, 3", and a duplicated missing id appears twice.
    /// </summary>
    private void ValidateReturnedMeasurementApportionments(IEnumerable<int> inputIds,
        List<MeasurementApportionment> returnedMsrApportionments)
    {
        var returnedIds = returnedMsrApportionments.Select(i => i.Id);

        var notFoundIds = inputIds
            .Where(id => !returnedIds.Contains(id))
            .ToList();

        var notFoundIdsAsString = string.Join(", ", notFoundIds);

        if (notFoundIds.Any())
            throw new MeasurementApportionmentsNotFoundException(notFoundIdsAsString);
    }

    /// <summary>
    /// The repository reports how many rows it changed; zero is reported as the apportionment not
    /// waiting release.
    /// </summary>
    public void UpdateToProvisionAllowedMeasurementApportionment(MeasurementApportionment measurementApportionment)
    {
        var updateCount = _measurementApportionmentRepository
            .UpdateToProvisionAllowedMeasurementApportionment(measurementApportionment);

        if (updateCount == 0)
            throw new MeasurementApportionmentIsNotWaitingReleaseException(measurementApportionment.Id);
    }
}
