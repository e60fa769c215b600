/*
 * Holds the options and dates for a billing calculation, plus a set of filters for billing
 * queries. BillingCalcParams carries the flag UseDatesFromBillCalc, which decides whether its own
 * document and tax dates are used. Its validation methods do nothing while that flag is false and
 * throw when a required date is not valid. GetEffectiveDate returns either the tax date or the
 * database server date, depending on the flag. BillingFilters is a value type whose fields are
 * mostly set from its constructor, and SetHourInDate widens its date range in place.
 */
using System;
using ContractOne.DI.Settings;
using ContractOne.DI.Measurements;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Contracts.Billings.Services;

namespace ContractOne.DI.Contracts.Billings;

public class BillingCalcParams(
    bool useDatesFromBillCalc,
    DateTime calculationDocDate,
    DateTime calculationTaxDate
    )
{
    public bool AllowGroup { get; set; }
    public bool UseDatesFromBillCalc { get; set; } = useDatesFromBillCalc;
    public DateTime CalculationDocDate { get; set; } = calculationDocDate;
    public DateTime CalculationTaxDate { get; set; } = calculationTaxDate;

    /// <summary>
    /// Read once when the object is constructed, so it keeps the server date of that moment.
    /// GetEffectiveDate does not use it and queries the database instead.
    /// </summary>
    public DateTime ServerDate { get; set; } = ContractOne.DI.Helpers.QueryHelpers.ServerDate.GetServerDate();
    public PurchaseTaxModelUser PurchaseTaxModelUser { get; set; }
    public TaxModelUser TaxModelUser { get; set; }
    public int BplId { get; set; }

    public void SetCalculationDatesInServiceBilling(ServiceBilling servBill, BillingCalcParams billCalcParams)
    {
        // The flag is read from the argument, while ValidateCalculationDocDates checks the dates
        // of this instance. The check runs before the assignment, so a failing validation leaves
        // servBill unchanged.
        if(billCalcParams.UseDatesFromBillCalc)
            ValidateCalculationDocDates();

        servBill.BillCalcParams = billCalcParams;
    }

    public DateTime GetEffectiveDate()
    {
        // Validation runs first, so with the flag on, an invalid CalculationTaxDate throws instead
        // of being returned. With the flag off, the result is the database server date at the time
        // of the call.
        ValidCalculationTaxDate();

        return UseDatesFromBillCalc 
            ? CalculationTaxDate 
            : Obberel.DI.DataBaseAdapter.GetServerDate();
    }

    public void ValidateCalculationDocDates()
    {
        if (!UseDatesFromBillCalc)
            return;

        // CalculationDocDate is checked before CalculationTaxDate, so when both are invalid only
        // the first exception is raised.
        if (!Verify.IsValidDate(CalculationDocDate))
            throw new Exception(LanguageExtension.i18n("Data de lançamento não informada"));

        if (!Verify.IsValidDate(CalculationTaxDate))
            throw new Exception(LanguageExtension.i18n("Data do documento não informada"));
    }

    /// <summary>
    /// Same test as the second half of ValidateCalculationDocDates, used where only the tax date
    /// matters.
    /// </summary>
    public void ValidCalculationTaxDate()
    {
        if (!UseDatesFromBillCalc)
            return;

        if (!Verify.IsValidDate(CalculationTaxDate))
            throw new Exception(LanguageExtension.i18n("Data do documento não informada"));
    }
}

public struct BillingFilters(
    int companyId,
    string cardCode,
    int contractId,
    string projectId,
    string representative,
    DateTime startDate,
    DateTime endDate,
    int filterStatus,
    string paymentMethodCode,
    MeasurementStatusEnum measurementStatusEnum = MeasurementStatusEnum.None,
    MeasurementApportionmentStatusEnum measurementStatus = MeasurementApportionmentStatusEnum.None,
    BillingStatusEnum billingStatusEnum = BillingStatusEnum.None,
    ContractTypeEnum contractType = ContractTypeEnum.Customer,
    ContractStatusEnum contractStatus = ContractStatusEnum.Active,
    int bplId = 0,
    string dateType = "",
    GuaranteedMinimumTypeEnum guaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.None,
    int classificationId = 0,
    string itemDescriptionSearch = null
)
{
    public int CompanyId = companyId;
    public string CardCode = cardCode;
    public int ContractId = contractId;
    public string ProjectId = projectId;
    public string Representative = representative;
    public DateTime StartDate = startDate;
    public DateTime EndDate = endDate;
    public MeasurementApportionmentStatusEnum MeasurementApportionmentStatusId = measurementStatus;
    public MeasurementStatusEnum MeasurementStatusId = MeasurementStatusEnum.None;
    public BillingStatusEnum BillingStatusEnum = billingStatusEnum;
    public int FilterStatus = filterStatus;
    public ContractTypeEnum ContractType = contractType;
    public ContractStatusEnum ContractStatus = contractStatus;
    public string PaymentMethodCode = paymentMethodCode;
    public int BplId = bplId;
    public string DateType = dateType;
    public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum = guaranteedMinimumTypeEnum;
    public int ClassificationId = classificationId;
    public string ItemDescriptionSearch = itemDescriptionSearch;
    /// <summary>
    /// Not a constructor parameter; it starts false and can only be changed after construction.
    /// </summary>
    public bool OnlyAutomaticInstallmentBilling = false;

    /// <summary>
    /// As a struct method it changes the variable it is called on, and a copy passed elsewhere
    /// keeps the old dates. Only valid dates are moved, so an invalid StartDate or EndDate stays as
    /// given.
    /// </summary>
    public void SetHourInDate()
    {
        if (Verify.IsValidDate(StartDate)) StartDate = StartDate.FirstHour();
        if (Verify.IsValidDate(EndDate)) EndDate = EndDate.LastHour();
    }
}
